/*
 * Signature for handlers of events that carry JobQualityFeatureEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityFeatureEventHandler(object sender, JobQualityFeatureEventArgs e);
}

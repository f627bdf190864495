/*
 * Signature for handlers of events that carry JobQualitySamplingEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualitySamplingEventHandler(object sender, JobQualitySamplingEventArgs e);
}

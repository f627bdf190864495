/*
 * Signature for handlers of events that carry JobQualityNonconformitySolutionEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityNonconformitySolutionEventHandler(object sender, JobQualityNonconformitySolutionEventArgs e);
}

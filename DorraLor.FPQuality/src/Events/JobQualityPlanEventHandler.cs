/*
 * Signature for handlers of events that carry JobQualityPlanEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityPlanEventHandler(object sender, JobQualityPlanEventArgs e);
}

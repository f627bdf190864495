/*
 * Signature for handlers of events that carry JobQualityPhaseEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityPhaseEventHandler(object sender, JobQualityPhaseEventArgs e);
}

/*
 * Signature for handlers of events that carry JobQualityAcceptanceEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityAcceptanceEventHandler(object sender, JobQualityAcceptanceEventArgs e);
}

/*
 * Signature for handlers of events that carry JobQualityAccountEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityAccountEventHandler(object sender, JobQualityAccountEventArgs e);
}

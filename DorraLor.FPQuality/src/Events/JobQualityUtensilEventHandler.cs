/*
 * Signature for handlers of events that carry JobQualityUtensilEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityUtensilEventHandler(object sender, JobQualityUtensilEventArgs e);
}

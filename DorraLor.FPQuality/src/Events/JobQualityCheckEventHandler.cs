/*
 * Signature for handlers of events that carry JobQualityCheckEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityCheckEventHandler(object sender, JobQualityCheckEventArgs e);
}

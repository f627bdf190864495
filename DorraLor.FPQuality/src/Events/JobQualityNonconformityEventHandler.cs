/*
 * Signature for handlers of events that carry JobQualityNonconformityEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityNonconformityEventHandler(object sender, JobQualityNonconformityEventArgs e);
}

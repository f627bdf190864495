/*
 * Signature for handlers of events that carry JobQualityDocumentEventArgs data.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public delegate void JobQualityDocumentEventHandler(object sender, JobQualityDocumentEventArgs e);
}

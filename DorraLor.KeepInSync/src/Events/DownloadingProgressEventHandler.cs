/*
 * Signature for handlers that receive download progress and its sender.
 */
namespace DorraLor.KeepInSync.Events
{
    public delegate void DownloadingProgressEventHandler(object sender, DownloadingProgressEventArgs e);
}

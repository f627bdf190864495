/*
 * Signature for handlers that receive a KeepInSyncEventArgs and its sender.
 */
namespace DorraLor.KeepInSync.Events
{
    public delegate void KeepInSyncEventHandler(object sender, KeepInSyncEventArgs e);
}

/*
 * Signature for handlers that receive upgrade arguments carrying the new version.
 */
namespace DorraLor.KeepInSync.Events
{
    public delegate void KeepInSyncUpgradeEventHandler(object sender, KeepInSyncUpgradeEventArgs e);
}

/*
 * Signature for handlers that receive ApplicationUpgradeEventArgs and their sender.
 */
namespace DorraLor.KeepInSync.Events
{
    public delegate void ApplicationUpgradeEventHandler(object sender, ApplicationUpgradeEventArgs e);
}

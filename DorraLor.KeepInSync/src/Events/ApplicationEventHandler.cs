/*
 * Signature for handlers that receive an ApplicationEventArgs and its sender.
 */
namespace DorraLor.KeepInSync.Events
{
    public delegate void ApplicationEventHandler(object sender, ApplicationEventArgs e);
}

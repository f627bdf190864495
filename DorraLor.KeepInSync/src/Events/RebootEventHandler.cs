/*
 * Signature for handlers that receive a RebootEventArgs and its sender.
 */
namespace DorraLor.KeepInSync.Events
{
    public delegate void RebootEventHandler(object sender, RebootEventArgs e);
}

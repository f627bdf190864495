/*
 * Signature for handlers that receive an ErrorEventArgs and its sender.
 */
namespace DorraLor.KeepInSync.Events
{
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
}

using System;

namespace DorraLor.FPQuality.Events
{
    /// <summary>
    /// Base of the event data raised through EventsProxy.
    /// </summary>
    public class BaseEventArgs : EventArgs
    {
    }
}

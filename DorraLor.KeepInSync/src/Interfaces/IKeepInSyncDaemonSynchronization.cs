namespace DorraLor.KeepInSync.Interfaces
{
    /// <summary>
    /// Defines the commons methods for a class that implements the behaviour of the KeepInSync daemon service
    /// <remarks>This interface extends the synchronization in a different thread</remarks>
    /// </summary>
    public interface IKeepInSyncDaemonSynchronization
    {
        /// <summary>
        /// Called by the daemon service when is requested to start
        /// </summary>
        void Start();
    }
}

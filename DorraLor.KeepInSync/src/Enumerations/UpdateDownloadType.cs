namespace DorraLor.KeepInSync.Enumerations
{
    /// <summary>
    /// Define how the update process handles the download process
    /// </summary>
    public enum UpdateDownloadType
    {
        /// <summary>
        /// The download process is manually handled by user
        /// </summary>
        Manual,

        /// <summary>
        /// The download process is automatically and silently handled by the update process
        /// </summary>
        Automatic,
    }
}

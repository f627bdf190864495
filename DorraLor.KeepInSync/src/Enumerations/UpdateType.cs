namespace DorraLor.KeepInSync.Enumerations
{
    /// <summary>
    /// Define the update type
    /// </summary>
    public enum UpdateType
    {
        /// <summary>
        /// Automatic update. The update process silently performs an automatic update in background
        /// </summary>
        Automatic,

        /// <summary>
        /// Manual update. The update process shows a download popup with a "Yes" "No" answer
        /// </summary>
        Manual,

        /// <summary>
        /// Custom update. In this mode, the update process perform a default but customizable behaviour based on UpdateDownloadType and UpdateInstallationType
        /// </summary>
        Custom
    }
}

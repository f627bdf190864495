namespace DorraLor.KeepInSync.Enumerations
{
    /// <summary>
    /// Define how the update process handles the installation process
    /// </summary>
    public enum UpdateInstallationType
    {
        /// <summary>
        /// Nothing or not used
        /// </summary>
        Nothing,

        /// <summary>
        /// The installation process is manually handled by user
        /// </summary>
        Manual,

        /// <summary>
        /// The installation process is automatically and silently handled by the update process
        /// </summary>
        Automatic,
    }
}

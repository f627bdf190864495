namespace DorraLor.KeepInSync.Enumerations
{
    /// <summary>
    /// Defines how the update handles the download resource
    /// </summary>
    public enum UpdateRepositoryType
    {
        /// <summary>
        /// Internet/Network download resource
        /// </summary>
        Web,

        /// <summary>
        /// Local/Network computer folder resource
        /// </summary>
        Folder
    }
}

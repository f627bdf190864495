namespace DorraLor.KeepInSync.Enumerations
{
    /// <summary>
    /// Define the update type
    /// </summary>
    public enum UpdateApplicationType
    {
        /// <summary>
        /// Values are declared without explicit numbers, so reordering them changes their stored
        /// integer values.
        /// </summary>
        Installed,
        Custom,
    }
}

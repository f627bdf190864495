namespace DorraLor.KeepInSync.Enumerations
{
    /// <summary>
    /// Defines the search process type
    /// </summary>
    public enum UpdateSearchType
    {
        /// <summary>
        /// The search process is started when the computer has performed a system startup and login.
        /// </summary>
        SystemStartup,

        /// <summary>
        /// The search process is started when the application is loaded.
        /// </summary>
        ApplicationStartup,

        /// <summary>
        /// The search process is started once a day (daemon mode).
        /// </summary>
        Daily
    }
}

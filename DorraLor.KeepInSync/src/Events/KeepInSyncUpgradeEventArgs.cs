using System;
using DorraLor.KeepInSync.Data;

namespace DorraLor.KeepInSync.Events
{
    /// <summary>
    /// Event data for a new KeepInSync version; carries the configuration section through the base
    /// class and adds the version to install.
    /// </summary>
    public class KeepInSyncUpgradeEventArgs : KeepInSyncEventArgs
    {
        /// <summary>
        /// Set once in the constructor and never changed; may be null if the caller passes null.
        /// </summary>
        private readonly ApplicationVersion _version;

        /// <summary>
        /// Returns the new KeepInSync version
        /// </summary>
        public ApplicationVersion Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Initializes a new instance of the KeepInSyncUpgradeEventArgs class with the specified version
        /// </summary>
        /// <param name="configuration">Reference to the configuration element</param>
        /// <param name="version">Version of the application to install</param>
        public KeepInSyncUpgradeEventArgs(Configuration.KeepInSyncConfigurationSection configuration, ApplicationVersion version)
            : base(configuration)
        {
            _version = version;
        }
    }
}

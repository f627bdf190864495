/*
 * Carries the configuration a synchronization step runs with, plus an error and a cancel flag that
 * handlers can change after construction. The shorter constructors all chain to the three-argument
 * one, passing null for whatever they omit.
 */
using System;
using DorraLor.KeepInSync.Configuration;

namespace DorraLor.KeepInSync.Events
{
    /// <summary>
    /// Event data of a synchronization step: the configuration it runs with (may be null), and
    /// the error and cancellation that end it.
    /// </summary>
    public class KeepInSyncEventArgs : EventArgs
    {
        /// <summary>
        /// Read-only after construction, unlike Error and Cancelled, which handlers may set.
        /// </summary>
        private readonly KeepInSyncConfigurationSection _configuration;
        private Exception _error;
        private bool _cancelled;

        public KeepInSyncConfigurationSection Configuration
        {
            get { return _configuration; }
        }

        public Exception Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public bool Cancelled
        {
            get { return _cancelled; }
            set { _cancelled = value; }
        }

        /// <summary>
        /// Used when there is no configuration: both configuration and error are null.
        /// </summary>
        public KeepInSyncEventArgs(bool cancelled)
            : this(null, null, cancelled)
        {
        }

        public KeepInSyncEventArgs(KeepInSyncConfigurationSection configuration)
            : this(configuration, null, false)
        {
        }

        public KeepInSyncEventArgs(KeepInSyncConfigurationSection configuration, bool cancelled)
            : this(configuration, null, cancelled)
        {
        }

        public KeepInSyncEventArgs(KeepInSyncConfigurationSection configuration, Exception error, bool cancelled)
        {
            _configuration = configuration;
            _error = error;
            _cancelled = cancelled;
        }
    }
}

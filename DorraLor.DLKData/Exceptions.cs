using System;

namespace DorraLor.DLKData
{
    /// <summary>The store's schema version is not the one this library reads.</summary>
    public class DLKitDataVersionException : Exception
    {
        public DLKitDataVersionException(DLKitDataSource dataSource, Version version)
            : base(string.Format("The {0} store has version {1}; version {2} is needed (run DLKDRV without arguments to upgrade it).",
                dataSource, version == null ? "none" : version.ToString(), DLKitDataSource.SchemaVersion))
        {
            DataSource = dataSource;
            Version = version;
        }

        public DLKitDataSource DataSource { get; private set; }
        /// <summary>The store's version; null when the store has no DLKit schema.</summary>
        public Version Version { get; private set; }
    }

    /// <summary>An account saved with an empty password.</summary>
    public class JobQualityAccountPasswordException : ArgumentException
    {
        public JobQualityAccountPasswordException()
            : base("The account password must not be empty.", "Password")
        {
        }
    }
}

/*
 * Represents one installed application read from an INI file: its name, its version and its
 * process collection. Entries are created only by the static loaders, which read the INFO/VERSION
 * value and hand the file to the reader for that format, currently only 1.0. The folder lookups
 * pass a path and a pattern to ApplicationInstallationCollection.LoadFromIniFolder and pick the
 * entry whose name matches, ignoring case. Equality and hashing combine the name, compared without
 * case, with the version.
 */
using System;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Win32;

namespace DorraLor.KeepInSync.Data
{
    public class ApplicationInstallationEntry
    {
        #region Constants

        /// <summary>
        /// File patterns for installation descriptors. The folder lookups below use the INI pattern
        /// by default; this file does not use the XML pattern.
        /// </summary>
        public const string XmlApplicationInstalledPattern = "*.inst.xml";
        public const string IniApplicationInstalledPattern = "*.inst.ini";
        #endregion

        #region Members

        private String _name = String.Empty;
        private ApplicationVersion _version = null;
        private ApplicationProcessCollection _processes = new ApplicationProcessCollection();

        #endregion

        #region Properties

        public String Name
        {
            get
            {
                return _name;
            }
        }

        public ApplicationVersion Version
        {
            get
            {
                return _version;
            }
        }

        public ApplicationProcessCollection Processes
        {
            get
            {
                return _processes;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is private, so entries come only from the loaders, which fill the fields
        /// directly.
        /// </summary>
        private ApplicationInstallationEntry()
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the first entry in the folder whose name equals name, ignoring case, or null
        /// when none matches; any later entries with the same name are never reached.
        /// </summary>
        public static ApplicationInstallationEntry LoadFromIniFolderWithName(String name, String path, String searchPattern)
        {
            foreach (ApplicationInstallationEntry application in ApplicationInstallationCollection.LoadFromIniFolder(path, searchPattern))
            {
                if (String.Compare(application.Name, name, true) == 0)
                {
                    return application;
                }
            }
            return null;
        }

        public static ApplicationInstallationEntry LoadFromIniFolderWithName(String name, String path)
        {
            return LoadFromIniFolderWithName(name, path, IniApplicationInstalledPattern);
        }
        /// <summary>
        /// Searches the program's common application data folder with the default INI pattern.
        /// </summary>
        public static ApplicationInstallationEntry LoadFromIniFolderWithName(String name)
        {
            return LoadFromIniFolderWithName(name, Program.CommonCompanyApplicationDataFolder, IniApplicationInstalledPattern);
        }

        /// <summary>
        /// Any VERSION value other than the exact string 1.0 throws. A valid header with incomplete
        /// content instead gets null back from the 1.0 reader.
        /// </summary>
        public static ApplicationInstallationEntry LoadFromIni(String file)
        {
            String version = Core.Win32.Kernel32.GetPrivateProfileString("INFO", "VERSION", file);
            switch (version)
            {
                case "1.0":
                    return LoadFromIniV1_0(file);
                default:
                    throw new FENLERENException(String.Format("Application Ini file {0} not valid", version));
            }
        }

        private static ApplicationInstallationEntry LoadFromIniV1_0(String file)
        {
            ApplicationInstallationEntry installationEntry = new ApplicationInstallationEntry();

            // application
            installationEntry._name = Core.Win32.Kernel32.GetPrivateProfileString("APPLICATION", "NAME", file);
            installationEntry._version = ApplicationVersion.CreateFromApplicationVersion(Core.Win32.Kernel32.GetPrivateProfileString("APPLICATION", "VERSION", file));

            // processes
            installationEntry._processes = ApplicationProcessCollection.LoadFromIniV1_0(installationEntry, file);

            // An entry needs a non-empty name and a parsed version; otherwise null is returned, so
            // callers of LoadFromIni must handle null as well as exceptions.
            if (!String.IsNullOrEmpty(installationEntry._name) && installationEntry._version != null)
            {
                return installationEntry;
            }
            return null;
        }
        #endregion

        #region Overrides

        public override String ToString()
        {
            return String.Format("{0} V{1}", _name, _version.ToString());
        }
        /// <summary>
        /// Equality is case-insensitive on the name plus version equality; GetHashCode hashes
        /// ToString ignoring case as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            ApplicationInstallationEntry other = obj as ApplicationInstallationEntry;
            if (other == null)
            {
                return false;
            }
            // Names are compared ignoring case in the current culture, so APP and app with equal
            // versions count as equal.
            return String.Compare(_name, other._name, true) == 0 &&
                    _version.Equals(other._version);
        }

        public override int GetHashCode()
        {
            // Hashes the name-and-version text without case, matching Equals, which compares names
            // without case.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(ToString());
        }
        #endregion
    }
}

/*
 * Collects installation entries loaded from INI files in one folder, keeping one entry per
 * application name and preferring the highest version when several files describe the same
 * application. Name lookup through IndexOf, Contains and the string indexer is a linear,
 * case-insensitive scan. The configuration elements use it to match custom application names
 * against what is installed.
 */
namespace DorraLor.KeepInSync.Data
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using DorraLor.Core.Diagnostics;

    public class ApplicationInstallationCollection : List<ApplicationInstallationEntry>
    {
        #region Methods

        // Public Methods 

        public static ApplicationInstallationCollection LoadFromIniFolder(String path, String searchPattern)
        {
            // A missing folder yields an empty collection rather than an exception, and only the
            // top directory is searched, not subfolders.
            ApplicationInstallationCollection coll = new ApplicationInstallationCollection();
            if (Directory.Exists(path))
            {
                ApplicationInstallationEntry entry;
                Int32 index;
                ApplicationInstallationEntry existing;
                foreach (String f in Directory.GetFiles(path, searchPattern, SearchOption.TopDirectoryOnly))
                {
                    // A file of an unknown format, or one that cannot be read, is skipped so that the
                    // other installations still load.
                    try
                    {
                        entry = ApplicationInstallationEntry.LoadFromIni(f);
                    }
                    catch (Exception ex)
                    {
                        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                        continue;
                    }
                    if (entry != null)
                    {
                        // Duplicates are matched by name ignoring case. A file read later replaces
                        // the kept entry only when ApplicationVersion.Compare ranks its version
                        // higher, so equal versions keep the first one read. For example, files
                        // giving App 1.2 and then app 1.5 leave a single entry, the 1.5 one.
                        index = coll.IndexOf(entry.Name);
                        if (index < 0)
                        {
                            coll.Add(entry);
                        }
                        else
                        {
                            existing = coll[index];
                            if (ApplicationVersion.Compare(entry.Version, existing.Version) > 0)
                            {
                                coll[index] = entry;
                            }
                        }
                    }
                }
            }
            return coll;
        }

        public static ApplicationInstallationCollection LoadFromIniFolder(String path)
        {
            return LoadFromIniFolder(path, ApplicationInstallationEntry.IniApplicationInstalledPattern);
        }

        /// <summary>
        /// Uses the common company application data folder together with the installed-application
        /// file pattern.
        /// </summary>
        public static ApplicationInstallationCollection LoadFromIniFolder()
        {
            return LoadFromIniFolder(Program.CommonCompanyApplicationDataFolder, ApplicationInstallationEntry.IniApplicationInstalledPattern);
        }

        #endregion Methods

        #region Properties

        // Public Properties 

        public ApplicationInstallationEntry this[String name]
        {
            get 
            { 
                // Returns null instead of throwing when no entry has the name, so callers must
                // check the result.
                Int32 index = IndexOf(name);
                if (index >= 0)
                    return this[index];
                return null;
            }           
        }

        #endregion Properties

        #region Methods

        // Public Methods 

        public Boolean Contains(String name)
        {
            return (IndexOf(name) >= 0);
        }

        /// <summary>
        /// Returns the first index whose Name equals name ignoring case, or -1; String.Compare with
        /// true ignores case using the current culture.
        /// </summary>
        public Int32 IndexOf(String name)
        {
            Int32 i;
            for (i = 0; i < Count; ++i)
                if (String.Compare(this[i].Name, name, true) == 0)
                    return i;
            return -1;
        }


        // End of Public Methods 

        #endregion Methods

        #region Constructors

        // Public Constructors 

        public ApplicationInstallationCollection()
        {
        }


        // End of Public Constructors 

        #endregion Constructors
    }
}

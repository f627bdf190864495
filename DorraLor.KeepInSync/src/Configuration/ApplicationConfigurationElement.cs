/*
 * Holds the application-selection settings: a Type attribute stored through the configuration
 * system, a list of custom applications kept in a separate XML file under the common product data
 * folder, and an in-memory list of synchronizable applications. The getters combine Type with the
 * custom list and with the installations found by
 * ApplicationInstallationCollection.LoadFromIniFolder. They report which applications apply, which
 * are installed and which are missing. The custom list is read lazily on first access and is
 * written back only by Save, and only once it has been read or assigned.
 */
namespace DorraLor.KeepInSync.Configuration
{
    using System;
    using System.Configuration;
    using System.IO;

    using DorraLor.KeepInSync.Data;
    using DorraLor.KeepInSync.Enumerations;
    using DorraLor.KeepInSync.Interfaces;

    public class ApplicationConfigurationElement : ConfigurationElement, IConfigurationElement
    {

        #region Constants and Fields

        /// <summary>
        /// Set only through SynchronizableApplications; it has no ConfigurationProperty attribute,
        /// and Copy and Clone leave it out.
        /// </summary>
        private StringCollection _synchronizableApplications;

        /// <summary>
        /// Null until CustomApplications is first read or Copy or Clone assigns it; Save tests for
        /// null to skip writing a list that was never loaded.
        /// </summary>
        private ApplicationCustomizedCollection _customApplications;

        #endregion

        #region Properties

        public static String CustomApplicationsFile
        {
            get
            {
                return Path.Combine(Program.CommonProductDataFolder, "customapps.xml");
            }
        }

        public StringCollection SynchronizableApplications                       
        {
            get 
            {
                return _synchronizableApplications;
            }
            set
            {
                _synchronizableApplications = value;
            }
        }
        
        /// <summary>
        /// Returns 0 rather than throwing while no collection has been assigned.
        /// </summary>
        public Int32 CountSynchronizableApplications
        {
            get
            {
                if (_synchronizableApplications != null)
                    return _synchronizableApplications.Count;
                return 0;
            }
        }

        public ApplicationCustomizedCollection CustomApplications
        {
            get
            {
                // Loaded once: a missing file, or any exception while parsing it, yields an empty
                // collection, so callers never receive null.
                if (_customApplications == null)
                {
                    if (File.Exists(CustomApplicationsFile))
                    {
                        try
                        {
                            _customApplications = ApplicationCustomizedCollection.LoadFromXml(CustomApplicationsFile);
                        }
                        catch
                        {
                            _customApplications = new ApplicationCustomizedCollection();
                        }
                    }
                    else
                    {
                        _customApplications = new ApplicationCustomizedCollection();
                    }
                }
                return _customApplications;
            }
        }

        [ConfigurationProperty("type", DefaultValue = UpdateApplicationType.Installed, IsRequired = false)]
        public UpdateApplicationType Type
        {
            get { return (UpdateApplicationType)this["type"];}
            set { this["type"] = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Custom returns the names from the custom list; any other Type, including Installed,
        /// returns the name of every installation found in the INI folder.
        /// </summary>
        public StringCollection GetApplications()
        {
            StringCollection apps = new StringCollection();
            if (Type == UpdateApplicationType.Custom)
            {
                foreach (ApplicationCustomizedEntry app in CustomApplications)
                    apps.Add(app.Name);
            }
            else
            {
                foreach (ApplicationInstallationEntry app in ApplicationInstallationCollection.LoadFromIniFolder())
                    apps.Add(app.Name);
            }
            return apps;
        }

        /// <summary>
        /// Only Custom yields names: custom entries with no installation in the INI folder, matched
        /// case-insensitively by ApplicationInstallationCollection.Contains. Every other Type
        /// returns an empty collection.
        /// </summary>
        public StringCollection GetApplicationsNotInstalled()
        {
            StringCollection apps = new StringCollection();
            if (Type == UpdateApplicationType.Custom)
            {
                ApplicationInstallationCollection instapps = ApplicationInstallationCollection.LoadFromIniFolder();
                foreach (ApplicationCustomizedEntry app in CustomApplications)
                    if (!instapps.Contains(app.Name))
                        apps.Add(app.Name);
            }
            return apps;
        }

        /// <summary>
        /// For Custom, builds a new collection holding the installed entry for each custom name, in
        /// custom-list order. For example, custom names A and B with only B installed give [B].
        /// Installed returns everything loaded from the folder, and any other Type returns an empty
        /// collection.
        /// </summary>
        public ApplicationInstallationCollection GetApplicationsInstalled()
        {
            if (Type == UpdateApplicationType.Custom)
            {
                ApplicationInstallationCollection instapps = new ApplicationInstallationCollection();
                ApplicationInstallationCollection allapps = ApplicationInstallationCollection.LoadFromIniFolder();
                ApplicationInstallationEntry instapp;
                foreach (ApplicationCustomizedEntry app in CustomApplications)
                    {
                        instapp = allapps[app.Name];
                        if (instapp != null)
                            instapps.Add(instapp);
                    }
                return instapps;
            }
            else if (Type == UpdateApplicationType.Installed)
            {
                return ApplicationInstallationCollection.LoadFromIniFolder();
            }
            else
            {
                return new ApplicationInstallationCollection();
            }
        }

        /// <summary>
        /// Writes only when the custom list exists, so an element whose list was never touched does
        /// not create or overwrite the XML file.
        /// </summary>
        public void Save()
        {
            if (_customApplications != null)
                _customApplications.SaveToXml(CustomApplicationsFile);
        }

        /// <summary>
        /// Does nothing when the argument is null or another element type; the custom list
        /// reference is shared with the other element rather than cloned, unlike in Clone.
        /// </summary>
        public void Copy(IConfigurationElement configuration)
        {
            ApplicationConfigurationElement other = configuration as ApplicationConfigurationElement;
            if (other != null)
            {
                Type = other.Type;                
                _customApplications = other._customApplications;                
            }
        }

        /// <summary>
        /// Calls the collection's own Clone instead of sharing the reference; a null list stays
        /// null, so the clone also loads lazily from the file.
        /// </summary>
        public IConfigurationElement Clone()
        {
            ApplicationConfigurationElement conf = new ApplicationConfigurationElement();
            conf.Type = Type;
            conf._customApplications = _customApplications == null ? null : _customApplications.Clone();
            
            return conf;
        }

        #endregion

    }
}

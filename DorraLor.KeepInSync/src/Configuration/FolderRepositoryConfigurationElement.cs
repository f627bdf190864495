/*
 * Configuration element for a folder repository that holds one optional path attribute, defaulting
 * to an empty string, with Copy and Clone that move that path between elements.
 */
namespace DorraLor.KeepInSync.Configuration
{
    using System;
    using System.Configuration;

    using DorraLor.KeepInSync.Interfaces;

    public class FolderRepositoryConfigurationElement : ConfigurationElement, IConfigurationElement
    {

        #region Properties

        [ConfigurationProperty("path", DefaultValue = "", IsRequired = false)]
        public String Path
        {
            get { return (String)this["path"]; }
            set { this["path"] = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// All state lives in the configuration attribute, so there is nothing extra to write.
        /// </summary>
        public void Save()
        {}

        /// <summary>
        /// An argument that is null or of another element type is ignored, leaving Path unchanged.
        /// </summary>
        public void Copy(IConfigurationElement configuration)
        {
            FolderRepositoryConfigurationElement other = configuration as FolderRepositoryConfigurationElement;
            if (other != null)
            {
                Path = other.Path;
            }
        }

        public IConfigurationElement Clone()
        {
            FolderRepositoryConfigurationElement conf = new FolderRepositoryConfigurationElement();
            conf.Path = Path;
            return conf;
        }

        #endregion

    }
}

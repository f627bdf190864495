/*
 * Exposes the update section of the configuration: an optional "type" attribute defaulting to
 * UpdateType.Automatic, plus optional Download, Installation and Distribution child elements. All
 * values live in the base ConfigurationElement property bag, keyed by their attribute names. Copy
 * and Clone work in depth by handing each child to its own Copy or Clone, while Save does nothing
 * here.
 */
using System.Configuration;
using DorraLor.KeepInSync.Enumerations;
using DorraLor.KeepInSync.Interfaces;

namespace DorraLor.KeepInSync.Configuration
{
    /// <summary>
    /// Update settings configuration element
    /// </summary>
    public class UpdateConfigurationElement : ConfigurationElement, IConfigurationElement
    {
        #region Type property
       /// <summary>
        /// Update Type
        /// </summary>
        [ConfigurationProperty("type", IsRequired = false, DefaultValue = UpdateType.Automatic)]
        public UpdateType Type
        {
            // The indexer key must match the name given in the ConfigurationProperty attribute, or
            // the property reads and writes the wrong entry.
            get { return (UpdateType)this["type"]; }
            set { this["type"] = value; }
        }
        #endregion

        #region Download property
       /// <summary>
        /// Download configuration
        /// </summary>
        [ConfigurationProperty("Download", IsRequired = false)]
        public DownloadUpdateConfigurationElement Download
        {
            // The base class supplies nested element properties even when the file omits them,
            // which lets Copy and Clone call into them directly.
            get { return (DownloadUpdateConfigurationElement)this["Download"]; }
            set { this["Download"] = value; }
        }
        #endregion

        #region Installation property
       /// <summary>
        /// Installation configuration
        /// </summary>
        [ConfigurationProperty("Installation", IsRequired = false)]
        public InstallUpdateConfigurationElement Installation
        {
            get { return (InstallUpdateConfigurationElement)this["Installation"]; }
            set { this["Installation"] = value; }
        }
        #endregion

        #region Distribution property
       /// <summary>
        /// Distribution configuration
        /// </summary>
        [ConfigurationProperty("Distribution", IsRequired = false)]
        public DistributeUpdateConfigurationElement Distribution
        {
            get { return (DistributeUpdateConfigurationElement)this["Distribution"]; }
            set { this["Distribution"] = value; }
        }
        #endregion


        #region IConfigurationElement Members

        /// <summary>
        /// Saves all unsaved IConfigurationElement objects.
        /// </summary>
        public void Save()
        {
        }

        public void Copy(IConfigurationElement configuration)
        {
            UpdateConfigurationElement update = configuration as UpdateConfigurationElement;
            // A null source or one of another type is ignored, leaving this element unchanged.
            if (update != null)
            {
                this.Type = update.Type;
                // Children are updated in place, so this element keeps its own child instances.
                this.Download.Copy(update.Download);
                this.Installation.Copy(update.Installation);
                this.Distribution.Copy(update.Distribution);
            }
        }

        public IConfigurationElement Clone()
        {
            // The new element belongs to no loaded configuration file.
            UpdateConfigurationElement update = new UpdateConfigurationElement();
            update.Type = Type;
            // The child's Clone returns the interface type, so the cast throws if it returns a
            // different concrete type.
            update.Download = (DownloadUpdateConfigurationElement)Download.Clone();
            update.Installation = (InstallUpdateConfigurationElement)Installation.Clone();
            update.Distribution = (DistributeUpdateConfigurationElement)Distribution.Clone();
            return update;
        }

        #endregion
    }
}

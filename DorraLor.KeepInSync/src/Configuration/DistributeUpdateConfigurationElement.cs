/*
 * Holds two optional attributes: an enable flag that defaults to false and a repository string
 * that defaults to empty. Copy and Clone move both values. Save does nothing here.
 */
namespace DorraLor.KeepInSync.Configuration
{
    using System.Configuration;

    using DorraLor.KeepInSync.Interfaces;

    public class DistributeUpdateConfigurationElement : ConfigurationElement, IConfigurationElement
    {
        [ConfigurationProperty("enable", DefaultValue = false, IsRequired = false)]
        public bool Enable
        {
            get { return (bool)this["enable"]; }
            set { this["enable"] = value; }
        }

        [ConfigurationProperty("repository", DefaultValue = "", IsRequired = false)]
        public string Repository
        {
            get { return (string)this["repository"]; }
            set { this["repository"] = value; }
        }

        public void Save()
        {
        }

        public void Copy(IConfigurationElement configuration)
        {
            // The as-cast gives null for any other IConfigurationElement type, so such an argument
            // leaves this element unchanged and raises no error.
            DistributeUpdateConfigurationElement element = configuration as DistributeUpdateConfigurationElement;
            if (element != null)
            {
                this.Enable = element.Enable;
                this.Repository = element.Repository;
            }

        }

        public IConfigurationElement Clone()
        {
            // The new element is not attached to any configuration file; it only carries the two
            // values.
            DistributeUpdateConfigurationElement element = new DistributeUpdateConfigurationElement();

            element.Enable = this.Enable;
            element.Repository = this.Repository;

            return element;
        }
    }
}

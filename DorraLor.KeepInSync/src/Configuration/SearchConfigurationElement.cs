/*
 * Binds the update-search settings of a configuration section to typed properties, each reading
 * and writing the base ConfigurationElement property bag under its attribute name. Missing
 * attributes fall back to the declared defaults. Copy and Clone move all four values between
 * instances so an edited copy can be applied back to the live element.
 */
namespace DorraLor.KeepInSync.Configuration
{
    #region Using directives

    using System;
    using System.Configuration;
    using DorraLor.KeepInSync.Enumerations;
    using DorraLor.KeepInSync.Interfaces;

    #endregion

    public class SearchConfigurationElement : ConfigurationElement, IConfigurationElement
    {
        /// <summary>
        /// The indexer key must match the ConfigurationProperty name exactly, otherwise the getter
        /// cast fails on a missing property.
        /// </summary>
        [ConfigurationProperty("type", DefaultValue = UpdateSearchType.ApplicationStartup, IsRequired = false)]
        public UpdateSearchType Type
        {
            get
            {
                return (UpdateSearchType)this["type"];
            }
            set
            {
                this["type"] = value;
            }
        }

        /// <summary>
        /// The default is a string that the configuration system converts to a TimeSpan of thirty
        /// minutes when the attribute is absent.
        /// </summary>
        [ConfigurationProperty("time", DefaultValue = "00:30:00", IsRequired = false)]
        public TimeSpan Time
        {
            get
            {
                return (TimeSpan)this["time"];
            }
            set
            {
                this["time"] = value;
            }
        }

        /// <summary>
        /// Plain integer with no unit conversion here, defaulting to 300 like PeriodTime.
        /// </summary>
        [ConfigurationProperty("duetime", DefaultValue = 300, IsRequired = false)]
        public int DueTime
        {
            get
            {
                return (int)this["duetime"];
            }
            set
            {
                this["duetime"] = value;
            }
        }

        [ConfigurationProperty("periodtime", DefaultValue = 300, IsRequired = false)]
        public int PeriodTime
        {
            get
            {
                return (int)this["periodtime"];
            }
            set
            {
                this["periodtime"] = value;
            }
        }

        #region IConfigurationElement Members

        public void Save()
        {
        }

        public void Copy(IConfigurationElement configuration)
        {
            // An argument of any other type, or null, is ignored and leaves this element
            // unchanged.
            var searchConfiguration = configuration as SearchConfigurationElement;
            if (searchConfiguration != null)
            {
                this.Type = searchConfiguration.Type;
                this.Time = searchConfiguration.Time;
                this.DueTime = searchConfiguration.DueTime;
                this.PeriodTime = searchConfiguration.PeriodTime;
            }
        }

        public IConfigurationElement Clone()
        {
            // The clone is a new element not attached to any configuration section, so changing it
            // leaves the loaded settings alone.
            var clone = new SearchConfigurationElement();
            clone.Type = this.Type;
            clone.Time = this.Time;
            clone.DueTime = this.DueTime;
            clone.PeriodTime = this.PeriodTime;
            return clone;
        }

        #endregion
    }
}

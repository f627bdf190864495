/*
 * Holds the download settings: the download type (default Manual), a cache switch (default true)
 * and a cache lifetime (default 60), all optional attributes read through the ConfigurationElement
 * indexer. Copy overwrites this element's values from another element of the same type. Clone
 * returns a new unattached element with equal values. Save has no body.
 */
namespace DorraLor.KeepInSync.Configuration
{
	using System;
	using System.Configuration;

	using DorraLor.KeepInSync.Enumerations;
	using DorraLor.KeepInSync.Interfaces;

	public class DownloadUpdateConfigurationElement : ConfigurationElement, IConfigurationElement
	{
		[ConfigurationProperty("type", DefaultValue = UpdateDownloadType.Manual, IsRequired = false)]
		public UpdateDownloadType Type
		{
			get { return (UpdateDownloadType)this["type"]; }
			set { this["type"] = value; }
		}

		[ConfigurationProperty("enablecache", DefaultValue = true, IsRequired = false)]
		public bool EnableCache
		{
			get { return (bool)this["enablecache"]; }
			set { this["enablecache"] = value; }
		}

        /// <summary>
        /// The default of 60 applies when the attribute is absent; no range check is made on the
        /// value.
        /// </summary>
        [ConfigurationProperty("cachetimelife", DefaultValue = 60, IsRequired = false)]
        public int CacheTimeLife
        {
            get { return (int)this["cachetimelife"]; }
            set { this["cachetimelife"] = value; }
        }

        public void Save()
        {
        }

        public void Copy(IConfigurationElement configuration)
        {
            // Passing any other IConfigurationElement type makes the cast yield null, and the
            // method then returns without changing anything.
            DownloadUpdateConfigurationElement element = configuration as DownloadUpdateConfigurationElement;
            if (element != null)
            {
                this.Type = element.Type;
                this.EnableCache = element.EnableCache;
                this.CacheTimeLife = element.CacheTimeLife;
            }
        }

        public IConfigurationElement Clone()
        {
            DownloadUpdateConfigurationElement element = new DownloadUpdateConfigurationElement();

            element.Type = this.Type;
            element.EnableCache = this.EnableCache;
            element.CacheTimeLife = this.CacheTimeLife;

            return element;
        }
    }
}

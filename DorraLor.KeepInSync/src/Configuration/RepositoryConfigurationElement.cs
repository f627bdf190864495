/*
 * Describes where updates come from: a repository type (default Web) plus nested Web and Folder
 * sub-elements, which each carry their own settings. Save, Copy and Clone all forward to both
 * children, so the children's own methods decide what is persisted or copied. The extra
 * ContinueOnFailedTestConnection switch lives only in memory.
 */
namespace DorraLor.KeepInSync.Configuration
{
	using System;
	using System.Configuration;

	using DorraLor.KeepInSync.Enumerations;
	using DorraLor.KeepInSync.Interfaces;

	public class RepositoryConfigurationElement : ConfigurationElement, IConfigurationElement
	{
        /// <summary>
        /// A plain field, not a ConfigurationProperty, so it is never read from or written to the
        /// configuration file and starts as true on every new instance.
        /// </summary>
        private bool _continueOnFailedTestConnection = true;

        public bool ContinueOnFailedTestConnection
        {
            get { return this._continueOnFailedTestConnection; }
            set { this._continueOnFailedTestConnection = value; }
        }

		[ConfigurationProperty("type", DefaultValue = UpdateRepositoryType.Web, IsRequired = false)]
		public UpdateRepositoryType Type
		{
			get { return (UpdateRepositoryType)this["type"]; }
			set { this["type"] = value; }
		}

		[ConfigurationProperty("Web", IsRequired = false)]
		public WebRepositoryConfigurationElement Web
		{
			get { return (WebRepositoryConfigurationElement)this["Web"]; }
			set { this["Web"] = value; }
		}

		[ConfigurationProperty("Folder", IsRequired = false)]
        public FolderRepositoryConfigurationElement Folder
		{
			get { return (FolderRepositoryConfigurationElement)this["Folder"]; }
			set { this["Folder"] = value; }
		}

        public void Save()
        {
            // Saving is delegated entirely to the nested Folder and Web elements; this element's
            // own type attribute has no separate step here.
            this.Folder.Save();
            this.Web.Save();
        }

        public void Copy(IConfigurationElement configuration)
        {
            RepositoryConfigurationElement element = configuration as RepositoryConfigurationElement;
            if (element != null)
            {
                // Copy moves the type and the children's values into the existing Web and Folder
                // objects, and leaves ContinueOnFailedTestConnection as it is.
                this.Type = element.Type;

                this.Web.Copy(element.Web);
                this.Folder.Copy(element.Folder);
            }
        }

        public IConfigurationElement Clone()
        {
            RepositoryConfigurationElement element = new RepositoryConfigurationElement();

            element.Type = this.Type;
            // Clone, unlike Copy, also carries the in-memory ContinueOnFailedTestConnection value.
            element._continueOnFailedTestConnection = this._continueOnFailedTestConnection;
            // Whatever the children's Clone methods return replaces the new element's Web and
            // Folder children.
            element.Web = (WebRepositoryConfigurationElement)this.Web.Clone();
            element.Folder = (FolderRepositoryConfigurationElement)this.Folder.Clone();

            return element;
        }
	}
}

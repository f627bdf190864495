/*
 * Describes one application setup package as read from an XML upgrade descriptor: name, version,
 * upgradable version, description, setup folder and file, size, MD5 checksum and notes.
 * LoadFromXml loads a file, dispatches on the root namespace to the version-1.0 parser and records
 * the descriptor's file name. Save writes the same fields back through a private XmlDocument
 * subclass that puts every element in that namespace. BuildPath turns folder and file into a
 * '/'-separated remote path or a '\\'-separated local one. Equality uses the case-insensitive name
 * plus the version. IsTheSame additionally compares upgradable version and either checksum or
 * setup location.
 */
namespace DorraLor.KeepInSync.Data
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Xml.Schema;
    using System.Collections.Generic;

	using DorraLor.Core.Exceptions;

	public class ApplicationSetupEntry
	{
        /// <summary>
        /// String fields start empty rather than null. The two version fields stay null until
        /// LoadFromXmlV1_0 or CopyTo fills them.
        /// </summary>
        private string _name = string.Empty;
        private ApplicationVersion _version;
        private ApplicationVersion _upgradableVersion;
        private string _description = string.Empty;
        private string _descriptorFile = string.Empty;
        private string _setupFile = string.Empty;
        private string _setupFolder = string.Empty;
        private int _setupFileSize = 0;
        private string _checksum = string.Empty;
        private string _notes = string.Empty;

        public string Name
		{
			get { return this._name; }
		}

        public ApplicationVersion Version 
        {
            get { return this._version; }
        }

        public ApplicationVersion UpgradableVersion
        {
            get { return this._upgradableVersion; }
        }
		public string Description
		{
			get
			{
				// Falls back to ToString when no description was given, which yields the name, a
				// space, "V" and the version text.
				return (!String.IsNullOrEmpty(this._description) ? this._description : this.ToString());
			}
		}

		public string DescriptorFile
		{
			get { return (this._descriptorFile != null ? this._descriptorFile : string.Empty); }
		}

		public string SetupFile
		{
			get { return (this._setupFile != null ? this._setupFile : string.Empty); }
		}

		public string SetupFolder
		{
			get { return (!String.IsNullOrEmpty(this._setupFolder) ? this._setupFolder : string.Empty); }
		}

		public string RemoteAbsoluteSetupPath
		{
            // Example: folder "apps\\v2" and file "setup.exe" give "/apps/v2/setup.exe"; the
            // leading '/' comes from the absolute flag.
            get { return BuildPath(this.SetupFolder, this.SetupFile, '/', true); }
		}

        public string LocalRelativeSetupPath
        {
            // With the same folder and file this gives "apps\\v2\\setup.exe", with no leading
            // separator.
            get { return BuildPath(this.SetupFolder, this.SetupFile, '\\', false); }
        }

		public int SetupFileSize
		{
			get { return this._setupFileSize; }
		}

		public string Checksum
		{
			get { return (this._checksum != null ? this._checksum : string.Empty); }
		}

		public bool IsChecksumValid
		{
			// Only checks that a checksum string is present; it does not verify the checksum
			// against any file.
			get { return !String.IsNullOrEmpty(this._checksum); }
		}

		public string Notes
		{
			get { return (this._notes != null ? this._notes : string.Empty); }
		}

        /// <summary>
        /// Protected so that instances come only from LoadFromXml or from subclasses.
        /// </summary>
        protected ApplicationSetupEntry()
		{
		}

		/// <summary>
		/// Reads a descriptor and picks the parser from the root element's namespace; an unknown
		/// namespace throws FENLERENException. Returns null when the required fields are missing.
		/// </summary>
		public static ApplicationSetupEntry LoadFromXml(FileInfo fileInfo)
		{
            ApplicationSetupEntry entry = null;

            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs or external
            // entities.
            xmlDocument.XmlResolver = null;
            // A missing file or malformed XML makes Load throw, and that exception propagates to
            // the caller.
            xmlDocument.Load(fileInfo.FullName);

            switch (xmlDocument.DocumentElement.NamespaceURI)
            {
                case ApplicationSetupEntryDocument.Namespace_Url_V1_0:
                    entry = LoadFromXmlV1_0(xmlDocument.DocumentElement);
                    break;

                default:
                    throw new FENLERENException(string.Format("Application upgrade Xml Schema {0} not valid", xmlDocument.DocumentElement.NamespaceURI));
            }

            if (entry != null)
            {
                // Only the file name is stored, without its directory; Save later joins it to
                // whatever destination folder it is given.
                entry._descriptorFile = fileInfo.Name;
            }

			return entry;
		}

        /// <summary>
        /// Returns null when the root's local name is not "upgrade" or when a required field is
        /// missing.
        /// </summary>
        private static ApplicationSetupEntry LoadFromXmlV1_0(XmlNode node)
        {
            ApplicationSetupEntry entry = null;

            if (node.LocalName == "upgrade")
            {
                string name = null;
                ApplicationVersion version = null;
                ApplicationVersion upgradableVersion = null;
                string description = string.Empty;
                string setupFolder = string.Empty;
                string setupFile = string.Empty;
                int setupFileSize = 0;
                string MD5 = string.Empty;
                string notes = string.Empty;

                foreach (XmlNode child in node.ChildNodes)
                {
                    // Only children whose first child is a text node are read. Empty elements, or
                    // ones that start with a comment or CDATA, are skipped. Unknown element names
                    // are ignored, and a repeated element overwrites the earlier value.
                    if (child.FirstChild != null && child.FirstChild.NodeType == XmlNodeType.Text)
                    {
                        switch (child.LocalName)
                        {
                            case "application":
                                name = child.FirstChild.Value;
                                break;

                            case "version":
                                version = ApplicationVersion.CreateFromApplicationVersion(child.FirstChild.Value);

                                // The upgradable attribute is read only from a version element
                                // that has text. Without it, upgradableVersion stays null and the
                                // whole entry is rejected below.
                                XmlAttribute upgradable = child.Attributes["upgradable"];
                                if (upgradable != null)
                                {
                                    upgradableVersion = ApplicationVersion.CreateFromApplicationVersion(upgradable.Value);
                                }

                                break;

                            case "description":
                                description = child.FirstChild.Value;
                                break;

                            case "folder":
                                setupFolder = child.FirstChild.Value;
                                break;

                            case "setup":
                                setupFile = child.FirstChild.Value;

                                XmlAttribute size = child.Attributes["size"];
                                if (size != null)
                                {
                                    // A size that is not a plain integer, such as "12 KB", ends up
                                    // as 0.
                                    if (!int.TryParse(size.Value, out setupFileSize))
                                    {
                                        setupFileSize = 0;
                                    }
                                }

                                break;

                            case "MD5":
                                MD5 = child.FirstChild.Value;
                                break;

                            case "notes":
                                notes = child.FirstChild.Value;
                                break;
                        }
                    }
                }

                // Name, version and upgradable version are required. The other fields keep their
                // defaults, empty strings and size 0, when absent.
                if (!String.IsNullOrEmpty(name) &&
                    version != null &&
                    upgradableVersion != null)
                {
                    entry = new ApplicationSetupEntry();

                    entry._name = name;
                    entry._version = version;
                    entry._upgradableVersion = upgradableVersion;
                    entry._description = description;
                    entry._setupFolder = setupFolder;
                    entry._setupFile = setupFile;
                    entry._setupFileSize = setupFileSize;
                    entry._checksum = MD5;
                    entry._notes = notes;
                }
            }

            return entry;
        }

        /// <summary>
        /// Joins folder and file, splits on both '\\' and '/', and drops empty and "." segments.
        /// Each ".." removes the previous segment but never climbs above the start. Example: folder
        /// "a/./b/../c" and file "x.msi" give "/a/c/x.msi" when absolute with '/', and
        /// "a\\c\\x.msi" when relative with '\\'. When no segments are left, the result is empty
        /// even when absolute.
        /// </summary>
        private string BuildPath(string folder, string file, char separatorChar, bool absolute)
        {
            List<string> frames = new List<string>();

            string[] allFrames = string.Format("{0}{1}{2}", folder, separatorChar, file).Split(new char[] {'\\', '/'}, StringSplitOptions.RemoveEmptyEntries);

            foreach (string frame in allFrames)
            {
                if (!string.IsNullOrEmpty(frame) && frame != ".")
                {
                    if (frame == "..")
                    {
                        if (frames.Count > 0)
                        {
                            frames.RemoveAt(frames.Count - 1);
                        }
                    }
                    else
                    {
                        frames.Add(frame);
                    }
                }
            }

            StringBuilder path = new StringBuilder();

            foreach (string frame in frames)
            {
                // The absolute flag adds a separator before the first segment as well; in relative
                // mode separators go only between segments.
                if (absolute || path.Length > 0)
                {
                    path.Append(separatorChar);
                }

                path.Append(frame);
            }

            return path.ToString();
        }

        /// <summary>
        /// Element order is fixed. Empty values become empty elements, which the loader skips on
        /// reading, so they come back with their defaults.
        /// </summary>
        public void Save(string destPath)
        {
            ApplicationSetupEntryDocument doc = new ApplicationSetupEntryDocument();

            doc.Root.AppendChild(doc.CreateElement("application", this._name));

            // AppendChild returns the appended element, so the upgradable attribute goes onto the
            // version element. Both versions must be non-null because their ToString is called.
            doc.Root.AppendChild(doc.CreateElement("version", this._version)).Attributes.Append(doc.CreateAttribute("upgradable", this._upgradableVersion));

            doc.Root.AppendChild(doc.CreateElement("description", this._description));

            doc.Root.AppendChild(doc.CreateElement("folder", this._setupFolder));

            doc.Root.AppendChild(doc.CreateElement("setup", this._setupFile)).Attributes.Append(doc.CreateAttribute("size", this._setupFileSize));

            doc.Root.AppendChild(doc.CreateElement("MD5", this._checksum));

            doc.Root.AppendChild(doc.CreateElement("notes", this._notes));

            // When _descriptorFile is empty, Path.Combine returns destPath itself.
            string descriptorFile = Path.Combine(destPath, this._descriptorFile);

			try
			{
                doc.Save(descriptorFile);
			}
			catch
			{
				// On any save failure a partially written file is deleted. Errors from that
				// cleanup are swallowed so that the rethrow below reports the original exception
				// with its stack trace intact.
				try
				{
					if (File.Exists(descriptorFile))
                    {
						File.Delete(descriptorFile);
                    }
				}
				catch
				{
				}
				throw;
			}
        }

        public bool HasSameName(ApplicationSetupEntry application)
		{
			// The comparison ignores case, so "Editor" and "EDITOR" match; the argument must not
			// be null.
			return string.Compare(Name, application.Name, true) == 0;
		}

		public bool IsTheSame(ApplicationSetupEntry other)
		{
            // IsTheSame requires equal name, version and upgradable version. If both checksums are
            // present they must match exactly, case included, and a mismatch returns false. If
            // either checksum is missing, folder and file are compared instead, ignoring case.
            if (this.Equals(other) && ApplicationVersion.Compare(this.UpgradableVersion, other.UpgradableVersion) == 0)
            {
                if (!String.IsNullOrEmpty(this.Checksum) && !String.IsNullOrEmpty(other.Checksum))
                {
                    if (string.Compare(this.Checksum, other.Checksum) == 0)
                    {
                        return true;
                    }
                }
                else if (string.Compare(this.SetupFolder, other.SetupFolder, true) == 0 &&
                         string.Compare(this.SetupFile, other.SetupFile, true) == 0 )
                {
                    return true;
                }
            }

            return false;
		}

        public void CopyTo(ApplicationSetupEntry target)
        {
            // Copies references, so the source and the target share the same ApplicationVersion
            // objects.
            target._descriptorFile = this._descriptorFile;
            target._name = this._name;
            target._version = this._version;
            target._upgradableVersion = this._upgradableVersion;
            target._description = this._description;
            target._setupFolder = this._setupFolder;
            target._setupFile = this._setupFile;
            target._checksum = this._checksum;
            target._setupFileSize = this._setupFileSize;
            target._notes = this._notes;
        }

		public override string ToString()
		{
			return string.Format("{0} V{1}", this._name, this._version.ToString());
		}

        public override bool Equals(object obj)
        {
            ApplicationSetupEntry other = obj as ApplicationSetupEntry;

            // The as-cast makes a null argument or one of another type simply unequal.
            return (other != null &&
                    this.HasSameName(other) &&
                    ApplicationVersion.Compare(this._version, other.Version) == 0);
        }

        /// <summary>
        /// The hash ignores the name's case, as Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.ToString());
        }

        /// <summary>
        /// Used only by Save to build a descriptor that LoadFromXml can read back.
        /// </summary>
        private class ApplicationSetupEntryDocument : XmlDocument
        {
            /// <summary>
            /// This is the same namespace that LoadFromXml switches on, so saved files are parsed
            /// by LoadFromXmlV1_0.
            /// </summary>
            public const string Namespace_Url_V1_0 = Xml.XmlSchema.UpgradeSchemaUrn;

            public XmlNode Root
            {
                get { return this._root; }
            }

            private readonly XmlNode _root;

            public ApplicationSetupEntryDocument()
            {
                // The declaration has version 1.0 and no encoding or standalone attribute.
                this.AppendChild(this.CreateXmlDeclaration("1.0", null, null));
                
                // The call goes to this class's CreateElement, so the root "upgrade" element gets
                // the schema prefix and namespace that the loader checks.
                this._root = this.AppendChild(this.CreateElement("upgrade"));
            }

            /// <summary>
            /// Attributes get no namespace. A null or empty value leaves the attribute present but
            /// empty.
            /// </summary>
            public XmlAttribute CreateAttribute(string name, string value)
            {
                XmlAttribute att = base.CreateAttribute(name);

                if (!String.IsNullOrEmpty(value))
                {
                    att.Value = value;
                }

                return att;
            }

            public XmlAttribute CreateAttribute(string name, int value)
            {
                return this.CreateAttribute(name, value.ToString());
            }

            public XmlAttribute CreateAttribute(string name, ApplicationVersion value)
            {
                return this.CreateAttribute(name, value.ToString());
            }

			public XmlElement CreateElement(string name)
            {
                // Every element gets the upgrade schema prefix and namespace, matching what the
                // loader dispatches on.
                return base.CreateElement(Xml.XmlSchema.UpgradeSchemaPrefix, name, Namespace_Url_V1_0);
            }

            public XmlElement CreateElement(string name, string value)
            {
                XmlElement elem = this.CreateElement(name);

                // A null or empty value gives an element with no text child, which the loader
                // skips.
                if (!String.IsNullOrEmpty(value))
                {
                    elem.AppendChild(this.CreateTextNode(value));
                }

                return elem;
            }

            public XmlElement CreateElement(string name, ApplicationVersion value)
            {
                // The value must not be null, because ToString is called on it.
                return this.CreateElement(name, value.ToString());
            }
        }

	}
}

/*
 * Holds the root KeepInSync section: the enable flag, the configuration password hash, the
 * signature and six child elements. The password is stored only as a hash, and CheckPassword
 * compares hashes instead of plain text. Copy and Clone carry Enable, Password, NotifyError and
 * the children, but not Signature. Normalize should run after the update type changes so that the
 * download and installation types match it. Serialization always uses Full mode, so every value
 * reaches the file.
 */
namespace DorraLor.KeepInSync.Configuration
{
    using System;
    using System.Collections;
    using System.Configuration;
    using System.Security.Cryptography;
    using System.Text;

    using DorraLor.KeepInSync.Enumerations;
    using DorraLor.KeepInSync.Interfaces;

    /// <summary>
    /// The "KeepInSync" section of the configuration file: whether automatic update is on, its
    /// child settings, the hash of the configuration password and the file's signature.
    /// </summary>
    public class KeepInSyncConfigurationSection : ConfigurationSection, IConfigurationElement
    {
        /// <summary>
        /// Not stored in the file; the daemon turns it off for its periodic searches.
        /// </summary>
        private bool _notifyError = true;

        /// <summary>
        /// Kept only in memory and never written; Copy and Clone still carry it across.
        /// </summary>
        public bool NotifyError
        {
            get { return _notifyError; }
            set { _notifyError = value; }
        }

        /// <summary>
        /// Defaults to empty, and neither Copy nor Clone transfers it.
        /// </summary>
        [ConfigurationProperty("signature", DefaultValue = "", IsRequired = false)]
        public string Signature
        {
            get { return (string)this["signature"]; }
            set { this["signature"] = value; }
        }

        [ConfigurationProperty("enable", DefaultValue = true, IsRequired = false)]
        public bool Enable
        {
            get { return (bool)this["enable"]; }
            set { this["enable"] = value; }
        }

        /// <summary>
        /// The Base64 SHA-256 hash of the configuration password; empty when not protected.
        /// </summary>
        [ConfigurationProperty("password", DefaultValue = "", IsRequired = false)]
        public string Password
        {
            get { return (string)this["password"]; }
            // Private, so only SetPassword, Copy and Clone can change it; callers cannot store
            // plain text here.
            private set { this["password"] = value; }
        }

        public bool IsProtected
        {
            // Example: with the default empty attribute this is false, and CheckPassword accepts
            // any input.
            get { return !string.IsNullOrEmpty(Password); }
        }

        [ConfigurationProperty("Update", IsRequired = false)]
        public UpdateConfigurationElement Update
        {
            get { return (UpdateConfigurationElement)this["Update"]; }
            set { this["Update"] = value; }
        }

        [ConfigurationProperty("Repository", IsRequired = false)]
        public RepositoryConfigurationElement Repository
        {
            get { return (RepositoryConfigurationElement)this["Repository"]; }
            set { this["Repository"] = value; }
        }

        [ConfigurationProperty("Search", IsRequired = false)]
        public SearchConfigurationElement Search
        {
            get { return (SearchConfigurationElement)this["Search"]; }
            set { this["Search"] = value; }
        }

        [ConfigurationProperty("Application", IsRequired = false)]
        public ApplicationConfigurationElement Application
        {
            get { return (ApplicationConfigurationElement)this["Application"]; }
            set { this["Application"] = value; }
        }

        [ConfigurationProperty("Trace", IsRequired = false)]
        public TraceConfigurationElement Trace
        {
            get { return (TraceConfigurationElement)this["Trace"]; }
            set { this["Trace"] = value; }
        }

        [ConfigurationProperty("Notifier", IsRequired = false)]
        public NotifierConfigurationElement Notifier
        {
            get { return (NotifierConfigurationElement)this["Notifier"]; }
            set { this["Notifier"] = value; }
        }

        /// <summary>
        /// The errors found while reading the section. Mono does not implement
        /// ElementInformation.Errors: there such errors are thrown while the section is read.
        /// </summary>
        public ICollection Errors
        {
            get
            {
                try
                {
                    // Reading errors collected by the .NET configuration system while the section
                    // was loaded.
                    return ElementInformation.Errors;
                }
                catch (NotImplementedException)
                {
                    // An empty array instead of null, so callers can enumerate the result without
                    // checking it.
                    return new ConfigurationErrorsException[0];
                }
            }
        }

        /// <summary>
        /// Always writes every setting, as the shipped file holds them: Mono's Modified mode
        /// leaves out the child elements.
        /// </summary>
        protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
        {
            // The saveMode requested by the caller is ignored.
            return base.SerializeSection(parentElement, name, ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// The password's UTF-8 bytes give a 32-byte SHA-256 digest, written as a 44-character
        /// Base64 string; the same password always gives the same string, which CheckPassword
        /// relies on.
        /// </summary>
        private static string HashPassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }

        /// <summary>
        /// An empty password removes the protection.
        /// </summary>
        public void SetPassword(string password)
        {
            // A null or empty password stores an empty string, which turns IsProtected off.
            Password = string.IsNullOrEmpty(password) ? string.Empty : HashPassword(password);
        }

        public bool CheckPassword(string password)
        {
            // An unprotected section accepts any input, null included.
            if (!IsProtected)
                return true;
            // Null is hashed as an empty string; SetPassword never stores that hash, so empty
            // input fails against any hash SetPassword set.
            return Password == HashPassword(password ?? string.Empty);
        }

        /// <summary>
        /// Automatic and Manual update fix the download and installation types; Custom keeps the
        /// ones chosen in the advanced configuration.
        /// </summary>
        public void Normalize()
        {
            // Automatic also forces silent installation, while Manual leaves Silently as it was;
            // Custom and any other value change nothing.
            if (Update.Type == UpdateType.Automatic)
            {
                Update.Download.Type = UpdateDownloadType.Automatic;
                Update.Installation.Type = UpdateInstallationType.Automatic;
                Update.Installation.Silently = true;
            }
            else if (Update.Type == UpdateType.Manual)
            {
                Update.Download.Type = UpdateDownloadType.Manual;
                Update.Installation.Type = UpdateInstallationType.Manual;
            }
        }

        /// <summary>
        /// Only the six children are asked to save; the section's own attributes are not touched
        /// here.
        /// </summary>
        public void Save()
        {
            Update.Save();
            Repository.Save();
            Search.Save();
            Application.Save();
            Trace.Save();
            Notifier.Save();
        }

        public void Copy(IConfigurationElement configuration)
        {
            // Input of another type is ignored. The children are copied in place, so the existing
            // child instances are kept.
            KeepInSyncConfigurationSection other = configuration as KeepInSyncConfigurationSection;
            if (other != null)
            {
                Enable = other.Enable;
                Password = other.Password;
                NotifyError = other.NotifyError;
                Update.Copy(other.Update);
                Repository.Copy(other.Repository);
                Search.Copy(other.Search);
                Application.Copy(other.Application);
                Trace.Copy(other.Trace);
                Notifier.Copy(other.Notifier);
            }
        }

        /// <summary>
        /// Unlike Copy, this replaces each child with its own clone, so the copy shares no child
        /// objects; Signature stays at its empty default.
        /// </summary>
        public IConfigurationElement Clone()
        {
            KeepInSyncConfigurationSection conf = new KeepInSyncConfigurationSection();
            conf.Enable = Enable;
            conf.Password = Password;
            conf.NotifyError = NotifyError;
            conf.Update = (UpdateConfigurationElement)Update.Clone();
            conf.Repository = (RepositoryConfigurationElement)Repository.Clone();
            conf.Search = (SearchConfigurationElement)Search.Clone();
            conf.Application = (ApplicationConfigurationElement)Application.Clone();
            conf.Trace = (TraceConfigurationElement)Trace.Clone();
            conf.Notifier = (NotifierConfigurationElement)Notifier.Clone();
            return conf;
        }
    }
}

/*
 * Holds a user's proxy choice for reaching the web repository, stores it as XML in a per-user
 * settings file, and builds an IWebProxy from it. Load reads the file once into the static
 * _currentSettings cache and copies it into the calling instance. Save compares the instance with
 * that cache; when they differ, it deletes the file for default settings or rewrites it, then
 * refreshes the cache. Save therefore depends on Load having run earlier in the process. The
 * password is kept as DPAPI-protected Base64 text in Password, so only that ciphertext reaches the
 * XML, and ClearPassword converts it on each access.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Exceptions;
using DorraLor.KeepInSync.Globalization;
using DorraLor.KeepInSync.Interfaces;

namespace DorraLor.KeepInSync.Configuration
{
    /// <summary>
    /// XmlSerializer turns the public read-write properties into elements under a Proxy root in
    /// this namespace, and Save and Load use the same type for both directions.
    /// </summary>
    [XmlRoot(Namespace = "urn:schemas-dorralor-com:xml-kisproxy", ElementName = "Proxy")]
    public class ProxyWebRepositoryUserSettings : IConfigurationElement
    {
        /// <summary>
        /// This initializer can use SettingsFileName although it is declared later, because a const
        /// is fixed at compile time and does not depend on static initialization order.
        /// </summary>
        private static readonly string SettingsFileFullName = Path.Combine(Program.UserProductDataFolder, ProxyWebRepositoryUserSettings.SettingsFileName);
        /// <summary>
        /// Process-wide copy of what is on disk: null until the first Load fills it, then refreshed
        /// by every Save that changes something.
        /// </summary>
        private static ProxyWebRepositoryUserSettings _currentSettings = null;
        private const string SettingsFileName = "proxy.settings";
        /// <summary>
        /// A new instance means the system proxy and no account, which IsDefaultSettings treats as
        /// nothing worth storing.
        /// </summary>
        private bool _useDefault = true;
        private string _proxy = string.Empty;
        private string _username = string.Empty;
        private string _password = string.Empty;
        private string _domain = string.Empty;
        private bool _useAccount;

        public bool UseDefault
        {
            get
            {
                return _useDefault;
            }
            set
            {
                _useDefault = value;
            }
        }

        public string Proxy
        {
            get
            {
                // The string getters turn a null field into an empty string, so callers and
                // CreateProxy never receive null.
                if (_proxy != null)
                {
                    return _proxy;
                }
                return string.Empty;
            }
            set
            {
                _proxy = value;
            }
        }

        public bool UseAccount
        {
            get
            {
                return _useAccount;
            }
            set
            {
                _useAccount = value;
            }
        }

        public string Username
        {
            get
            {
                if (_username != null)
                {
                    return _username;
                }
                return string.Empty;
            }
            set
            {
                _username = value;
            }
        }

        /// <summary>
        /// Holds the protected Base64 form, not the clear text; set a new password through
        /// ClearPassword so it gets encrypted.
        /// </summary>
        public string Password
        {
            get
            {
                if (_password != null)
                {
                    return _password;
                }
                return string.Empty;
            }
            set
            {
                _password = value;
            }
        }

        public string Domain
        {
            get
            {
                if (_domain != null)
                {
                    return _domain;
                }
                return string.Empty;
            }
            set
            {
                _domain = value;
            }
        }

        public bool IsDefaultSettings
        {
            get
            {
                // For example, UseDefault true with UseAccount false gives true, and Save then
                // deletes the settings file instead of writing one.
                return _useDefault && !_useAccount;
            }
        }
        
        [XmlIgnore]
        internal string ClearPassword
        {
            get
            {
                return DecryptPassword(this.Password);
            }
            set
            {
                Password = EncryptPassword(value);
            }
        }

        private string EncryptPassword(string password)
        {
            // Null or empty input returns an empty string, so a blank password stays blank on disk
            // rather than becoming ciphertext.
            if (!string.IsNullOrEmpty(password))
            {
                byte[] cleartextBytes = Encoding.UTF8.GetBytes(password);                            
                // CurrentUser scope ties the ciphertext to the signed-in Windows account, so only
                // that account can unprotect it.
                byte[] cyphertextBytes = ProtectedData.Protect(cleartextBytes, null, DataProtectionScope.CurrentUser);
                return Convert.ToBase64String(cyphertextBytes);
            }
            return string.Empty;
        }

        private string DecryptPassword(string password)
        {
            if (!string.IsNullOrEmpty(password))
            {
                // Throws when the stored text is not Base64 or cannot be unprotected for the
                // current user; CreateProxy lets such errors pass to its caller.
                byte[] cyphertextBytes = Convert.FromBase64String(password);
                byte[] cleartextBytes = ProtectedData.Unprotect(cyphertextBytes, null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(cleartextBytes);
            }
            return string.Empty;
        }

        public static bool Match(ProxyWebRepositoryUserSettings s1, ProxyWebRepositoryUserSettings s2)
        {
	        // Proxy, user name and domain compare case-insensitively, while the password compares
	        // exactly because it is ciphertext; both arguments must be non-null.
	        return  s1._useDefault == s2._useDefault &&
                    string.Compare(s1._proxy, s2._proxy, true) == 0 &&
                    s1._useAccount == s2._useAccount &&
                    string.Compare(s1._username, s2._username, true) == 0 &&
                    s1._password == s2._password &&
                    string.Compare(s1._domain, s2._domain, true) == 0;
        }

        public void Save()
        {
            try
            {
                // Nothing on disk is touched when the values equal those from the last Load or
                // Save.
                if (!ProxyWebRepositoryUserSettings.Match(_currentSettings, this))
                {
                    if (IsDefaultSettings)
                    {
                        if (File.Exists(SettingsFileFullName))
                        {
                            File.Delete(SettingsFileFullName);
                        }
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(SettingsFileFullName, FileMode.Create, FileAccess.Write))
                        {
                            try
                            {
                                XmlSerializer xs = new XmlSerializer(typeof(ProxyWebRepositoryUserSettings));
                                xs.Serialize(fs, this);
                            }
                            finally
                            {
                                fs.Close();
                            }
                        }
                    }

                    // Refreshing the cache makes the next Save compare against what was just
                    // written or deleted.
                    _currentSettings.Copy(this);
                }
            }
            catch (Exception err)
            {
                // Any failure, file access errors included, surfaces as one translated exception
                // with the original as its inner exception.
                throw new FENLERENException(Translator.TranslateExceptionOnProxyConfigurationSaveFailed(), err);
            }
        }

        public void Copy(IConfigurationElement configuration)
        {
            // Only another instance of this type is copied; a null argument or any other element
            // type leaves this instance unchanged.
            ProxyWebRepositoryUserSettings settings = configuration as ProxyWebRepositoryUserSettings;
            if (settings != null)
            {
                _useDefault = settings._useDefault;
                _proxy = settings._proxy;
                _useAccount = settings._useAccount;
                _username = settings._username;
                _password = settings._password;
                _domain = settings._domain;
            }
        }

        public IConfigurationElement Clone()
        {
            // Strings are immutable, so sharing the references still leaves the clone independent
            // of this instance.
            ProxyWebRepositoryUserSettings settings = new ProxyWebRepositoryUserSettings();
            settings._useDefault = _useDefault;
            settings._proxy = _proxy;
            settings._useAccount = _useAccount;
            settings._username = _username;
            settings._password = _password;
            settings._domain = _domain;
            return settings;
        }

        public void Load()
        {
            // Only the first Load in the process reads the disk; later calls reuse the cache, so
            // changes made to the file afterwards are not seen.
            if (_currentSettings == null)
            {
                try
                {
                    if (File.Exists(SettingsFileFullName))
                    {
                        using (FileStream fs = new FileStream(SettingsFileFullName, FileMode.Open, FileAccess.Read))
                        {
                            try
                            {
                                XmlSerializer xs = new XmlSerializer(typeof(ProxyWebRepositoryUserSettings));
                                _currentSettings = xs.Deserialize(fs) as ProxyWebRepositoryUserSettings;
                            }
                            finally
                            {
                                fs.Close();
                            }
                        }
                    }
                    else
                    {
                        _currentSettings = new ProxyWebRepositoryUserSettings();
                    }
                }
                catch (Exception err)
                {
                    // An unreadable or corrupt file is traced and replaced by defaults, so loading
                    // never fails the caller.
                    FENLERENTracer.TraceEvent(TraceEventType.Error, err);
                    _currentSettings = new ProxyWebRepositoryUserSettings();
                }
            }

            // Each caller gets its own copy of the cached values, which lets Save detect changes
            // against the cache.
            Copy(_currentSettings);
        }

        public IWebProxy CreateProxy()
        {
            IWebProxy proxy = null;

            if (UseDefault)
            {
                // The system proxy ignores the Proxy string. Otherwise Proxy must parse as an
                // absolute URI, and an empty or malformed value raises the translated format
                // exception.
                proxy = WebRequest.GetSystemWebProxy();
            }
            else
            {              
                Uri proxyUri = null;
                try
                {
                    proxyUri = new Uri(Proxy);
                }
                catch(Exception err)
                {
                    throw new FENLERENException(Translator.TranslateExceptionOnProxyUriFormat(), err);
                }

                proxy = new WebProxy(proxyUri);             
            }

            // Credentials apply to either kind of proxy, and the password is decrypted only at
            // this point.
            if (UseAccount)
            {
                proxy.Credentials = new NetworkCredential(this.Username, this.ClearPassword, this.Domain);
            }

            return proxy;
        }
    }
}

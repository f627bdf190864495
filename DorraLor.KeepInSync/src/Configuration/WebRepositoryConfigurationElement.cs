/*
 * Settings for a web repository: host, user name and an encoded password stored as configuration
 * attributes. Proxy settings are kept in a separate ProxyWebRepositoryUserSettings object, which
 * is loaded when the element is built and saved by Save. The password attribute holds Base64 text
 * that DecryptPassword turns back into plain text for ClearPassword, and EncryptPassword produces
 * that form from plain text.
 */
namespace DorraLor.KeepInSync.Configuration
{
    using System;
    using System.Configuration;
    using System.Text;

    using DorraLor.KeepInSync.Interfaces;

    public class WebRepositoryConfigurationElement : ConfigurationElement, IConfigurationElement
    {

        #region Properties

        [ConfigurationProperty("host", DefaultValue = "", IsRequired = false)]
        public String Host                       
        {
            get { return (String)this["host"];}
            set { this["host"] = value; }
        }

        [ConfigurationProperty("username", DefaultValue = "", IsRequired = false)]
        public String Username
        {
            get { return (String)this["username"]; }
            set { this["username"] = value; }
        }

        [ConfigurationProperty("password", DefaultValue = "", IsRequired = false)]
        public String Password
        {
            get { return (String)this["password"]; }
            set { this["password"] = value ; }
        }

        /// <summary>
        /// Decoded on every read; an empty stored value yields an empty string, and a value that is
        /// not valid Base64 makes Convert.FromBase64String throw a FormatException.
        /// </summary>
        public String ClearPassword
        {
            get { return DecryptPassword(Password);}
        }

        private ProxyWebRepositoryUserSettings _proxy = new ProxyWebRepositoryUserSettings();

        public ProxyWebRepositoryUserSettings Proxy
        {
            get { return _proxy; }
            private set { _proxy = value; }
        }

        #endregion

        #region Constructors

        public WebRepositoryConfigurationElement()
        {
            // Every instance loads proxy settings here, including the one Clone creates; Clone
            // then replaces them with a copy of the source's proxy.
            _proxy.Load();
        }

        #endregion

        #region Methods

        private String DecryptPassword(String password)
        {
            if (!String.IsNullOrEmpty(password))
            {
                Byte[] input = Convert.FromBase64String(password);
                Byte[] output = new Byte[input.Length -1];

                // Walks from the end toward the start, so each byte is XORed with the previous
                // encoded byte before that byte is itself changed. This reverses the chain built
                // in EncryptPassword, and byte 0, the random seed, is dropped by the copy below.
                for (Int32 i = input.Length - 1; i > 0; i--)
                {
                    input[i] = (Byte)(input[i] ^ input[i - 1]);
                }

                Array.Copy(input, 1, output, 0, output.Length);
                return Encoding.UTF8.GetString(output);
            }
            return String.Empty;
        }

        private String EncryptPassword(String password)
        {
            if (!String.IsNullOrEmpty(password))
            {
                Byte[] input = Encoding.UTF8.GetBytes(password);
                Byte[] output = new Byte[input.Length + 1];
                Random random = new Random();

                // The first byte is a random value from 0 to 254 that starts the XOR chain, so the
                // same password can encode differently each time.
                output[0] = (Byte)random.Next(255);
                Array.Copy(input, 0, output, 1, input.Length);

                // Each byte is XORed with the already-encoded byte before it; for example, seed 5
                // and byte 65 give 65 XOR 5 = 68, and decoding computes 68 XOR 5 = 65.
                for (Int32 i = 1; i < output.Length; i++)
                {
                    output[i] = (Byte)(output[i] ^ output[i - 1]);
                }

                return Convert.ToBase64String(output);
            }
            return String.Empty;
        }

        public void Save()
        {
            _proxy.Save();
        }

        public void Copy(IConfigurationElement configuration)
        {
            WebRepositoryConfigurationElement other = configuration as WebRepositoryConfigurationElement;
            if (other != null)
            {
                Host = other.Host;
                Username = other.Username;
                Password = other.Password;
                Proxy.Copy(other.Proxy);
            }
        }

        public IConfigurationElement Clone()
        {
            WebRepositoryConfigurationElement conf = new WebRepositoryConfigurationElement();
            conf.Host = Host;
            conf.Username = Username;
            conf.Password = Password;
            conf.Proxy = (ProxyWebRepositoryUserSettings)Proxy.Clone();
            return conf;
        }

        #endregion

    }
}

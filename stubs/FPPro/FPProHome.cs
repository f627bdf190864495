// Stand-in for the FP Pro CAD host's installation: the folder its API reads (settings file fppro.ini,
// data file, machines folder, DXF store). Not called by the dialogs; the host program (or an example,
// or a test) points it at a folder.
using System;
using System.IO;

namespace FppUI_cs
{
    public static class FPProHome
    {
        /// <summary>The FP Pro folder: FPPRO_HOME, else "fppro" beside the program.</summary>
        public static string Folder = Environment.GetEnvironmentVariable("FPPRO_HOME")
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fppro");

        /// <summary>Value of "key=value" in fppro.ini, "" when missing.</summary>
        internal static string Setting(string key)
        {
            string ini = Path.Combine(Folder, "fppro.ini");
            if (File.Exists(ini))
            {
                foreach (string line in File.ReadAllLines(ini))
                {
                    int i = line.IndexOf('=');
                    if (i > 0 && line.Substring(0, i).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(i + 1).Trim();
                }
            }
            return "";
        }

        /// <summary>A folder or file named in fppro.ini, relative to the FP Pro folder.</summary>
        internal static string PathSetting(string key, string byDefault)
        {
            string value = Setting(key);
            return Path.Combine(Folder, value.Length > 0 ? value : byDefault);
        }
    }
}

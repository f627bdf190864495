using System;
using System.IO;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Settings of FP Pro, the CAD host, read from its ini file. The file is named by the
    /// environment variable FPPRO_INI; when that is unset or empty it is fp_pro.ini in the
    /// application's folder. Sections and keys compare without regard to case; lines starting
    /// with ';' or '#' are comments. A missing file, section or key reads as an empty string.
    /// </summary>
    public static class FPProIni
    {
        public const string PathVariable = "FPPRO_INI";

        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PathVariable);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fp_pro.ini");
                return path;
            }
        }

        /// <summary>
        /// The value of key in section, read from the file on each call; "" when missing.
        /// </summary>
        public static string Read(string section, string key)
        {
            string path = FilePath;
            if (!File.Exists(path))
                return string.Empty;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim().Trim('"');
            }
            return string.Empty;
        }

        /// <summary>
        /// The [System] section.
        /// </summary>
        public static class System
        {
            /// <summary>
            /// FP Pro's job folder (key JobPath).
            /// </summary>
            public static string JobPath
            {
                get { return Read("System", "JobPath"); }
            }
        }
    }
}

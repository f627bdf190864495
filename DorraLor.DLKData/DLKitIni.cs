using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace DorraLor.DLKData
{
    /// <summary>
    /// DLKit.ini, shared by the driver and FPQuality: the file named by the environment variable
    /// DLKIT_INI, else DLKit.ini beside the executable. It is read again on every access.
    /// </summary>
    public static class DLKitIni
    {
        public const string EnvironmentVariable = "DLKIT_INI";

        public static string FileName
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(EnvironmentVariable);
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DLKit.ini");
                }
                return Path.GetFullPath(path);
            }
        }

        /// <summary>The [Driver] section.</summary>
        public static DriverSection Driver
        {
            get { return new DriverSection(ReadSection("Driver")); }
        }

        /// <summary>
        /// Keys and values of one section (keys ignore case); throws when the file or the section is missing.
        /// </summary>
        internal static Dictionary<string, string> ReadSection(string name)
        {
            string file = FileName;
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("DLKit.ini not found: " + file, file);
            }
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#') continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    if (section != null) break;
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), name, StringComparison.OrdinalIgnoreCase))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                if (section != null && eq > 0)
                {
                    section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            if (section == null)
            {
                throw new InvalidOperationException(string.Format("DLKit.ini ({0}) has no [{1}] section.", file, name));
            }
            return section;
        }

        /// <summary>A path as written in DLKit.ini: relative paths are taken from the ini file's folder.</summary>
        internal static string ResolvePath(string path)
        {
            if (string.IsNullOrEmpty(path)) return path;
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(FileName), path));
        }

        /// <summary>
        /// The driver settings. A missing key gives false, 0, an empty string or the enum's first value.
        /// </summary>
        public class DriverSection
        {
            private readonly Dictionary<string, string> _keys;

            internal DriverSection(Dictionary<string, string> keys)
            {
                _keys = keys;
            }

            public bool Enabled { get { return GetBool("Enabled"); } }
            public JobDataManagerType DataManager { get { return GetEnum<JobDataManagerType>("DataManager"); } }
            public SourceLevels LogLevel { get { return GetEnum<SourceLevels>("LogLevel"); } }
            public string LogPath { get { return ResolvePath(GetString("LogPath")); } }
            public JobImportType ImportLevel { get { return GetEnum<JobImportType>("ImportLevel"); } }
            public bool AutoJobDeleteEnabled { get { return GetBool("AutoJobDeleteEnabled"); } }
            public bool QualityEnabled { get { return GetBool("QualityEnabled"); } }
            public bool AutoMappingQualityEnabled { get { return GetBool("AutoMappingQualityEnabled"); } }
            /// <summary>Days a job stays in production at least.</summary>
            public int JobMeanLifeTime { get { int v; return int.TryParse(GetString("JobMeanLifeTime"), out v) ? v : 0; } }
            public bool ReplaceJobEnabled { get { return GetBool("ReplaceJobEnabled"); } }
            /// <summary>Folder of DLKDRV.exe.</summary>
            public string StartPath { get { return ResolvePath(GetString("StartPath")); } }

            private string GetString(string key)
            {
                string value;
                return _keys.TryGetValue(key, out value) ? value : string.Empty;
            }

            private bool GetBool(string key)
            {
                string v = GetString(key).ToLowerInvariant();
                return v == "1" || v == "true" || v == "yes";
            }

            private T GetEnum<T>(string key) where T : struct
            {
                T value;
                return Enum.TryParse(GetString(key), true, out value) ? value : default(T);
            }
        }
    }
}

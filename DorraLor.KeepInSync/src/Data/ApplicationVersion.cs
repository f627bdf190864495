namespace DorraLor.KeepInSync.Data
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Version of an application as shown to users, "Major.Minor/Build" plus "R{Revision}" when
    /// the revision is not 0 (e.g. 1.0/13R2). The same version in a file name (where '/' cannot
    /// be) is "Major.Minor.Build" plus "R{Revision}", as in "SP KIS V1.0.13R2.EXE".
    /// </summary>
    public class ApplicationVersion
    {
        private static readonly Regex _display = new Regex(@"^\s*(\d+)\.(\d+)/(\d+)(?:R(\d+))?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex _filename = new Regex(@"^SP KIS V(\d+)\.(\d+)\.(\d+)(?:R(\d+))?\.EXE$", RegexOptions.IgnoreCase);

        private readonly Version _version;

        private ApplicationVersion(Version version)
        {
            _version = version;
        }

        public static ApplicationVersion Create(Version version)
        {
            return new ApplicationVersion(new Version(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0)));
        }

        private static ApplicationVersion Create(Match match)
        {
            if (!match.Success)
                return null;
            try
            {
                return new ApplicationVersion(new Version(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value),
                    int.Parse(match.Groups[3].Value), match.Groups[4].Success ? int.Parse(match.Groups[4].Value) : 0));
            }
            catch (OverflowException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads "1.0/13R2" (or the dotted form "1.0.13.2"); null when the text is neither.
        /// </summary>
        public static ApplicationVersion CreateFromApplicationVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
                return null;
            ApplicationVersion result = Create(_display.Match(version));
            Version dotted;
            if (result == null && Version.TryParse(version.Trim(), out dotted))
                result = Create(dotted);
            return result;
        }

        /// <summary>
        /// The version in a KeepInSync setup name "SP KIS V{version}.EXE"; null for any other name.
        /// </summary>
        public static ApplicationVersion CreateFromKeepInSyncFilename(string filename)
        {
            return filename == null ? null : Create(_filename.Match(filename));
        }

        public static int Compare(ApplicationVersion v1, ApplicationVersion v2)
        {
            if (ReferenceEquals(v1, v2)) return 0;
            if (v1 == null) return -1;
            if (v2 == null) return 1;
            return v1._version.CompareTo(v2._version);
        }

        private string Revision
        {
            get { return _version.Revision == 0 ? string.Empty : "R" + _version.Revision; }
        }

        public string ToFilename()
        {
            return string.Format("{0}.{1}.{2}{3}", _version.Major, _version.Minor, _version.Build, Revision);
        }

        public override string ToString()
        {
            return string.Format("{0}.{1}/{2}{3}", _version.Major, _version.Minor, _version.Build, Revision);
        }

        public override bool Equals(object obj)
        {
            ApplicationVersion other = obj as ApplicationVersion;
            return other != null && _version.Equals(other._version);
        }

        public override int GetHashCode()
        {
            return _version.GetHashCode();
        }
    }
}

using System;
using System.Text.RegularExpressions;

namespace DorraLor.Core.Net.Ftp
{
    /// <summary>
    /// An entry of an FTP directory listing, read from one line of a LIST answer in the Unix
    /// (ls -l) or the DOS (IIS) format.
    /// </summary>
    public class FtpFileInfo
    {
        // drwxr-xr-x 2 owner group 4096 Dec 13 17:21 name   (the group column may be missing)
        private static readonly Regex UnixLine = new Regex(@"^(?<type>[-dlbcps])\S+\s+\d+\s+(?:\S+\s+){1,2}(?<size>\d+)\s+\S{3}\s+\d{1,2}\s+(?:\d{1,2}:\d{2}|\d{4})\s+(?<name>.+)$");
        // 12-13-26  05:21PM  <DIR>  name   or   12-13-26  05:21PM  200000 name
        private static readonly Regex DosLine = new Regex(@"^\d{2}-\d{2}-\d{2,4}\s+\d{1,2}:\d{2}(?:[AP]M)?\s+(?:(?<dir><DIR>)|(?<size>\d+))\s+(?<name>.+)$", RegexOptions.IgnoreCase);

        private readonly string _name;
        private readonly string _fullName;
        private readonly FtpDirectoryEntryType _type;
        private readonly long _size;

        private FtpFileInfo(string name, string fullName, FtpDirectoryEntryType type, long size)
        {
            _name = name;
            _fullName = fullName;
            _type = type;
            _size = size;
        }

        /// <summary>Name of the entry.</summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>Path of the entry on the server: the listed folder and the name.</summary>
        public string FullName
        {
            get { return _fullName; }
        }

        public FtpDirectoryEntryType Type
        {
            get { return _type; }
        }

        /// <summary>Size in bytes (0 for directories).</summary>
        internal long Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Reads a listing line of the folder path; null for a line that names no entry (the
        /// "total" line, "." and "..", an unknown format).
        /// </summary>
        internal static FtpFileInfo Parse(string path, string line)
        {
            Match match = UnixLine.Match(line);
            FtpDirectoryEntryType type;
            if (match.Success)
            {
                type = match.Groups["type"].Value == "d" ? FtpDirectoryEntryType.Directory : FtpDirectoryEntryType.File;
            }
            else
            {
                match = DosLine.Match(line);
                if (!match.Success) return null;
                type = match.Groups["dir"].Success ? FtpDirectoryEntryType.Directory : FtpDirectoryEntryType.File;
            }

            string name = match.Groups["name"].Value;
            if (match.Groups["type"].Value == "l")
            {
                int arrow = name.IndexOf(" -> ");
                if (arrow > 0) name = name.Substring(0, arrow);
            }
            if (name == "." || name == "..") return null;

            long size = match.Groups["size"].Success ? Int64.Parse(match.Groups["size"].Value) : 0;
            return new FtpFileInfo(name, path.TrimEnd('/') + "/" + name, type, size);
        }
    }
}

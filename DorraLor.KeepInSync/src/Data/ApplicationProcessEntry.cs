/*
 * Describes one process entry of an application installation, read from an INI section named
 * "PROCESS.<name>". LoadFromIniV1_0 fills its application, folder and executable from that
 * section. FilePath joins folder and executable, and ExistsFilePath checks that path on disk. Two
 * entries are equal when their names match, ignoring case, so collections treat same-named
 * processes as one.
 */
using DorraLor.Core;
using DorraLor.Core.Win32;
using System;

namespace DorraLor.KeepInSync.Data
{

    public class ApplicationProcessEntry
    {
        private string _name = string.Empty;
        private string _folder = string.Empty;
        private string _file = string.Empty;
        private string _application = string.Empty;

        public ApplicationProcessEntry()
        {
        }

        public ApplicationProcessEntry(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Folder
        {
            get { return _folder; }
            set { _folder = value; }
        }

        public string File
        {
            get { return _file; }
            set { _file = value; }
        }

        public string Application
        {
            get { return _application; }
            set { _application = value; }
        }

        public bool IsFilePathValid
        {
            // The path counts as valid when either part is non-empty. For example, Folder "" with
            // File "run.exe" gives true, and only both empty gives false.
            get { if (string.IsNullOrEmpty(Folder) && string.IsNullOrEmpty(File)) return false; return true; }
        }

        public bool ExistsFilePath
        {
            get
            {
                // An invalid path is reported as missing without touching the file system.
                if (!IsFilePathValid) return false;
                // Any exception from combining or checking the path is reported as a missing file.
                try
                {
                    return System.IO.File.Exists(FilePath);
                }
                catch { return false;  }
            }
        }

        public string FilePath
        {
            // For example, "C:\App" and "run.exe" give "C:\App\run.exe". If File is rooted,
            // Path.Combine returns File alone.
            get { return System.IO.Path.Combine(this.Folder, this.File); }
        }


        public override bool Equals(object obj)
        {
            ApplicationProcessEntry pe = obj as ApplicationProcessEntry;
            if (pe == null) return false;
            // Uses the current culture, ignoring case, which matches the comparer in GetHashCode,
            // so equal entries share a hash.
            return (string.Compare(_name, pe._name, true) == 0);
        }

        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(_name);
        }

        public override string ToString()
        {
            return _name;
        }

        public static ApplicationProcessEntry LoadFromIniV1_0(ApplicationInstallationEntry owner, string file, string name)
        {
            // An empty or null name yields null rather than an entry.
            if (!string.IsNullOrEmpty(name))
            {
                string section = string.Format("PROCESS.{0}", name);
                ApplicationProcessEntry entry = new ApplicationProcessEntry();
                entry._name = name;
                entry._application = Kernel32.GetPrivateProfileString(section, "APPLICATION", file);
                // When the section gives no APPLICATION value, the process is attributed to the
                // owning installation's name.
                if (string.IsNullOrEmpty(entry._application)) entry._application = owner.Name;
                entry._folder = Kernel32.GetPrivateProfileString(section, "STARTPATH", file);
                entry._file = Kernel32.GetPrivateProfileString(section, "EXECUTABLE", file);
                return entry;
            }
            return null;
        }

    }

}

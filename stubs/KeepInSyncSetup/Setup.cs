// Stands in for the Windows setups that KeepInSync starts ("/SILENT /SP-" when silent). A copy of
// this program is put in a repository under the setup's own name, and the name says what it is:
// - "{Application} V{Major}.{Minor}.{Build}[R{Revision}].EXE", an application's setup: it does what
//   the installed setup leaves for KeepInSync to read, the application's *.inst.ini with the new
//   VERSION (the other keys of an earlier version's file, such as its processes, are kept; a new
//   file gets [INFO] VERSION=1.0 and [APPLICATION] NAME/VERSION);
// - "SP KIS V{version}.EXE", KeepInSync's own setup: it records that it ran, one line with the time,
//   the version and the arguments in KeepInSyncSetup.log.
// Both write in the folder of the *.inst.ini files, KEEPINSYNC_COMMONDATA as KeepInSync reads it
// (else the common application data folder's DorraLor).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace KeepInSyncSetup
{
    internal static class Setup
    {
        private static int Main(string[] args)
        {
            string name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            Match match = Regex.Match(name, @"^(.+) V(\d+)\.(\d+)\.(\d+)(R\d+)?\.EXE$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                Console.Error.WriteLine("{0}: not named \"{{Application}} V{{version}}.EXE\"", name);
                return 1;
            }
            string folder = Environment.GetEnvironmentVariable("KEEPINSYNC_COMMONDATA");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorraLor");
            Directory.CreateDirectory(folder);

            string application = match.Groups[1].Value;
            if (string.Compare(application, "SP KIS", true) == 0)
            {
                File.AppendAllText(Path.Combine(folder, "KeepInSyncSetup.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} KeepInSync V{1}.{2}.{3}{4} setup {5}\n",
                    DateTime.Now, match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value, match.Groups[5].Value, string.Join(" ", args)));
                return 0;
            }

            string version = string.Format("{0}.{1}/{2}{3}", match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value, match.Groups[5].Value.ToUpperInvariant());
            string file = FindIni(folder, application) ?? Path.Combine(folder, application + ".inst.ini");
            List<string> lines = File.Exists(file) ? new List<string>(File.ReadAllLines(file)) : new List<string> { "[INFO]", "VERSION=1.0", "[APPLICATION]", "NAME=" + application };
            int section = lines.FindIndex(l => l.Trim().Equals("[APPLICATION]", StringComparison.OrdinalIgnoreCase));
            int end = lines.FindIndex(section + 1, l => l.Trim().StartsWith("["));
            if (end < 0) end = lines.Count;
            int key = lines.FindIndex(section + 1, end - section - 1, l => KeyOf(l) == "VERSION");
            if (key >= 0)
                lines[key] = "VERSION=" + version;
            else
                lines.Insert(end, "VERSION=" + version);
            File.WriteAllLines(file, lines.ToArray());
            return 0;
        }

        private static string KeyOf(string line)
        {
            int equal = line.IndexOf('=');
            return equal < 0 ? null : line.Substring(0, equal).Trim().ToUpperInvariant();
        }

        /// <summary>The *.inst.ini whose [APPLICATION] NAME is the application, or null.</summary>
        private static string FindIni(string folder, string application)
        {
            foreach (string file in Directory.GetFiles(folder, "*.inst.ini"))
            {
                bool inApplication = false;
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().StartsWith("["))
                        inApplication = line.Trim().Equals("[APPLICATION]", StringComparison.OrdinalIgnoreCase);
                    else if (inApplication && KeyOf(line) == "NAME" && string.Compare(line.Substring(line.IndexOf('=') + 1).Trim(), application, true) == 0)
                        return file;
                }
            }
            return null;
        }
    }
}

namespace DorraLor.KeepInSync.Data
{
    using System;
    using System.Collections.Generic;

    using DorraLor.Core.Win32;

    /// <summary>
    /// Processes of an installed application, as listed in its *.inst.ini file.
    /// </summary>
    public class ApplicationProcessCollection : List<ApplicationProcessEntry>
    {
        public ApplicationProcessEntry this[string name]
        {
            get { return Find(p => string.Compare(p.Name, name, true) == 0); }
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        /// <summary>
        /// [APPLICATION] PROCESSES lists the process names, separated by ';' or ','; each one is
        /// described in its own [PROCESS.&lt;name&gt;] section.
        /// </summary>
        public static ApplicationProcessCollection LoadFromIniV1_0(ApplicationInstallationEntry owner, string file)
        {
            ApplicationProcessCollection processes = new ApplicationProcessCollection();
            string names = Kernel32.GetPrivateProfileString("APPLICATION", "PROCESSES", file);
            foreach (string name in names.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                ApplicationProcessEntry entry = ApplicationProcessEntry.LoadFromIniV1_0(owner, file, name.Trim());
                if (entry != null && !processes.Contains(entry.Name))
                    processes.Add(entry);
            }
            return processes;
        }
    }
}

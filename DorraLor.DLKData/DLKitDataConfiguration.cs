using System.Collections.Generic;
using System.IO;
using Npgsql;

namespace DorraLor.DLKData
{
    /// <summary>
    /// Where a store is: one section of DLKit.ini ([DLKit] for the DLKit store, [FPPro] or
    /// [FPAssemblyDriver] for the job manager's store) with Host, Port, Database, Username,
    /// Password, QualityRoot and BackupPath.
    /// </summary>
    public class DLKitDataConfiguration
    {
        private DLKitDataConfiguration(string name, Dictionary<string, string> keys)
        {
            Name = name;
            string v;
            var b = new NpgsqlConnectionStringBuilder();
            b.Host = keys.TryGetValue("Host", out v) ? v : "";
            b.Port = keys.TryGetValue("Port", out v) && v.Length > 0 ? int.Parse(v) : 5432;
            b.Database = keys.TryGetValue("Database", out v) ? v : "";
            b.Username = keys.TryGetValue("Username", out v) ? v : "";
            b.Password = keys.TryGetValue("Password", out v) ? v : "";
            ConnectionString = b.ConnectionString;
            QualityRoot = DLKitIni.ResolvePath(keys.TryGetValue("QualityRoot", out v) ? v : "");
            BackupPath = DLKitIni.ResolvePath(keys.TryGetValue("BackupPath", out v) && v.Length > 0 ? v : "backup");
        }

        /// <summary>The section name: DLKit, FPPro, FPAssemblyDriver or File.</summary>
        public string Name { get; private set; }
        public string ConnectionString { get; private set; }
        /// <summary>Folder of the quality documents.</summary>
        public string QualityRoot { get; private set; }
        /// <summary>Folder where Upgrade saves the store before changing it.</summary>
        public string BackupPath { get; private set; }

        /// <summary>The DLKit store.</summary>
        public static DLKitDataConfiguration ReadIniConfiguration()
        {
            return new DLKitDataConfiguration("DLKit", DLKitIni.ReadSection("DLKit"));
        }

        /// <summary>The job manager's store.</summary>
        public static DLKitDataConfiguration ReadIniConfiguration(JobDataManagerType manager)
        {
            return new DLKitDataConfiguration(manager.ToString(), DLKitIni.ReadSection(manager.ToString()));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

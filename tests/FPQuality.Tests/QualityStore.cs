using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorraLor.Core.Device;
using DorraLor.Core.Globalization;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Forms;
using Npgsql;

namespace DorraLor.FPQuality.Tests
{
    /// <summary>
    /// A temp folder with DLKit.ini (found through DLKIT_INI), a DLKit store and an FP Pro job store
    /// (two PostgreSQL databases created by DLKData's Upgrade and filled by SQL), a DLKDRV.exe test
    /// double in StartPath recording its arguments, and FPQuality's messages loaded as Program.Main
    /// loads them. Tests start behind the licence check, at new MainForm(version).
    /// </summary>
    public sealed class QualityStore : IDisposable
    {
        const string Server = "Host=127.0.0.1;Port=5432;Username=dlkit;Password=dlkit;";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "fpqtest_" + Guid.NewGuid().ToString("N"));
        public readonly string DLKitDb, FPProDb;
        public string DriverFolder { get { return Path.Combine(Folder, "drv"); } }
        public string DriverLog { get { return Path.Combine(DriverFolder, "calls.txt"); } }
        readonly List<Form> _forms = new List<Form>();
        readonly Timer _watchdog = new Timer { Interval = 200 };
        public readonly List<string> Errors = new List<string>();

        public QualityStore(JobImportType importLevel = JobImportType.Quality)
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 10);
            DLKitDb = "fpqtest_dlkit_" + id;
            FPProDb = "fpqtest_fppro_" + id;
            Directory.CreateDirectory(DriverFolder);
            Directory.CreateDirectory(Path.Combine(Folder, "quality"));
            File.WriteAllText(Path.Combine(Folder, "quality", "wps.txt"), "welding procedure");
            File.WriteAllText(Path.Combine(Folder, "DLKit.ini"), string.Join("\n",
                "[Driver]", "Enabled=1", "DataManager=FPPro", "QualityEnabled=1", "ImportLevel=" + importLevel, "StartPath=drv",
                Section("DLKit", DLKitDb), "QualityRoot=quality", Section("FPPro", FPProDb)) + "\n");
            // The driver double: records its working folder and arguments, one call a line.
            string driver = Path.Combine(DriverFolder, "DLKDRV.exe");
            File.WriteAllText(driver, "#!/bin/sh\n{ printf '%s' \"$(pwd)\"; printf ' [%s]' \"$@\"; echo; } >> calls.txt\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + driver + "\"").WaitForExit();
            Environment.SetEnvironmentVariable(DLKitIni.EnvironmentVariable, Path.Combine(Folder, "DLKit.ini"));
            foreach (string db in new[] { DLKitDb, FPProDb }) Sql(null, "CREATE DATABASE " + db);
            DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration()).Upgrade();
            DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration(JobDataManagerType.FPPro)).Upgrade();
            // As Program.Main: the messages beside the program, and full quality management when
            // DLKit.ini's ImportLevel is Quality.
            FENLERENTranslator.Load("FPQUALITY", new FENLERENTranslator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FPQUALITY.msg")));
            typeof(MainForm).Assembly.GetType("DorraLor.FPQuality.Program")
                .GetField("_useFullQualityManagement", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, DLKitIni.Driver.ImportLevel == JobImportType.Quality);
            Seed();
        }

        static string Section(string name, string db)
        {
            return string.Join("\n", "[" + name + "]", "Host=127.0.0.1", "Port=5432", "Database=" + db, "Username=dlkit", "Password=dlkit");
        }

        /// <summary>Runs SQL on a store (null: the server's postgres database); values as @p0, @p1...</summary>
        public void Sql(string db, string sql, params object[] values)
        {
            using (var conn = new NpgsqlConnection(Server + "Database=" + (db ?? "postgres")))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Jobs 101 (production, two items) and 102 (history) in the DLKit store, 201 and 202 in the
        /// FP Pro store; two phases, checks, plan mapping of 101, and executed checks: one of each
        /// status for 101, one compliant item check for 102.
        /// </summary>
        void Seed()
        {
            const string job = "INSERT INTO JOB (CODE, FULLCODE, NAME, DESCRIPTION, CUSTOMER, SITE, STATUS, ENDPRODUCTIONDATE) VALUES (@p0, @p1, @p2, 'desc', 'ACME', 'Plant 1', @p3, @p4)";
            Sql(DLKitDb, job, 101, "J-101", "PIPE-A", 1, new DateTime(2026, 6, 30));
            Sql(DLKitDb, job, 102, "J-102", "PIPE-B", 2, new DateTime(2026, 2, 1));
            Sql(FPProDb, job, 201, "J-201", "NEW-JOB", 1, new DateTime(2026, 9, 1));
            Sql(FPProDb, job, 202, "J-202", "OLD-JOB", 2, new DateTime(2025, 9, 1));
            Sql(DLKitDb, @"INSERT INTO JOBITEM (JOBCODE, ID, ITEMTYPE, NAME, DESCRIPTION) VALUES
                (101, 1, 1, 'P1', 'pipe one'), (101, 2, 2, 'F1', 'elbow'), (102, 1, 1, 'P9', 'pipe nine');
                INSERT INTO QUALITYPHASE (ID, NAME, POSITION, PHASETYPE) VALUES (1, 'Welding', 1, 1), (2, 'Final', 2, 0);
                INSERT INTO QUALITYSAMPLING (ID, DESCRIPTION, FREQUENCY) VALUES (1, '50%', 0.5);
                INSERT INTO QUALITYACCOUNT (ID, NAME, PASSWORD) VALUES (1, 'anna', 'x');
                INSERT INTO QUALITYDOCUMENT (ID, NAME, FILENAME) VALUES (1, 'WPS', 'wps.txt');
                INSERT INTO QUALITYNONCONFORMITY (ID, NAME) VALUES (1, 'Porosity');
                INSERT INTO QUALITYNONCONFORMITYSOLUTION (ID, NAME, NONCONFORMITYID) VALUES (1, 'Reweld', 1);
                INSERT INTO QUALITYCHECK (ID, NAME, DESCRIPTION, POSITION, JOBITEMTYPE, PHASEID, DOCUMENTID, SAMPLINGID) VALUES
                (1, 'Weld visual', 'look at the weld', 1, 1, 1, 1, 1), (2, 'Bend angle', 'measure', 2, 2, 1, NULL, NULL),
                (3, 'Final inspection', 'whole job', 1, 0, 2, NULL, NULL);
                INSERT INTO JOBQUALITYCHECKMAPPED (JOBCODE, ITEMID, CHECKID) VALUES (101, 1, 1), (101, 2, 2), (101, 0, 3);
                INSERT INTO JOBQUALITYHISTORYSET (ID, JOBCODE, PHASEID, VERIFICATIONDATE) VALUES
                (1, 101, 1, '2026-01-10 10:00'), (2, 101, 2, '2026-01-12 09:00'), (3, 102, 1, '2025-12-01 08:00');
                INSERT INTO JOBQUALITYHISTORYCHECK (SETID, CHECKID, ITEMID, STATUS, ACCOUNTID, SAMPLINGID, VERIFICATIONDATE, NONCONFORMITYID, SOLUTIONID, NOTE) VALUES
                (1, 1, 1, 1, 1, 1, '2026-01-10 10:00', NULL, NULL, NULL), (1, 2, 2, 2, 1, NULL, '2026-01-10 10:05', 1, NULL, 'gap'),
                (2, 3, 0, 3, 1, NULL, '2026-01-12 09:00', 1, 1, NULL), (2, 3, 0, 4, 1, NULL, '2026-01-12 09:10', NULL, NULL, NULL),
                (2, 3, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL), (3, 1, 1, 1, 1, 1, '2025-12-01 08:00', NULL, NULL, NULL);");
        }

        /// <summary>The main window, shown, with its TabStrip.</summary>
        public MainForm Open(out TabStrip strip)
        {
            var form = new MainForm(AladdinHardLock.FPProVersion.Unknown);
            _forms.Add(form);
            form.Show();
            Application.DoEvents();
            strip = Ui.All<TabStrip>(form).Single();
            // Any error box the program shows is recorded and closed; the test then fails with it.
            _watchdog.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm" && !f.Text.EndsWith("Question")).ToArray())
                {
                    Errors.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = DialogResult.OK;
                }
            };
            _watchdog.Start();
            return form;
        }

        bool _dropped;

        void Drop()
        {
            if (_dropped) return;
            _dropped = true;
            try
            {
                NpgsqlConnection.ClearAllPools();
                foreach (string db in new[] { DLKitDb, FPProDb }) Sql(null, "DROP DATABASE IF EXISTS " + db + " WITH (FORCE)");
            }
            catch { }
        }

        public string[] DriverCalls()
        {
            return File.Exists(DriverLog) ? File.ReadAllLines(DriverLog) : new string[0];
        }

        public void Dispose()
        {
            _watchdog.Dispose();
            foreach (Form f in _forms) f.Dispose();
            // Job lists stay subscribed to the driver event after their tab closes (as in the
            // program), and reload from their store when a later test runs the driver: the
            // stores are dropped when the test run ends.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Drop();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Drop();
            Environment.SetEnvironmentVariable(DLKitIni.EnvironmentVariable, null);
            try { Directory.Delete(Folder, true); } catch { }
            if (Errors.Count > 0) throw new Exception(string.Join("\n", Errors));
        }
    }
}

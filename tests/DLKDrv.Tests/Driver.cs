using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DorraLor.Core.Device;
using DorraLor.Core.Globalization;
using DorraLor.DLKData;
using DorraLor.DLKDrv.Forms;
using Npgsql;

namespace DorraLor.DLKDrv.Tests
{
    /// <summary>
    /// One driver installation in a temp folder: a DLKit store and an FP Pro job store (the stand-in
    /// script) in their own databases, a DLKit.ini pointing at them (DLKIT_INI), dlkdrv.msg loaded as
    /// Program.Main loads it. Run starts the driver behind its licence check, at ApplicationFormContext.
    /// </summary>
    public sealed class Driver : IDisposable
    {
        const string Server = "Host=127.0.0.1;Port=5432;Username=dlkit;Password=dlkit;";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dlkdrv-" + Guid.NewGuid().ToString("N"));
        public readonly string DLKitDb, FPProDb;
        readonly Dictionary<string, object> _settings = new Dictionary<string, object>
        {
            { "Enabled", 1 }, { "DataManager", "FPPro" }, { "LogLevel", "Off" }, { "ImportLevel", "Assembly" },
            { "AutoJobDeleteEnabled", 0 }, { "QualityEnabled", 0 }, { "AutoMappingQualityEnabled", 0 },
            { "JobMeanLifeTime", 30 }, { "ReplaceJobEnabled", 1 },
        };

        public Driver(bool upgraded = true)
        {
            Directory.CreateDirectory(Folder);
            DLKitDb = CreateDb();
            FPProDb = CreateDb();
            string script = Path.Combine(Root, "stubs", "FPProJobStore", "fppro-jobstore.sql");
            // psql's \ir includes a file relative to the script.
            Exec(FPProDb, Regex.Replace(File.ReadAllText(script), @"^\\ir (.+)$",
                m => File.ReadAllText(Path.Combine(Path.GetDirectoryName(script), m.Groups[1].Value.Trim())), RegexOptions.Multiline));
            WriteIni();
            LoadMessages();
            if (upgraded) DLKit.Upgrade();
        }

        /// <summary>What Program.Main's Translator.Load does: dlkdrv.msg beside the program, as DLKDRV.</summary>
        public static void LoadMessages()
        {
            FENLERENTranslator.Load("DLKDRV", new FENLERENTranslator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dlkdrv.msg"), false));
        }

        static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        public DLKitDataSource DLKit { get { return DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration()); } }
        public DLKitDataSource FPPro { get { return DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration(JobDataManagerType.FPPro)); } }

        public Driver Set(string key, object value)
        {
            _settings[key] = value;
            WriteIni();
            return this;
        }

        void WriteIni()
        {
            string ini = Path.Combine(Folder, "DLKit.ini");
            string text = "[Driver]\n" + string.Join("\n", _settings.Select(kv => kv.Key + "=" + kv.Value)) + "\n";
            foreach (var s in new[] { new[] { "DLKit", DLKitDb }, new[] { "FPPro", FPProDb } })
                text += string.Format("[{0}]\nHost=127.0.0.1\nPort=5432\nDatabase={1}\nUsername=dlkit\nPassword=dlkit\nBackupPath=backup\n", s[0], s[1]);
            File.WriteAllText(ini, text);
            Environment.SetEnvironmentVariable(DLKitIni.EnvironmentVariable, ini);
        }

        static string CreateDb()
        {
            string name = "dlkdrv_" + Guid.NewGuid().ToString("N");
            Exec("postgres", "CREATE DATABASE " + name);
            return name;
        }

        public static void Exec(string db, string sql, params object[] args)
        {
            using (var conn = new NpgsqlConnection(Server + "Database=" + db))
            using (var cmd = new NpgsqlCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The rows of a query, each as one string of its values joined by '|'.</summary>
        public static List<string> Rows(string db, string sql, params object[] args)
        {
            var rows = new List<string>();
            using (var conn = new NpgsqlConnection(Server + "Database=" + db))
            using (var cmd = new NpgsqlCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                conn.Open();
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r.GetValue(i)))));
            }
            return rows;
        }

        /// <summary>
        /// Runs the driver with the switches until it ends (at most 60 s). The log holds each form of
        /// the chain as it closes and each message box as "? caption". Every other form is handed once
        /// to answer; a message box too, and if it stays open it gets its first button.
        /// </summary>
        public static List<string> Run(Action<Form> answer, params string[] args)
        {
            return Run(answer, false, AladdinHardLock.FPProVersion.Unknown, args);
        }

        public static List<string> Run(Action<Form> answer, bool fpproLock, AladdinHardLock.FPProVersion version, params string[] args)
        {
            var log = new List<string>();
            var seen = new HashSet<Form>();
            DateTime limit = DateTime.Now.AddSeconds(60);
            Recorder context = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            ThreadExceptionEventHandler onError = (s, e) => { log.Add("ERROR: " + e.Exception); context.ExitThread(); };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.IsHandleCreated || !seen.Add(f)) continue;
                    bool box = IsMessageBox(f);
                    if (box) log.Add("? " + f.Text);
                    Form form = f;
                    // Answered after the tick, so a dialog the answer opens runs outside it.
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        if (answer != null) answer(form);
                        if (box && form.Visible) Click(form, Find<Button>(form).First().Text);
                    }));
                }
                if (DateTime.Now > limit)
                {
                    timer.Stop();
                    log.Add("TIMEOUT");
                    foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
                    context.ExitThread();
                }
            };
            Application.ThreadException += onError;
            try
            {
                context = new Recorder(log, fpproLock, version, args);
                timer.Start();
                Application.Run(context);
            }
            finally
            {
                timer.Dispose();
                Application.ThreadException -= onError;
            }
            return log;
        }

        /// <summary>Logs each form of the chain as it closes.</summary>
        class Recorder : ApplicationFormContext
        {
            readonly List<string> _log;

            public Recorder(List<string> log, bool fpproLock, AladdinHardLock.FPProVersion version, string[] args)
                : base(JobDataManagerType.FPPro, fpproLock, version, args)
            {
                _log = log;
            }

            protected override void OnMainFormClosed(object sender, EventArgs e)
            {
                _log.Add(sender.GetType().Name);
                base.OnMainFormClosed(sender, e);
            }
        }

        public static bool IsMessageBox(Form f)
        {
            return f.GetType().DeclaringType == typeof(MessageBox);
        }

        /// <summary>Clicks the button with that text (a message box's Yes, No, OK) or name.</summary>
        public static void Click(Form f, string button)
        {
            Control[] found = f.Controls.Find(button, true);
            Button b = found.Length > 0 ? (Button)found[0] : Find<Button>(f).First(x => x.Text.Replace("&", "") == button);
            b.PerformClick();
        }

        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T t in Find<T>(c)) yield return t;
            }
        }

        public void Dispose()
        {
            NpgsqlConnection.ClearAllPools();
            foreach (string db in new[] { DLKitDb, FPProDb })
                Exec("postgres", "DROP DATABASE IF EXISTS " + db);
            try { Directory.Delete(Folder, true); } catch { }
        }
    }
}

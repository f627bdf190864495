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
using Xunit;

namespace DorraLor.FPQuality.Tests
{
    /// <summary>
    /// A DLKit store in a new database (upgraded by the DLKData library), named in a DLKit.ini
    /// written to a temporary folder and found through DLKIT_INI, and MainForm opened on it as
    /// Program.Main opens it once its start-up checks have passed (its messages loaded, full quality
    /// management from ImportLevel=Quality). Every message box is recorded as "caption: text" and
    /// answered: the questions with Answer, the others with OK. All is dropped on Dispose.
    /// </summary>
    public sealed class Desk : IDisposable
    {
        const string Server = "Host=127.0.0.1;Port=5432;Username=dlkit;Password=dlkit;";
        readonly string _folder = Path.Combine(Path.GetTempPath(), "fpqc_" + Guid.NewGuid().ToString("N"));
        readonly string _db = "fpqc_t" + Guid.NewGuid().ToString("N").Substring(0, 10);
        readonly Timer _timer = new Timer { Interval = 50 };
        public readonly List<string> Boxes = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public readonly MainForm Form;
        public readonly TabStrip Tabs;
        /// <summary>A second connection to the store, to read what the program saved.</summary>
        public readonly DLKitDataSource Store;

        public Desk()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "quality"));
            Exec("CREATE DATABASE " + _db);
            File.WriteAllText(Path.Combine(_folder, "DLKit.ini"),
                "[Driver]\nEnabled=1\nDataManager=FPPro\nImportLevel=Quality\nQualityEnabled=1\nStartPath=.\n" +
                "[DLKit]\nHost=127.0.0.1\nPort=5432\nUsername=dlkit\nPassword=dlkit\nDatabase=" + _db + "\nQualityRoot=quality\n");
            Environment.SetEnvironmentVariable(DLKitIni.EnvironmentVariable, Path.Combine(_folder, "DLKit.ini"));
            Store = DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration());
            Store.Upgrade();

            FENLERENTranslator.Load("FPQUALITY", new FENLERENTranslator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FPQUALITY.msg")));
            typeof(MainForm).Assembly.GetType("DorraLor.FPQuality.Program")
                .GetField("_useFullQualityManagement", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, DLKitIni.Driver.ImportLevel == JobImportType.Quality);
            Form = new MainForm(AladdinHardLock.FPProVersion.Unknown);
            Form.Show();
            Tabs = Find<TabStrip>(Form, null);
            _timer.Tick += delegate
                               {
                                   foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                                   {
                                       if (!box.Visible || box.GetType().Name != "MessageBoxForm") continue;
                                       string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                                       Boxes.Add(box.Text + ": " + text);
                                       box.DialogResult = box.Text == Text("QUESTION_MSGBOXCAPTION") ? Answer : DialogResult.OK;
                                   }
                               };
            _timer.Start();
        }

        /// <summary>The message of a key of FPQUALITY.msg.</summary>
        public static string Text(string key)
        {
            return FENLERENTranslator.Translate("FPQUALITY", key);
        }

        /// <summary>A message box as the desk records it.</summary>
        public static string Box(string caption, string text)
        {
            return Text(caption) + ": " + Text(text);
        }

        static void Exec(string sql)
        {
            using (var conn = new NpgsqlConnection(Server + "Database=postgres"))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The control of the selected tab; null when no tab is open.</summary>
        public Control Current
        {
            get { return Tabs.SelectedItem == null ? null : ((TabStripItem)Tabs.SelectedItem).DisplayControl; }
        }

        public int TabCount
        {
            get { return Tabs.Items.Count(); }
        }

        /// <summary>
        /// Opens the task's group in the task pane, as the user does, sees the task whole in it,
        /// clicks the task and returns the control of the tab it selects.
        /// </summary>
        public Control Task(string name)
        {
            Button item = Find<Button>(Form, name);
            PropertyInfo collapsed = item.Parent.GetType().GetProperty("Collapsed");
            collapsed.SetValue(item.Parent, false);
            Application.DoEvents();
            Assert.True(item.Bottom <= item.Parent.ClientSize.Height, name + " is cut off its group");
            item.PerformClick();
            Application.DoEvents();
            Assert.True(Boxes.Count == 0, string.Join("\n", Boxes));
            return Current;
        }

        /// <summary>The first control of type T (and name, when given) under root.</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = (child is T && (name == null || child.Name == name)) ? (T)child : Find<T>(child, name);
                if (found != null) return found;
            }
            return null;
        }

        public static void Set(Control edit, string name, string text)
        {
            Find<Control>(edit, name).Text = text;
        }

        public static void Press(Control edit, string button)
        {
            Find<Button>(edit, button).PerformClick();
            Application.DoEvents();
        }

        public static DataGridView Grid(Control view)
        {
            return Find<DataGridView>(view, null);
        }

        public static ToolStripItem Tool(Control view, string item)
        {
            return Find<BindingNavigator>(view, null).Items[item];
        }

        /// <summary>The records (or display rows) the list shows.</summary>
        public static List<object> Rows(Control view)
        {
            return Grid(view).Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).ToList();
        }

        /// <summary>Selects the row of the record the predicate picks, as a click on it does.</summary>
        public static void Select(Control view, Func<object, bool> pick)
        {
            DataGridView grid = Grid(view);
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => pick(r.DataBoundItem));
            grid.ClearSelection();
            grid.CurrentCell = row.Cells[0];
            row.Selected = true;
        }

        /// <summary>Clicks a navigator button of a list; returns the tab that is then selected.</summary>
        public Control Click(Control view, string item)
        {
            ToolStripItem tool = Tool(view, item);
            Assert.True(tool.Enabled, item + " is disabled");
            tool.PerformClick();
            Application.DoEvents();
            return Current;
        }

        /// <summary>The closed (disposed) controls that the program's shared events still hold.</summary>
        public static IEnumerable<Control> ClosedSubscribers()
        {
            Type proxy = typeof(MainForm).Assembly.GetType("DorraLor.FPQuality.Events.EventsProxy");
            object manager = proxy.GetProperty("Manager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
            return proxy.GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Select(f => f.GetValue(manager) as Delegate).Where(d => d != null)
                .SelectMany(d => d.GetInvocationList()).Select(d => d.Target as Control)
                .Where(c => c != null && c.IsDisposed);
        }

        public void Dispose()
        {
            _timer.Dispose();
            Form.Dispose();
            Store.Close();
            Environment.SetEnvironmentVariable(DLKitIni.EnvironmentVariable, null);
            NpgsqlConnection.ClearAllPools();
            Exec("DROP DATABASE IF EXISTS " + _db + " WITH (FORCE)");
            Directory.Delete(_folder, true);
        }
    }
}

/*
 * Drives the tray program end to end through xUnit. A class fixture starts it once, with its
 * cache, trace and data folders under a fresh temporary root, and each test puts the shipped
 * configuration back before it runs. Tests click menu items and dialog buttons while Drive's timer
 * answers the modal dialogs those clicks open, one step at a time, as the click blocks. Results
 * are then checked through the configuration manager, the files written, the event manager's
 * events and a child process. All tests share one tray form and the files under the root, so each
 * one relies on Reset having run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Globalization;
using DorraLor.KeepInSync;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Daemons;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Enumerations;
using DorraLor.KeepInSync.Events;
using DorraLor.KeepInSync.Forms;
using Xunit;
using ConfigurationManager = DorraLor.KeepInSync.Configuration.ConfigurationManager;

namespace KeepInSync.Tests
{
    /// <summary>
    /// KeepInSync started as Main starts it, with its folders in a temporary folder (through the
    /// KEEPINSYNC_* variables), its messages, the shipped configuration and the tray form.
    /// </summary>
    public sealed class TrayFixture : IDisposable
    {
        /// <summary>
        /// Made unique with a dash-free GUID, so separate runs do not share folders. Everything the
        /// program writes goes below it, and Dispose deletes it.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "kis-" + Guid.NewGuid().ToString("N"));
        public readonly KeepInSyncForm Tray;

        public static string Dir
        {
            // Folder of the test assembly. The message file, the setup configuration and
            // KeepInSync.exe are read from here.
            get { return Path.GetDirectoryName(typeof(TrayFixture).Assembly.Location); }
        }

        public TrayFixture()
        {
            // Each variable points to a lower-case subfolder, for example KEEPINSYNC_TRACE to
            // Root/trace. They must be set before CreateFolders so that the folders are made under
            // the root.
            foreach (string name in new[] { "CACHE", "TRACE", "COMMONDATA", "USERDATA" })
                Environment.SetEnvironmentVariable("KEEPINSYNC_" + name, Path.Combine(Root, name.ToLower()));
            // Moves the autostart folder under the root. The child processes started by
            // StartAtLoginIsTurnedOnAndOff inherit this environment, so their desktop entry also
            // lands in Root/xdg/autostart.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "xdg"));
            // Translator.Load reads the file beside the entry program (here the test runner).
            FENLERENTranslator.Load("KEEPINSYNC", new FENLERENTranslator(Path.Combine(Dir, "KeepInSync.msg"), false));
            // Order matters: the folders must exist before Reset copies the configuration into
            // them, and the configuration must be loaded before the form is created.
            Program.CreateFolders();
            Reset();
            Tray = Program.CreateForm(new string[0]);
            // The form is shown and the pending messages are pumped.
            // StartsToTheTrayWithTheFullMenu still expects the form to be invisible afterwards,
            // with only the tray icon showing.
            Tray.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Puts back the shipped configuration and loads it.
        /// </summary>
        public static void Reset()
        {
            // Overwrites whatever an earlier test left, including a re-signed, edited or deleted
            // file.
            File.Copy(Path.Combine(Dir, "setup", "KeepInSync.exe.config"), ConfigurationManager.ConfigFileFullPath, true);
            // The custom applications file from earlier tests is removed so the shipped list
            // applies. File.Delete does nothing when the file is absent.
            File.Delete(ApplicationConfigurationElement.CustomApplicationsFile);
            ConfigurationManager.Load();
            // The tracer is reloaded because a test may have saved a different trace level.
            Program.LoadTracer();
        }

        public void Dispose()
        {
            Tray.Close();
            Tray.Dispose();
            // The tracer is cleared before the root is deleted. Any failure to delete the root is
            // ignored.
            FENLERENTracer.Clear();
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    /// <summary>
    /// xUnit creates one TrayFixture for all tests in this class and runs those tests one after
    /// another, which the shared form and files depend on.
    /// </summary>
    public class KeepInSyncTests : IClassFixture<TrayFixture>
    {
        private readonly KeepInSyncForm _tray;

        public KeepInSyncTests(TrayFixture fixture)
        {
            _tray = fixture.Tray;
            // Runs before every test, so each test starts from the shipped configuration whatever
            // the previous one saved or broke.
            TrayFixture.Reset();
        }

        #region Helpers

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field of the tray form by reflection. A wrong name makes
            // GetField return null, and the call then fails with a NullReferenceException.
            return (T)typeof(KeepInSyncForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls. Single throws when the name matches no control or more
            // than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static string[] MenuTexts(ContextMenuStrip menu)
        {
            // Separators have empty text, which is why the expected menu lists "" entries.
            return menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Clicks later, from the message loop, so that a dialog the click opens does not block
        /// the timer that answers it.
        /// </summary>
        private static bool Click(Form form, string button)
        {
            // Posts the click instead of making it, and returns true so that a step can end with
            // && Click(...).
            form.BeginInvoke(new MethodInvoker(() => Find<Button>(form, button).PerformClick()));
            return true;
        }

        /// <summary>
        /// Runs the action, which opens modal dialogs, while a timer hands each newly topmost
        /// dialog to the next step; a step returns false to wait. After 30 s every dialog is
        /// closed and the test fails.
        /// </summary>
        private static void Drive(Action action, params Func<Form, bool>[] steps)
        {
            // Index of the next step to run. It only moves forward when a step returns true.
            int step = 0;
            DateTime deadline = DateTime.Now.AddSeconds(30);
            // A Windows Forms timer ticks on the UI thread. It keeps ticking inside the message
            // loop of a modal dialog, which is what lets it answer dialogs while the action is
            // blocked.
            using (Timer timer = new Timer { Interval = 150 })
            {
                timer.Tick += delegate
                {
                    // The last visible modal form in Application.OpenForms. A step may be offered
                    // the same dialog it already answered if that dialog has not closed yet, so
                    // steps check the form's name and return false until the expected one is on
                    // top.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (DateTime.Now > deadline)
                    {
                        timer.Stop();
                        // Closing every modal form unwinds the blocked action. The assertion below
                        // then fails; for example, with five steps where the fourth never matches,
                        // step stays 3 and 5 is compared with 3.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                            f.Close();
                    }
                    else if (top != null && step < steps.Length && steps[step](top))
                        step++;
                };
                timer.Start();
                // Blocks until the dialog it opens is closed. The timer keeps working during that
                // time because ShowDialog pumps messages.
                action();
            }
            Assert.Equal(steps.Length, step);
        }

        private static bool Is(Form form, string name)
        {
            return form.Name == name;
        }

        private static bool IsMessageBox(Form form)
        {
            // Matched by type name rather than by Name, so any message box matches whatever its
            // text.
            return form.GetType().Name == "MessageBoxForm";
        }

        private static string ConfigText
        {
            // The file is read again on every access, so each use sees what is currently saved.
            get { return File.ReadAllText(ConfigurationManager.ConfigFileFullPath); }
        }

        #endregion

        [Fact]
        public void StartsToTheTrayWithTheFullMenu()
        {
            NotifyIcon notifier = Field<NotifyIcon>(_tray, "_notifier");

            Assert.True(notifier.Visible);
            Assert.False(_tray.Visible);
            // The daemon already exists once Program.CreateForm has returned.
            Assert.NotNull(KeepInSyncDaemon.Daemon);
            Assert.Equal(new[] { "Synchronize now...", "", "Configuration...", "Last result...", "Last error...", "Language...", "", "About...", "Restart", "Exit" },
                MenuTexts(notifier.ContextMenuStrip));
            Assert.Equal("KeepInSync", notifier.Text);
            // lngsetup.exe is not installed beside the program.
            Assert.False(notifier.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Language...").Enabled);
        }

        [Fact]
        public void BasicConfigurationIsSavedAndProtectedByItsPassword()
        {
            // The same menu item is clicked twice. The second time it has to pass the password
            // logon first.
            ToolStripMenuItem configuration = Field<ToolStripMenuItem>(_tray, "_configurationNotifierFullMenuItem");

            // The first step only proceeds while the shipped defaults show: update enabled and
            // automatic update selected. Otherwise it waits until the deadline.
            Drive(configuration.PerformClick,
                f => Is(f, "BasicConfigurationForm") && Find<CheckBox>(f, "_chbEnableUpdate").Checked && Find<RadioButton>(f, "_rdbAutomaticUpdate").Checked && Click(f, "_btnProtect"),
                f =>
                {
                    if (!Is(f, "ConfigurationPasswordForm")) return false;
                    // The password and its confirmation differ on purpose so that the dialog
                    // refuses them.
                    Find<TextBox>(f, "_tbxPassword").Text = "secret";
                    Find<TextBox>(f, "_tbxConfirmation").Text = "other";
                    return Click(f, "_btnOk");
                },
                // A confirmation that differs is refused and the dialog stays.
                f => IsMessageBox(f) && Close(f),
                f =>
                {
                    if (!Is(f, "ConfigurationPasswordForm")) return false;
                    // Only the confirmation is set again; the password box still holds "secret"
                    // because the dialog stayed open.
                    Find<TextBox>(f, "_tbxConfirmation").Text = "secret";
                    return Click(f, "_btnOk");
                },
                f =>
                {
                    if (!Is(f, "BasicConfigurationForm")) return false;
                    // Turns update off, chooses manual update and turns off the balloon; the
                    // assertions below read these back from the saved file.
                    Find<CheckBox>(f, "_chbEnableUpdate").Checked = false;
                    Find<RadioButton>(f, "_rdbManualUpdate").Checked = true;
                    Find<CheckBox>(f, "_chbEnableBalloon").Checked = false;
                    return Click(f, "_btnOk");
                });

            // These two checks read the in-memory state. Load then rereads the file, which shows
            // the changes were actually written.
            Assert.False(ConfigurationManager.AutomaticUpdateEnabled);
            Assert.True(ConfigurationManager.IsProtected);
            ConfigurationManager.Load();
            KeepInSyncConfigurationSection saved = ConfigurationManager.Clone();
            Assert.Equal(UpdateType.Manual, saved.Update.Type);
            Assert.Equal(UpdateDownloadType.Manual, saved.Update.Download.Type);
            Assert.False(saved.Notifier.EnableBalloon);
            // A wrong password is refused, and the password itself is not written to the file as
            // plain text.
            Assert.False(saved.CheckPassword("other"));
            Assert.DoesNotContain("secret", ConfigText);

            // Protected now: the logon form comes first and refuses a wrong password.
            Drive(configuration.PerformClick,
                f =>
                {
                    if (!Is(f, "ConfigurationLogonForm")) return false;
                    // A wrong password on the logon form must bring up a message box before the
                    // form is answered again.
                    Find<TextBox>(f, "_tbxPassword").Text = "wrong";
                    return Click(f, "_btnOk");
                },
                f => IsMessageBox(f) && Close(f),
                f =>
                {
                    if (!Is(f, "ConfigurationLogonForm")) return false;
                    Find<TextBox>(f, "_tbxPassword").Text = "secret";
                    return Click(f, "_btnOk");
                },
                f => Is(f, "BasicConfigurationForm") && !Find<CheckBox>(f, "_chbEnableUpdate").Checked
                    && Find<RadioButton>(f, "_rdbManualUpdate").Checked && Click(f, "_btnCancel"));

            // Automatic mode fixes automatic download and silent installation.
            saved.Update.Type = UpdateType.Automatic;
            // The clone still holds the earlier installation values. These checks show that saving
            // with Automatic sets automatic installation and silent mode itself.
            ConfigurationManager.Save(saved);
            Assert.Equal(UpdateInstallationType.Automatic, ConfigurationManager.Clone().Update.Installation.Type);
            Assert.True(ConfigurationManager.Clone().Update.Installation.Silently);
        }

        private static bool Close(Form form)
        {
            // Posted like Click, so closing a message box does not happen inside the timer's tick.
            // It returns true so it can end a step.
            form.BeginInvoke(new MethodInvoker(form.Close));
            return true;
        }

        [Fact]
        public void BasicConfigurationStaysOpenWhenItsSaveFails()
        {
            // The path is taken before the file is replaced by a folder.
            string config = ConfigurationManager.ConfigFileFullPath;
            try
            {
                Drive(Field<ToolStripMenuItem>(_tray, "_configurationNotifierFullMenuItem").PerformClick,
                    f =>
                    {
                        if (!Is(f, "BasicConfigurationForm")) return false;
                        // A folder in the configuration file's place: the save fails.
                        File.Delete(config);
                        // A folder with the configuration file's name makes the write fail.
                        Directory.CreateDirectory(config);
                        Find<CheckBox>(f, "_chbEnableBalloon").Checked = false;
                        return Click(f, "_btnOk");
                    },
                    f => IsMessageBox(f) && Close(f),
                    f => Is(f, "BasicConfigurationForm") && f.DialogResult == DialogResult.None && Click(f, "_btnCancel"));
            }
            finally
            {
                // Removes the empty folder so that the next Reset can copy the file into place
                // again.
                Directory.Delete(config);
            }
        }

        [Fact]
        public void AListenerFailingOnTheConfigurationChangeDoesNotEndTheProgram()
        {
            bool raised = false;
            // The handler records that it ran, then throws.
            KeepInSyncEventHandler failing = (sender, e) => { raised = true; throw new InvalidOperationException("listener failed"); };
            EventManager.Manager.ConfigurationChanged += failing;
            try
            {
                // Save tells the listeners on a pool thread, out of reach of the caller's catch.
                ConfigurationManager.Save(ConfigurationManager.Clone());
                // Pumps messages for up to 10 s until the handler has run. The sleep then leaves
                // time for its exception to surface; an exception escaping a pool thread would end
                // the process, so reaching the assertion shows it was caught.
                for (DateTime deadline = DateTime.Now.AddSeconds(10); !raised && DateTime.Now < deadline; )
                    Application.DoEvents();
                System.Threading.Thread.Sleep(500);
            }
            finally
            {
                // Unsubscribed so that later saves in other tests do not call the failing handler.
                EventManager.Manager.ConfigurationChanged -= failing;
            }
            Assert.True(raised);
        }

        [Fact]
        public void AdvancedConfigurationWithProxyIsSavedReloadedAndCheckedBySignature()
        {
            // An existing folder for the folder repository setting.
            string repository = Directory.CreateDirectory(Path.Combine(TrayFixture.Root, "repo")).FullName;

            Drive(Field<ToolStripMenuItem>(_tray, "_configurationNotifierFullMenuItem").PerformClick,
                f =>
                {
                    if (!Is(f, "BasicConfigurationForm")) return false;
                    // Advanced update is selected before its button is clicked, which opens the
                    // full ConfigurationForm.
                    Find<RadioButton>(f, "_rdbAdvancedUpdate").Checked = true;
                    return Click(f, "_btnAdvancedUpdate");
                },
                f =>
                {
                    if (!Is(f, "ConfigurationForm")) return false;
                    Find<RadioButton>(f, "_rdbWebRepository").Checked = true;
                    return Click(f, "_btnWebRepositoryProxy");
                },
                f =>
                {
                    if (!Is(f, "ConfigurationProxyForm")) return false;
                    Find<CheckBox>(f, "_chbUseDefault").Checked = false;
                    Find<TextBox>(f, "_txbHost").Text = "http://127.0.0.1";
                    Find<TextBox>(f, "_txbPort").Text = "3128";
                    Find<CheckBox>(f, "_chbUseAccount").Checked = true;
                    Find<TextBox>(f, "_txbUsername").Text = "proxyuser";
                    // A non-ASCII password checks that the protected value survives the round trip
                    // unchanged.
                    Find<TextBox>(f, "_txbPassword").Text = "proxypäss";
                    return Click(f, "_btnOk");
                },
                f =>
                {
                    if (!Is(f, "ConfigurationForm")) return false;
                    // Switches to the folder repository after the proxy was set. The proxy is
                    // still saved, as shown by the check on Repository.Web.Proxy below.
                    Find<RadioButton>(f, "_rdbFolderRepository").Checked = true;
                    Find<TextBox>(f, "_txbFolderRepository").Text = repository;
                    Find<RadioButton>(f, "_rdbDailySearch").Checked = true;
                    Find<CheckBox>(f, "_chbInstallUpdate").Checked = true;
                    Find<RadioButton>(f, "_rdbInstallUpdateAutomatically").Checked = true;
                    Find<CheckBox>(f, "_chbInstallUpdateReboot").Checked = true;
                    ComboBox level = Find<ComboBox>(f, "_cmbTraceLevel");
                    // Picks the last trace level in the list, which is saved as Verbose.
                    level.SelectedIndex = level.Items.Count - 1;
                    return Click(f, "_btnOk");
                },
                f => Is(f, "BasicConfigurationForm") && Click(f, "_btnOk"));

            ConfigurationManager.Load();
            KeepInSyncConfigurationSection saved = ConfigurationManager.Clone();
            Assert.Equal(UpdateType.Custom, saved.Update.Type);
            Assert.Equal(UpdateRepositoryType.Folder, saved.Repository.Type);
            Assert.Equal(repository, saved.Repository.Folder.Path);
            Assert.Equal(UpdateSearchType.Daily, saved.Search.Type);
            Assert.Equal(UpdateInstallationType.Automatic, saved.Update.Installation.Type);
            Assert.True(saved.Update.Installation.RebootSystem);
            Assert.Equal(SourceLevels.Verbose, saved.Trace.Level);

            // The proxy goes to the user's proxy.settings, its password protected.
            string proxyFile = Path.Combine(Program.UserProductDataFolder, "proxy.settings");
            // The clear password must not appear in the file; ClearPassword below must still
            // return it.
            Assert.DoesNotContain("proxypäss", File.ReadAllText(proxyFile));
            ProxyWebRepositoryUserSettings proxy;
            using (FileStream stream = File.OpenRead(proxyFile))
                proxy = (ProxyWebRepositoryUserSettings)new XmlSerializer(typeof(ProxyWebRepositoryUserSettings)).Deserialize(stream);
            Assert.False(proxy.UseDefault);
            Assert.Equal("http://127.0.0.1:3128", proxy.Proxy);
            Assert.Equal("proxyuser", proxy.Username);
            Assert.Equal("proxypäss", proxy.ClearPassword);
            Assert.Equal("http://127.0.0.1:3128", saved.Repository.Web.Proxy.Proxy);

            // A change made outside KeepInSync breaks the signature, and the file is refused.
            File.WriteAllText(ConfigurationManager.ConfigFileFullPath, Regex.Replace(ConfigText, "rebootsystem=\"true\"", "rebootsystem=\"false\"", RegexOptions.IgnoreCase));
            FENLERENException error = Assert.Throws<FENLERENException>(() => ConfigurationManager.Load());
            Assert.Contains("signature does not match", error.Message);
            // A missing file is refused with its own message.
            File.Delete(ConfigurationManager.ConfigFileFullPath);
            Assert.Contains("does not exist", Assert.Throws<FENLERENException>(() => ConfigurationManager.Load()).Message);
        }

        /// <summary>
        /// Writes the configuration text with the version given, signed as KeepInSync signs it.
        /// </summary>
        private static void WriteSigned(string text, string version)
        {
            XmlDocument document = new XmlDocument();
            // The version is replaced before signing. Signing first and editing afterwards would
            // break the signature, as the test above shows.
            document.LoadXml(Regex.Replace(text, "key=\"Version\" value=\"[^\"]*\"", "key=\"Version\" value=\"" + version + "\""));
            // Calls the private static SaveConfigurationSignature(XmlDocument) overload, chosen by
            // its parameter types, so that the edited document carries a valid signature.
            typeof(ConfigurationManager).GetMethod("SaveConfigurationSignature", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(XmlDocument) }, null)
                .Invoke(null, new object[] { document });
            document.Save(ConfigurationManager.ConfigFileFullPath);
        }

        [Fact]
        public void OlderConfigurationIsUpgradedFromTheTemplateAndNewerRefused()
        {
            // Values that the upgrade must keep: a due time of 42, a trace folder written out in
            // full and a repository path.
            string old = ConfigText.Replace("duetime=\"300\"", "duetime=\"42\"")
                .Replace("customlocation=\"\"", "customlocation=\"" + Program.ApplicationTraceFolder + "\"")
                .Replace("<Folder path=\"\" />", "<Folder path=\"/srv/repository\" />");
            // With the Notifier element removed, its values must come from the template;
            // BalloonPeriodTime is checked as 120 below.
            old = Regex.Replace(old, "<Notifier [^>]*/>", "");

            WriteSigned(old, "1.0.0.5");
            ConfigurationManager.Load();

            Assert.Contains("value=\"1.0.0.13\"", ConfigText);
            KeepInSyncConfigurationSection upgraded = ConfigurationManager.Clone();
            Assert.Equal(42, upgraded.Search.DueTime);
            Assert.Equal("/srv/repository", upgraded.Repository.Folder.Path);
            // Before 1.0.0.13 the default trace folder was written out; now it is left empty.
            Assert.True(upgraded.Trace.UseDefaultLocation);
            Assert.Equal(120, upgraded.Notifier.BalloonPeriodTime);

            // The same text signed with a newer version than the program's is refused.
            WriteSigned(old, "1.0.0.99");
            Assert.Contains("does not fit the program version", Assert.Throws<FENLERENException>(() => ConfigurationManager.Load()).Message);
        }

        [Fact]
        public void StartAtLoginIsTurnedOnAndOff()
        {
            Func<string, int> run = argument =>
            {
                // Runs KeepInSync.exe under mono as a child process with one switch. The child
                // inherits XDG_CONFIG_HOME, so it writes under the root.
                ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1}", Path.Combine(TrayFixture.Dir, "KeepInSync.exe"), argument));
                start.UseShellExecute = false;
                using (Process process = Process.Start(start))
                {
                    // Waits up to 60 s; the exit code must be 0 for both switches.
                    Assert.True(process.WaitForExit(60000));
                    return process.ExitCode;
                }
            };
            string entry = Path.Combine(TrayFixture.Root, "xdg", "autostart", "KeepInSync.desktop");

            // Nothing is registered at first, because the autostart folder under the root is new.
            Assert.False(Program.RunAtWindowsStartup);
            Assert.Equal(0, run("-run"));
            Assert.True(Program.RunAtWindowsStartup);
            // The desktop entry holds the full path of the program.
            Assert.Contains(Path.Combine(TrayFixture.Dir, "KeepInSync.exe"), File.ReadAllText(entry));
            Assert.Equal(0, run("-norun"));
            Assert.False(Program.RunAtWindowsStartup);
            // "-norun" removes the entry instead of only changing it.
            Assert.False(File.Exists(entry));
        }

        [Fact]
        public void TraceViewerListsAndShowsTheTraceFiles()
        {
            KeepInSyncConfigurationSection configuration = ConfigurationManager.Clone();
            // A new trace level is needed so that the save reloads the tracer.
            configuration.Trace.Level = SourceLevels.Information;
            // Saving a new trace level reloads the tracer, which writes to the default folder.
            ConfigurationManager.Save(configuration);
            // Writes one line that the viewer must show.
            FENLERENTracer.TraceEvent(TraceEventType.Information, "Tracer loaded by the test");
            // An empty .log file and a .txt file are added; the expected list below contains
            // neither of them.
            File.WriteAllText(Path.Combine(Program.ApplicationTraceFolder, "empty.log"), "");
            File.WriteAllText(Path.Combine(Program.ApplicationTraceFolder, "notes.txt"), "not a trace");
            string[] listed = null;
            string shown = null;

            // The form is made from a clone and shown directly, not through the tray menu.
            using (ConfigurationForm form = new ConfigurationForm(ConfigurationManager.Clone()))
            {
                Drive(() => form.ShowDialog(),
                    f => Is(f, "ConfigurationForm") && Find<CheckBox>(f, "_chbTraceDefaultLocation").Checked && Click(f, "_btnOpenTraceCustomLocation"),
                    f =>
                    {
                        if (!Is(f, "TraceViewerForm")) return false;
                        ComboBox traces = Find<ComboBox>(f, "_cmbTrace");
                        // The list is filled when it drops down, so the protected OnDropDown is
                        // called by reflection.
                        typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(traces, new object[] { EventArgs.Empty });
                        listed = traces.Items.Cast<string>().ToArray();
                        // Index 1 is the first trace after the "(none)" entry.
                        traces.SelectedIndex = 1;
                        shown = Find<RichTextBox>(f, "_rtbTrace").Text;
                        return Click(f, "_btnClose");
                    },
                    f => Is(f, "ConfigurationForm") && Click(f, "_btnCancel"));
            }

            // The trace name is built from today's date as yyyy-MM-dd.
            Assert.Equal(new[] { "(none)", "KeepInSync-" + DateTime.Now.ToString("yyyy-MM-dd") }, listed);
            Assert.Contains("Tracer loaded by the test", shown);
        }

        [Fact]
        public void AboutShowsTheProductAndVersion()
        {
            Drive(Field<ToolStripMenuItem>(_tray, "_aboutNotifierFullMenuItem").PerformClick,
                f => Is(f, "AboutBoxForm") && f.Text == "About KeepInSync"
                    && Find<Label>(f, "_lblProduct").Text == "KeepInSync " + ApplicationVersion.Create(Program.AssemblyVersion)
                    && Click(f, "_btnOk"));
            Assert.Equal("1.0/0R13", ApplicationVersion.Create(Program.AssemblyVersion).ToString());
        }

        [Fact]
        public void ApplicationListSynchronizesTheTickedInstalledApplications()
        {
            // An empty folder used as the repository.
            string repository = Directory.CreateDirectory(Path.Combine(TrayFixture.Root, "emptyrepo")).FullName;
            KeepInSyncConfigurationSection configuration = ConfigurationManager.Clone();
            configuration.Repository.Type = UpdateRepositoryType.Folder;
            configuration.Repository.Folder.Path = repository;
            ConfigurationManager.Save(configuration);
            // Two application files in the shared data folder. The first one declares two
            // processes, and the second process names another application.
            File.WriteAllText(Path.Combine(Program.CommonCompanyApplicationDataFolder, "quality.inst.ini"),
                "[INFO]\nVERSION=1.0\n[APPLICATION]\nNAME=FPQuality\nVERSION=2.1/4\nPROCESSES=FPQUALITY;DLKDRV\n" +
                "[PROCESS.FPQUALITY]\nSTARTPATH=/opt/dorralor\nEXECUTABLE=FPQuality.exe\n[PROCESS.DLKDRV]\nAPPLICATION=DLKDrv\n");
            File.WriteAllText(Path.Combine(Program.CommonCompanyApplicationDataFolder, "driver.inst.ini"),
                "[INFO]\nVERSION=1.0\n[APPLICATION]\nNAME=DLKDrv\nVERSION=1.0.3.0\n");
            // A file of another format is passed over; the others still load.
            File.WriteAllText(Path.Combine(Program.CommonCompanyApplicationDataFolder, "old.inst.ini"), "[APPLICATION]\nNAME=Old\nVERSION=1.0/0\n");

            // Looked up in lower case, yet the entry named in mixed case in the file is found.
            ApplicationInstallationEntry quality = ApplicationInstallationCollection.LoadFromIniFolder()["fpquality"];
            Assert.Equal("2.1/4", quality.Version.ToString());
            Assert.True(quality.Processes.Contains("fpquality"));
            // A process without an APPLICATION line takes the name of its own application; the
            // other process keeps the application named in its section.
            Assert.Equal("FPQuality", quality.Processes["FPQUALITY"].Application);
            Assert.Equal("DLKDrv", quality.Processes["DLKDRV"].Application);

            List<string> synchronized = null;
            // Records which applications the completed upgrade synchronized.
            KeepInSyncEventHandler completed = (sender, e) => synchronized = e.Configuration.Application.SynchronizableApplications.ToList();
            EventManager.Manager.CompleteUpgrade += completed;
            try
            {
                string[] listed = null;
                Drive(Field<ToolStripMenuItem>(_tray, "_synchronizationNotifierFullMenuItem").PerformClick,
                    f =>
                    {
                        if (!Is(f, "ApplicationListForm")) return false;
                        CheckedListBox list = Find<CheckedListBox>(f, "_clbApplications");
                        listed = list.Items.Cast<string>().ToArray();
                        // The two applications of the valid files are ticked; the file of the
                        // other format adds no entry.
                        Assert.Equal(2, list.CheckedItems.Count);
                        // One application is unticked, and it must then be missing from the
                        // synchronized list.
                        list.SetItemChecked(list.Items.IndexOf("DLKDrv"), false);
                        return Click(f, "_btnOk");
                    });
                Assert.Equal(new[] { "DLKDrv", "FPQuality" }, listed);

                DateTime deadline = DateTime.Now.AddSeconds(30);
                // Pumps messages for up to 30 s until the upgrade has completed.
                while (synchronized == null && DateTime.Now < deadline)
                    Application.DoEvents();
            }
            finally
            {
                EventManager.Manager.CompleteUpgrade -= completed;
            }
            // Only the application that stayed ticked is synchronized.
            Assert.Equal(new[] { "FPQuality" }, synchronized);
        }

        [Fact]
        public void ApplicationVersionsReadCompareAndNameSetups()
        {
            ApplicationVersion version = ApplicationVersion.CreateFromApplicationVersion("1.2/3R4");
            Assert.Equal("1.2/3R4", version.ToString());
            Assert.Equal(version, ApplicationVersion.CreateFromApplicationVersion("1.2.3.4"));
            Assert.Equal(version, ApplicationVersion.CreateFromKeepInSyncFilename("SP KIS V" + version.ToFilename() + ".EXE"));
            // Without an R part, the string reads back without one.
            Assert.Equal("1.2/3", ApplicationVersion.CreateFromApplicationVersion("1.2/3").ToString());
            // Parts are compared as numbers: 3 is below 10, whereas as text "3" would sort after
            // "10".
            Assert.True(ApplicationVersion.Compare(version, ApplicationVersion.CreateFromApplicationVersion("1.2/10")) < 0);
            // Null sorts before any version.
            Assert.True(ApplicationVersion.Compare(null, version) < 0);
            // Text that cannot be read gives null rather than an exception, and so does a filename
            // without a version.
            Assert.Null(ApplicationVersion.CreateFromApplicationVersion("next"));
            Assert.Null(ApplicationVersion.CreateFromKeepInSyncFilename("setup.exe"));
        }

        [Fact]
        public void CustomApplicationsDifferingOnlyInCaseAreOneApplication()
        {
            // Equality and hashing ignore case, so the set keeps only one of the two entries.
            Assert.Single(new HashSet<ApplicationCustomizedEntry> { new ApplicationCustomizedEntry("FPQuality"), new ApplicationCustomizedEntry("fpquality") });
        }
    }
}

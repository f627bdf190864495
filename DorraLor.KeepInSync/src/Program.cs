/*
 * Starts KeepInSync: loads translations, handles the start-at-login switches, creates the data
 * folders, loads configuration and tracing, then runs the tray form or the one-shot form until it
 * closes. Folder locations can be redirected through environment variables. Start at login uses
 * the machine-wide Run registry key on Windows and an autostart desktop entry on other platforms.
 * Translator.Load must succeed first, because later error boxes use translated captions, and
 * LoadTracer reads ConfigurationManager, so it must follow ConfigurationManager.Load.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Forms;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Forms;
using DorraLor.KeepInSync.Globalization;

namespace DorraLor.KeepInSync
{
    /// <summary>
    /// Entry point. "-run" and "-norun" only add or remove the start-at-login entry; "-once"
    /// synchronizes the applications named after it and exits; with no argument KeepInSync runs
    /// in the notification area.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Opened under HKEY_LOCAL_MACHINE, so the entry applies to every user of the machine and
        /// changing it needs write access to that key.
        /// </summary>
        private const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        private const string RunValue = "KeepInSync";

        #region Folders

        /// <summary>
        /// The folder named by the environment variable, or else path under the special folder.
        /// </summary>
        private static string GetFolder(string variable, Environment.SpecialFolder root, string path)
        {
            // An empty variable counts as unset, e.g. KEEPINSYNC_CACHE set to nothing falls back
            // to LocalApplicationData\DorraLor\KeepInSync\Cache.
            string folder = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(root), path);
            return folder;
        }

        /// <summary>
        /// Downloaded setups (KEEPINSYNC_CACHE).
        /// </summary>
        public static string ApplicationCacheFolder
        {
            get { return GetFolder("KEEPINSYNC_CACHE", Environment.SpecialFolder.LocalApplicationData, Path.Combine("DorraLor", Path.Combine("KeepInSync", "Cache"))); }
        }

        /// <summary>
        /// Default folder of the trace files (KEEPINSYNC_TRACE).
        /// </summary>
        public static string ApplicationTraceFolder
        {
            get { return GetFolder("KEEPINSYNC_TRACE", Environment.SpecialFolder.LocalApplicationData, Path.Combine("DorraLor", "Trace")); }
        }

        /// <summary>
        /// The *.inst.ini files written by the installed applications (KEEPINSYNC_COMMONDATA).
        /// </summary>
        public static string CommonCompanyApplicationDataFolder
        {
            get { return GetFolder("KEEPINSYNC_COMMONDATA", Environment.SpecialFolder.CommonApplicationData, "DorraLor"); }
        }

        /// <summary>
        /// The configuration file and customapps.xml.
        /// </summary>
        public static string CommonProductDataFolder
        {
            // It has no variable of its own and always follows KEEPINSYNC_COMMONDATA, adding the
            // KeepInSync folder.
            get { return Path.Combine(CommonCompanyApplicationDataFolder, "KeepInSync"); }
        }

        /// <summary>
        /// The user's proxy.settings (KEEPINSYNC_USERDATA).
        /// </summary>
        public static string UserProductDataFolder
        {
            get { return GetFolder("KEEPINSYNC_USERDATA", Environment.SpecialFolder.ApplicationData, Path.Combine("DorraLor", "KeepInSync")); }
        }

        internal static void CreateFolders()
        {
            // CreateDirectory does nothing for folders that exist and creates missing parents, so
            // this can run at every start.
            foreach (string folder in new string[] { ApplicationCacheFolder, ApplicationTraceFolder, CommonProductDataFolder, UserProductDataFolder })
                Directory.CreateDirectory(folder);
        }

        #endregion

        #region System

        public static Version AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static bool IsOSMSVista
        {
            get { return IsWindows && Environment.OSVersion.Version.Major >= 6; }
        }

        public static bool IsUACEnabled
        {
            get
            {
                if (!IsOSMSVista)
                    return false;
                // A missing key or EnableLUA value counts as UAC off; Convert turns the stored
                // number into an int, so any nonzero value means on.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System"))
                    return key != null && Convert.ToInt32(key.GetValue("EnableLUA", 0)) != 0;
            }
        }

        public static bool IsAdministrator
        {
            get
            {
                try
                {
                    // Any failure getting the current identity is reported as not administrator.
                    return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion

        #region Start at login

        /// <summary>
        /// The desktop entry that starts KeepInSync at login where there is no Windows registry.
        /// </summary>
        private static string AutostartFile
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "autostart"), "KeepInSync.desktop"); }
        }

        /// <summary>
        /// Whether KeepInSync starts at login: the machine's Run registry value on Windows, the
        /// autostart desktop entry elsewhere.
        /// </summary>
        public static bool RunAtWindowsStartup
        {
            get
            {
                if (!IsWindows)
                    return File.Exists(AutostartFile);
                // Checks only that the value exists, not that it points at this executable.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RunKey))
                    return key != null && key.GetValue(RunValue) != null;
            }
        }

        private static void SetRunAtWindowsStartup(bool run)
        {
            if (!IsWindows)
            {
                if (run)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(AutostartFile));
                    // The Exec line starts the executable under mono, with its path quoted so
                    // spaces in it survive.
                    File.WriteAllText(AutostartFile, string.Format("[Desktop Entry]\nType=Application\nName=KeepInSync\nExec=mono \"{0}\"\n", Application.ExecutablePath));
                }
                else if (File.Exists(AutostartFile))
                    File.Delete(AutostartFile);
                return;
            }
            // CreateSubKey opens the key for writing and creates it if missing; without write
            // access it throws, and Main shows that in its error box.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RunKey))
            {
                if (run)
                    key.SetValue(RunValue, string.Format("\"{0}\"", Application.ExecutablePath));
                else
                    key.DeleteValue(RunValue, false);
            }
        }

        #endregion

        #region Main

        [STAThread]
        internal static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                // Loaded before anything else because later error messages are translated; if this
                // fails, only an untranslated box can be shown and the program ends.
                Translator.Load();
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show("KeepInSync: Error loading the language file", ex);
                return;
            }

            try
            {
                // Only the first argument is checked for these switches, and the program then
                // exits without creating folders or loading configuration.
                if (args.Length > 0 && (args[0] == "-run" || args[0] == "-norun"))
                {
                    SetRunAtWindowsStartup(args[0] == "-run");
                    return;
                }

                CreateFolders();
                // Configuration must be loaded before LoadTracer, which reads its trace level and
                // location.
                ConfigurationManager.Load();
                LoadTracer();

                // Exceptions thrown on the UI thread while Application.Run is active go to
                // OnThreadException instead of ending the program; the finally block detaches it
                // again.
                Application.ThreadException += OnThreadException;
                Application.Run(CreateForm(args));
            }
            catch (Exception ex)
            {
                // Failures in setup, the registry switches or form creation end up here, e.g. a
                // non-numeric value after -caller makes int.Parse throw.
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
            }
            finally
            {
                Application.ThreadException -= OnThreadException;
            }
        }

        /// <summary>
        /// The tray form, or with "-once [-caller hwnd] [-options flags] application..." the
        /// one-shot form for the named applications.
        /// </summary>
        internal static KeepInSyncForm CreateForm(string[] args)
        {
            // Any first argument other than -once, including unknown ones, starts the tray form.
            if (args.Length == 0 || args[0] != "-once")
                return new KeepInSyncForm();

            KeepInSyncOnceForm form = new KeepInSyncOnceForm();
            for (int i = 1; i < args.Length; i++)
            {
                // A flag given as the last argument has no value after it, so it falls through and
                // is added as an application name, e.g. "-once App -caller" adds "App" and
                // "-caller".
                if (args[i] == "-caller" && i + 1 < args.Length)
                    form.Caller = int.Parse(args[++i]);
                else if (args[i] == "-options" && i + 1 < args.Length)
                {
                    form.UseOptions = true;
                    form.Options = int.Parse(args[++i]);
                }
                else
                    form.AddApplication(args[i]);
            }
            return form;
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The exception is traced before the modal message box blocks this thread.
            FENLERENTracer.TraceEvent(TraceEventType.Critical, e.Exception);
            FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), Translator.TranslateThreadException(), e.Exception);
        }

        /// <summary>
        /// (Re)builds the tracer from the configured level and folder: daily KeepInSync-*.log files,
        /// those older than 31 days deleted.
        /// </summary>
        public static void LoadTracer()
        {
            try
            {
                // The level is read again on every call, so calling this after a configuration
                // change applies the new level.
                SourceLevels level = ConfigurationManager.TraceLevel;
                FENLERENTracer.Load("KEEPINSYNC", level);
                FENLERENTracer.Clear();
                // With tracing Off, no folder is created and no file listener is added.
                if (level != SourceLevels.Off)
                {
                    DirectoryInfo location = ConfigurationManager.TraceLocation;
                    // Create does nothing when the folder exists; a custom location from the
                    // configuration may not have been made yet.
                    location.Create();
                    FENLERENTraceListener listener = new FENLERENTraceListener("KEEPINSYNC");
                    listener.Append = true;
                    listener.AutoFlush = true;
                    listener.BaseFileName = "KeepInSync";
                    listener.Encoding = Encoding.UTF8;
                    listener.Location = Microsoft.VisualBasic.Logging.LogFileLocation.Custom;
                    listener.CustomLocation = location.FullName;
                    listener.LogFileCreationSchedule = Microsoft.VisualBasic.Logging.LogFileCreationScheduleOption.Daily;
                    listener.LogFileDeletionThreshold = 31;
                    listener.DeleteLogFile();
                    FENLERENTracer.Add(listener);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a trace folder that cannot be created, is wrapped with a
                // translated message; when called from Main, its catch shows it and startup stops.
                throw new FENLERENException(Translator.TranslateExceptionOnLoadTracer(), ex);
            }
        }

        #endregion
    }
}

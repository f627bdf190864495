/*
 * Binds the shared FENLERENTranslator to this program's message resource, registered under the key
 * KEEPINSYNC, and wraps each message key the program uses in a named static method. Load must run
 * before any lookup: it creates the instance, which reads KeepInSync.msg from the startup folder,
 * and registers it. Every other method forwards to the base translator with Resource as the first
 * argument, adding named Arguments that fill placeholders in the translated text. The control
 * overloads also pass a prefix used when building keys for a control tree, grid, list view or tool
 * strip.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DorraLor.Core.Forms;
using DorraLor.Core.Globalization;
using DorraLor.KeepInSync.Forms;
using DorraLor.KeepInSync.Data;

namespace DorraLor.KeepInSync.Globalization
{
    /// <summary>
    /// Only Load creates an instance, because the constructor is private.
    /// </summary>
    class Translator : FENLERENTranslator
    {
        #region Constants

        /// <summary>
        /// The key under which Load registers the instance, and which every lookup in this class
        /// passes to the base translator.
        /// </summary>
        public const string Resource = "KEEPINSYNC";

        #endregion
        
        #region Constructors

        /// <summary>
        /// The message file is looked up next to the executable, not in the working directory. The
        /// false flag is passed to the base constructor unchanged.
        /// </summary>
        private Translator()
            : base(Path.Combine(Application.StartupPath, "KeepInSync.msg"), false)
        {
        }

        #endregion
        
        #region Public methods

        public static String Translate(String key)
        {
            return FENLERENTranslator.Translate(Resource, key);
        }

        /// <summary>
        /// The prefixToCheck overloads give the prefix to the base translator alongside the key;
        /// the base translator decides how to apply it.
        /// </summary>
        public static String Translate(String prefixToCheck, String key)
        {
            return FENLERENTranslator.Translate(Resource, prefixToCheck, key);
        }

        /// <summary>
        /// Arguments are a params array, so callers can list any number of named values, including
        /// none.
        /// </summary>
        public static String Translate(String key, params Argument[] args)
        {
            return FENLERENTranslator.Translate(Resource, key, args);
        }

        public static String Translate(String prefixToCheck, String key, params Argument[] args)
        {
            return FENLERENTranslator.Translate(Resource, prefixToCheck, key, args);
        }

        /// <summary>
        /// Forwards to the base overload for a control, passing prefixToAdd and recurse unchanged
        /// along with this program's resource.
        /// </summary>
        public static void Translate(String prefixToAdd, Control item, bool recurse)
        {
            Translate(Resource, prefixToAdd, item, recurse);
        }

        /// <summary>
        /// The grid, list view and tool strip overloads follow the same pattern, each calling the
        /// base overload for that control type.
        /// </summary>
        public static void Translate(String prefixToAdd, DataGridView dataGridView)
        {
            Translate(Resource, prefixToAdd, dataGridView);
        }

        public static void Translate(String prefixToAdd, ListView listView)
        {
            Translate(Resource, prefixToAdd, listView);
        }

        public static void Translate(String prefixToAdd, ToolStrip item)
        {
            Translate(Resource, prefixToAdd, item);
        }
        #endregion

        #region KeepInSyncForm

        /// <summary>
        /// Builds the key from the status name in upper case: a member named Running would give
        /// KEEPINSYNCSTATUS_RUNNING. When the lookup yields null or an empty string, the fixed text
        /// KeepInsync is returned, so a status always gets some label.
        /// </summary>
        public static String Translate(KeepInSyncForm.KeepInSyncFormStatus.StatusType status)
        {
            String translation = FENLERENTranslator.Translate(Resource, String.Format("KEEPINSYNCSTATUS_{0}", status.ToString().ToUpper()));
            if (String.IsNullOrEmpty(translation))
                return "KeepInsync";
            return translation;
        }

        #endregion

        #region Message box

        /// <summary>
        /// Caption methods return title text for message boxes. Each maps to one fixed
        /// MSGBOXCAPTION_ key and takes no arguments unless its parameters say otherwise.
        /// </summary>
        public static String TranslateMessageBoxCaptionOnInfo()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_INFO");
        }

        public static String TranslateMessageBoxCaptionOnError()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_ERROR");
        }

        public static String TranslateMessageBoxCaptionOnTestConnection()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_TESTCONNECTION");
        }

        public static String TranslateMessageBoxCaptionOnKeepInSyncUpgradeAvailable()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_KEEPINSYNCUPGRADEAVAILABLE");
        }

        public static String TranslateMessageBoxCaptionOnKeepInSyncUpgradeInstallable()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_KEEPINSYNCUPGRADEINSTALLABLE");
        }

        /// <summary>
        /// The upgrade text fills the UPGRADE placeholder in the caption.
        /// </summary>
        public static String TranslateMessageBoxCaptionOnRunningApplication(String upgrade)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_RUNNINGAPPLICATION", new Argument("UPGRADE", upgrade));
        }

        public static String TranslateMessageBoxCaptionOnRebootSystem()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_REBOOTSYSTEM");
        }

        public static String TranslateMessageBoxCaptionOnCancelUpgrade()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_CANCELUPGRADE");
        }

        public static String TranslateMessageBoxCaptionOnPasswordError()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_PASSWORDERROR");
        }

        public static String TranslateMessageBoxCaptionOnLogonError()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_LOGONERROR");
        }

        /// <summary>
        /// Date and time are formatted separately with the current culture's short patterns before
        /// substitution, so the message text decides their order and surrounding wording.
        /// </summary>
        public static String TranslateMessageBoxSummaryOnUpgradeError(DateTime timestamp)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXSUMMARY_UPGRADEERROR", new Argument("DATE", timestamp.ToShortDateString()), new Argument("TIME", timestamp.ToShortTimeString()));
        }

        /// <summary>
        /// The host goes into the HOST placeholder; success and failure use separate keys rather
        /// than a flag.
        /// </summary>
        public static String TranslateMessageBoxTextOnTestConnectionSuccess(String host)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_TESTCONNECTIONSUCCESS", new Argument("HOST", host));
        }

        public static String TranslateMessageBoxTextOnTestConnectionFailure(String host)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_TESTCONNECTIONFAILURE", new Argument("HOST", host));
        }

        /// <summary>
        /// The ApplicationVersion object itself is passed as the VERSION value, not a preformatted
        /// string.
        /// </summary>
        public static String TranslateMessageBoxTextOnKeepInSyncUpgradeAvailable(ApplicationVersion version)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_KEEPINSYNCUPGRADEAVAILABLE", new Argument("VERSION", version));
        }

        public static String TranslateMessageBoxTextOnKeepInSyncUpgradeInstallable(ApplicationVersion version)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_KEEPINSYNCUPGRADEINSTALLABLE", new Argument("VERSION", version));
        }

        public static String TranslateMessageBoxTextOnSyncAlreadyRunning()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_SYNCALREADYRUNNING");
        }

        /// <summary>
        /// Fills four named placeholders for the application to close: UPGRADE, VERSION,
        /// APPLICATION and PROCESS.
        /// </summary>
        public static String TranslateMessageBoxTextOnCloseApplication(String upgrade, ApplicationVersion version, String application, String process)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_CLOSEAPPLICATION",
                                                            new Argument("UPGRADE", upgrade),
                                                            new Argument("VERSION", version),
                                                            new Argument("APPLICATION", application),
                                                            new Argument("PROCESS", process));
        }

        /// <summary>
        /// Uses the same placeholders as the close message, plus TIME, which is passed as the raw
        /// int.
        /// </summary>
        public static String TranslateMessageBoxTextOnKillApplication(String upgrade, ApplicationVersion version, String application, String process, int time)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_KILLAPPLICATION",
                                                            new Argument("UPGRADE", upgrade),
                                                            new Argument("VERSION", version),
                                                            new Argument("APPLICATION", application),
                                                            new Argument("PROCESS", process),
                                                            new Argument("TIME", time));
        }

        /// <summary>
        /// TIME is the only argument and is passed as the raw int.
        /// </summary>
        public static String TranslateMessageBoxTextOnRebootSystem(int time)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_REBOOTSYSTEM",
                                                            new Argument("TIME", time));
        }

        /// <summary>
        /// The cancel, password and logon texts pair with the captions of the same names above;
        /// none of them takes arguments.
        /// </summary>
        public static String TranslateMessageBoxTextOnCancelUpgrade()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_CANCELUPGRADE");
        }

        public static String TranslateMessageBoxTextOnPasswordError()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_PASSWORDERROR");
        }

        public static String TranslateMessageBoxTextOnLogonError()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_LOGONERROR");
        }

        /// <summary>
        /// Button labels: one MSGBOXBUTTON_ key per button, with no arguments.
        /// </summary>
        public static string TranslateMessageBoxButtonOnOk()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXBUTTON_OK");
        }

        public static string TranslateMessageBoxButtonOnCancel()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXBUTTON_CANCEL");
        }

        public static string TranslateMessageBoxButtonOnYes()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXBUTTON_YES");
        }

        public static string TranslateMessageBoxButtonOnNo()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXBUTTON_NO");
        }

        public static string TranslateMessageBoxButtonOnRetry()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXBUTTON_RETRY");
        }

        #endregion

        #region Exceptions

        public static String TranslateThreadException()
        {
            return FENLERENTranslator.Translate(Resource, "THREADEXCEPTION");
        }

        /// <summary>
        /// Both values are System.Version objects, so the message can show the configuration file's
        /// version next to the assembly's.
        /// </summary>
        public static String TranslateExceptionOnWrongConfigurationVersion(Version configVersion, Version assemblyVersion)
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_WRONGCONFIGURATIONVERSION",
                                                            new Argument("CONFIGVERSION", configVersion),
                                                            new Argument("ASSEMBLYVERSION", assemblyVersion));
        }

        public static String TranslateExceptionOnConfigurationFileNotExist()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_CONFIGURATIONFILENOTEXIST");
        }

        public static String TranslateExceptionOnConfigurationSignatureMismatch()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_CONFIGURATIONSIGNATUREMISMATCH");
        }

        public static String TranslateExceptionOnConfigurationNotFound()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_CONFIGURATIONNOTFOUND");
        }

        /// <summary>
        /// The configuration, proxy and FTP URI messages take no arguments; only the key differs
        /// between them.
        /// </summary>
        public static String TranslateExceptionOnConfigurationError()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_CONFIGURATIONERROR");
        }

        public static String TranslateExceptionOnLoadConfiguration()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_LOADCONFIGURATION");
        }

        public static String TranslateExceptionOnLoadTracer()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_LOADTRACER");
        }

        public static String TranslateExceptionOnProxyConfigurationSaveFailed()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_PROXYCONFIGURATIONSAVEFAILED");
        }

        public static String TranslateExceptionOnFtpUriFormat()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_FTPURIFORMAT");
        }

        public static String TranslateExceptionOnProxyUriFormat()
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_PROXYURIFORMAT");
        }

        /// <summary>
        /// Paths and file names go into the PATH or FILE placeholders as plain strings.
        /// </summary>
        public static String TranslateExceptionOnPathNotFound(String path)
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_PATHNOTFOUND", new Argument("PATH", path));
        }

        public static String TranslateExceptionOnChecksum(String file)
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_CHECKSUM", new Argument("FILE", file));
        }

        public static String TranslateExceptionOnXmlFile(String file)
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_XMLFILE", new Argument("FILE", file));
        }

        /// <summary>
        /// The installed and upgrade versions go into separate placeholders, INSTALLATION and
        /// UPGRADE, next to the application name.
        /// </summary>
        public static String TranslateExceptionOnInstallationFailed(String application, ApplicationVersion installation, ApplicationVersion upgrade)
        {
            return FENLERENTranslator.Translate(Resource, "EXCEPTION_INSTALLATIONFAILED",
                                                            new Argument("APPLICATION", application),
                                                            new Argument("INSTALLATION", installation),
                                                            new Argument("UPGRADE", upgrade));
        }
        #endregion

        #region Balloon

        /// <summary>
        /// Balloon texts take no arguments; each maps to one BALLOONTEXT_ key, and all of them
        /// share a single caption key.
        /// </summary>
        public static String TranslateBalloonCaption()
        {
            return FENLERENTranslator.Translate(Resource, "BALLOONCAPTION");
        }

        public static String TranslateBalloonTextOnException()
        {
            return FENLERENTranslator.Translate(Resource, "BALLOONTEXT_EXCEPTION");
        }

        public static String TranslateBalloonTextOnKeepInSyncUpgradeAvailable()
        {
            return FENLERENTranslator.Translate(Resource, "BALLOONTEXT_KEEPINSYNCUPGRADEAVAILABLE");
        }

        public static String TranslateBalloonTextOnKeepInSyncUpgradeInstallable()
        {
            return FENLERENTranslator.Translate(Resource, "BALLOONTEXT_KEEPINSYNCUPGRADEINSTALLABLE");
        }

        public static String TranslateBalloonTextOnApplicationsUpgradeAvailable()
        {
            return FENLERENTranslator.Translate(Resource, "BALLOONTEXT_APPLICATIONSUPGRADEAVAILABLE");
        }

        public static String TranslateBalloonTextOnApplicationsUpgradeInstallable()
        {
            return FENLERENTranslator.Translate(Resource, "BALLOONTEXT_APPLICATIONSUPGRADEINSTALLABLE");
        }

        public static String TranslateBalloonTextOnApplicationsUpgradeReport()
        {
            return FENLERENTranslator.Translate(Resource, "BALLOONTEXT_APPLICATIONSUPGRADEREPORT");
        }

        #endregion

        #region Notify
        public static String TranslateNotifyOnDownloadingProgress(double progress)
        {
            // The progress value is not formatted here. The Argument carries it together with the
            // format string P00, with null in the slot before it.
            return FENLERENTranslator.Translate(Resource, "NOTIFY_DOWNLOADINGPROGRESS", new Argument("PROGRESS", progress, null, "P00"));
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Must run before any lookup, since every method here reads through the registration this
        /// call makes.
        /// </summary>
        public static void Load()
        {
            try
            {
                FENLERENTranslator.Load(Resource, new Translator());
            }
            catch (Exception ex)
            {
                // Any failure while reading or registering is rethrown as a FENLERENException with
                // a fixed English message and the original exception as the inner exception.
                throw new Core.Exceptions.FENLERENException("Error loading the language file", ex);
            }
        }

        #endregion
    }
}

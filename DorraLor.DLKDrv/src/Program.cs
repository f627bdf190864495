/*
 * Starts the driver. It exits silently unless the ini settings enable the driver and the hard-lock
 * check for the configured data manager passes. Otherwise it loads translations and tracing and
 * runs the application context. The hard lock is released right after the check, whatever the
 * outcome. A DriverException from the run ends it quietly, other exceptions reach the outer catch
 * and are shown, and unhandled UI-thread exceptions go to Application_ThreadException.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using DorraLor.DLKData;
using DorraLor.Core.Device;
using DorraLor.Core.Forms;
using DorraLor.Core.Diagnostics;
using DorraLor.DLKDrv.Exceptions;
using DorraLor.DLKDrv.Forms;

namespace DorraLor.DLKDrv {
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            try {
                Boolean hardLockPresent = false;
                AladdinHardLock.FPProVersion fpproHardLockVersion = AladdinHardLock.FPProVersion.Unknown;

                // Enabling Windows Forms visual style
                Application.EnableVisualStyles();
                // This has to be called before any window is created.
                Application.SetCompatibleTextRenderingDefault(false);

                // Checking if the driver is enabled
                if (!DLKitIni.Driver.Enabled) {
                    // A disabled driver ends here, before the hard lock is touched or anything is
                    // shown.
                    return;
                }

                // Getting the JDM type in use and checking its hard lock
                JobDataManagerType dataManager = DLKitIni.Driver.DataManager;
                try {
                    // Only the two listed data manager types continue; any other type, a failed
                    // check or an exception ends the program with no message.
                    switch (dataManager) {
                        case JobDataManagerType.FPPro: {
                            // This is the only path that sets the flag; the flag and the returned
                            // version go on to the application context and from there to the about
                            // dialog.
                            hardLockPresent = true;
                            fpproHardLockVersion = AladdinHardLock.TestFPPro();
                            if (fpproHardLockVersion == AladdinHardLock.FPProVersion.Unknown) return;
                            break;
                        }
                        case JobDataManagerType.FPAssemblyDriver: {
                            if (!AladdinHardLock.TestFPAssemblyDriver()) return;
                            break;
                        }
                        default: return;
                    }
                }
                catch {
                    return;
                }
                finally {
                    // This runs for every outcome of the check, including the early returns, and
                    // its own failures are ignored.
                    try {
                        AladdinHardLock.Release();
                    }
                    catch { }
                }

                try {
                    Translator.Load();
                }
                catch (Exception ex) {
                    // The caption is fixed English text because the translations are what failed
                    // to load.
                    FENLERENMessageBox.Show("DLKDRV: Error loading the language file", ex);
                    return;
                }

                // Loading FENLEREN Tracer
                LoadTracer();

                // Opening the main form
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                try {
                    // Application.Run blocks until the context ends the message loop.
                    Application.Run(new ApplicationFormContext(dataManager, hardLockPresent, fpproHardLockVersion, args));
                }
                catch (DriverException) { }
                catch { throw; }
                Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            }
            catch (Exception ex) {
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
            }
            finally {
                // This is also reached after an exception from Run; removing a handler that is no
                // longer attached has no effect.
                Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            FENLERENMessageBox.Show(
                Translator.TranslateMessageBoxCaptionOnError(),
                Translator.TranslateThreadException(),
                e.Exception
            );
            // Any unhandled UI-thread exception ends the application once the message is
            // dismissed.
            Application.Exit();
        }

        #region FENLEREN Tracer

        /// <summary>
        /// Reads the trace level and path from the ini settings. Every failure here is swallowed,
        /// so startup continues without tracing.
        /// </summary>
        private static void LoadTracer() {
            try {
                SourceLevels sourceLevel = DLKitIni.Driver.LogLevel;
                FENLERENTracer.Load("DLKDRV", sourceLevel);
                FENLERENTracer.Clear();
                // A file listener is added only when the level is not Off; with Off, the tracer is
                // still loaded and cleared.
                if (sourceLevel != SourceLevels.Off) {
                    FENLERENTraceListener listener = new FENLERENTraceListener("DLKDRV");
                    listener.Append = true;
                    listener.AutoFlush = true;
                    listener.BaseFileName = "trace";
                    // When disk space runs out, the listener throws an exception rather than
                    // dropping output.
                    listener.DiskSpaceExhaustedBehavior = Microsoft.VisualBasic.Logging.DiskSpaceExhaustedOption.ThrowException;
                    listener.Encoding = System.Text.Encoding.Unicode;
                    string traceLogPath = DLKitIni.Driver.LogPath;
                    // An empty or null LogPath falls back to the local user application data
                    // directory.
                    if (!string.IsNullOrEmpty(traceLogPath)) {
                        listener.Location = Microsoft.VisualBasic.Logging.LogFileLocation.Custom;
                        listener.CustomLocation = traceLogPath;
                    }
                    else {
                        listener.Location = Microsoft.VisualBasic.Logging.LogFileLocation.LocalUserApplicationDirectory;
                    }
                    // A new log file is started each day.
                    listener.LogFileCreationSchedule = Microsoft.VisualBasic.Logging.LogFileCreationScheduleOption.Daily;
                    listener.LogFileDeletionThreshold = 31;
                    listener.DeleteLogFile();
                    FENLERENTracer.Add(listener);
                }
            }
            catch { }
        }
        #endregion
    }
}

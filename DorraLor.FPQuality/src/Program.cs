/*
 * Entry point that prepares the WinForms environment and translations, checks the hardware lock
 * and that quality is enabled, records whether full quality management applies, then runs the main
 * form. Any failure during startup or while the form runs is traced as critical and shown in a
 * message box; unhandled UI-thread exceptions go to a separate handler that reports them and
 * exits.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DorraLor.FPQuality.Forms;
using System.Threading;
using DorraLor.Core.Device;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Exceptions;
using DorraLor.Core.Forms;
using DorraLor.DLKData;

namespace DorraLor.FPQuality
{
    static class Program
    {
        #region Private fields
        /// <summary>
        /// Set once in Main just before the main form is created, so anything reading it earlier
        /// sees false.
        /// </summary>
        private static bool _useFullQualityManagement;
        #endregion

        #region Public properties
        public static bool UseFullQualityManagement
        {
            get { return _useFullQualityManagement; }
        }
        #endregion

        #region Main

        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Points the working directory at the executable's folder so relative paths
                // resolve there whichever folder the program was launched from.
                Environment.CurrentDirectory = Application.StartupPath;
                // Loaded before the lock check so the localized error labels used below are
                // available.
                Translator.Load();
                AladdinHardLock.FPProVersion fppVersion = AladdinHardLock.FPProVersion.Unknown;
                try
                {
                    fppVersion = AladdinHardLock.TestFPPro();
                    if (fppVersion == AladdinHardLock.FPProVersion.Unknown)
                    {
                        throw new FENLERENException(Translator.ErrorLabelHARDLOCK);
                    }
                }
                finally
                {
                    // Release runs whether the test passed or threw, and its own errors are
                    // swallowed so they never replace the hard lock error.
                    try
                    {
                        AladdinHardLock.Release();
                    }
                    catch
                    {

                    }
                }
                if (!DLKitIni.Driver.QualityEnabled)
                {
                    throw new FENLERENException(Translator.ErrorLabelQUALITYUNABLED);
                }
                // Full management only when the import level is Quality.
                _useFullQualityManagement = DLKitIni.Driver.ImportLevel == JobImportType.Quality;
                // Attached just before the message loop starts and detached again in the outer
                // finally.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                Application.Run(new MainForm(fppVersion));
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Critical, ex);
                // If the translator itself failed, the product name serves as the caption instead.
                String caption = null;
                try
                {
                    caption = Translator.ErrorMsgBoxCaption;
                }
                catch
                {
                    caption = Application.ProductName;
                }
                FENLERENMessageBox.Show(caption, ex);
            }
            finally
            {
                Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            }
        }

        /// <summary>
        /// Reports an unhandled UI-thread exception with a localized caption and text, falling back
        /// to the product name and an empty text, then exits the application in every case; a
        /// failure while reporting is traced as an error instead of being shown.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                FENLERENTracer.TraceEvent(TraceEventType.Critical, e.Exception);
                String caption = null;
                String text = null;
                try
                {
                    caption = Translator.ErrorMsgBoxCaption;
                    text = Translator.ErrorLabelAPPEXCEPTION;
                }
                catch
                {
                    caption = Application.ProductName;
                    text = String.Empty;
                }
                FENLERENMessageBox.Show(caption, text, e.Exception, true);
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
            }
            Application.Exit();
        }

        #endregion
    }
}

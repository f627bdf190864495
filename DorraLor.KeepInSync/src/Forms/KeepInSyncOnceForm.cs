/*
 * A one-shot synchronization window. The caller sets Caller, UseOptions and Options and adds
 * application names; when the form is shown, it starts Synchronize with a cloned configuration
 * limited to those applications. It turns off the daemon, the completion balloon and the full
 * context menu, and ends the whole application once an upgrade completes.
 */
using System;
using DorraLor.KeepInSync.Events;

namespace DorraLor.KeepInSync.Forms
{
    public class KeepInSyncOnceForm : KeepInSyncForm
    {
        #region Members

        /// <summary>
        /// Converted into an IntPtr when it is passed to Synchronize.
        /// </summary>
        private int _caller;
        private bool _useOptions;
        private int _options;
        /// <summary>
        /// Names collected by AddApplication. They are assigned as the synchronizable list when the
        /// form is shown, so they should be added before Show.
        /// </summary>
        private readonly Data.StringCollection _applications = new Data.StringCollection();

        #endregion

        #region Properties

        public int Caller
        {
            get
            {
                return _caller;
            }
            set
            {
                _caller = value;
            }
        }
        public bool UseOptions
        {
            get
            {
                return _useOptions;
            }
            set
            {
                _useOptions = value;
            }
        }
        public int Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
            }
        }

        protected override bool HasDaemonToStart
        {
            get
            {
                return false;
            }
        }

        protected override bool ShowMessageOnCompletionByBalloon
        {
            get
            {
                return false;
            }
        }

        protected override bool ShowContextFullMenu
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Constructors

        public KeepInSyncOnceForm()
        {
            Shown += OnShown;
        }

        #endregion

        #region Event handlers

        private void OnShown(object sender, EventArgs e)
        {
            // Subscribed before Synchronize is called, so a completion raised during that call
            // still reaches the exit handler.
            EventManager.Manager.UpgradeCompleted += OnUpgradeCompleted;
            // Works on the result of Clone rather than on the manager's configuration itself. Exit
            // after a self-upgrade is disabled, and only the collected applications are
            // synchronized.
            Configuration.KeepInSyncConfigurationSection configuration = Configuration.ConfigurationManager.Clone();
            configuration.Update.Installation.ExitApplicationAfterKeepInSyncUpgrade = false;
            configuration.Application.SynchronizableApplications = _applications;
            Synchronize(configuration, new IntPtr(_caller), _useOptions, _options);
        }

        private void OnUpgradeCompleted(object sender, KeepInSyncEventArgs e)
        {
            try
            {
                Core.Diagnostics.FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Verbose, "Enter");
                Core.Diagnostics.FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Warning, "Application exit");
                // Ends the message loop for the whole application, not just this form. Failures
                // are traced and shown in an error message box.
                System.Windows.Forms.Application.Exit();
            }
            catch (Exception ex)
            {
                Core.Diagnostics.FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Error, ex);
                Core.Forms.FENLERENMessageBox.Show(Globalization.Translator.TranslateMessageBoxCaptionOnError(), ex);
            }
            finally
            {
                Core.Diagnostics.FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Verbose, "Exit");
            }
        }

        #endregion

        #region Public methods

        public void AddApplication(String application)
        {
            _applications.Add(application);
        }

        #endregion

    }
}

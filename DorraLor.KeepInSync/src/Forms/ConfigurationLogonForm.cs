/*
 * Shows a translated logon dialog that checks the typed password against the configuration and
 * records success in Logged, which the caller reads after the form closes. When the configuration
 * is not protected, OK succeeds without any check. A wrong password shows a translated warning and
 * keeps the dialog open for another try. Any exception is traced and shown, and Logged stays
 * false.
 */
using System;
using System.Windows.Forms;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Forms;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Globalization;

namespace DorraLor.KeepInSync.Forms
{
    public partial class ConfigurationLogonForm : Form
    {
        #region Properties
        private bool _logged = false;
        public bool Logged
        {
            get
            {
                return _logged;
            }
        }
        #endregion

        #region Constructor
        public ConfigurationLogonForm()
        {
            InitializeComponent();

            Translator.Translate("CONFIGURATIONLOGONFORM_", this, true);

            _btnOk.Click += OnBtnOkClick;
            _btnCancel.Click += OnBtnCancelClick;
        }
        #endregion

        #region Event handlers
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            // Cancel closes without touching _logged, so Logged stays false.
            Close();
        }

        private void OnBtnOkClick(object sender, EventArgs e)
        {
            try
            {
                // The && short-circuits, so CheckPassword runs only when the configuration is
                // protected.
                if (ConfigurationManager.IsProtected && !ConfigurationManager.CheckPassword(_tbxPassword.Text))
                {
                    FENLERENMessageBox.Show(
                        Translator.TranslateMessageBoxCaptionOnLogonError(),
                        Translator.TranslateMessageBoxTextOnLogonError(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    // Selecting the text before focusing lets the next keystrokes replace the
                    // wrong password.
                    _tbxPassword.SelectAll();
                    _tbxPassword.Focus();
                }
                else
                {
                    // Set before Close so that Logged already reads true once the dialog returns
                    // to the caller.
                    _logged = true;

                    Close();
                }
            }
            catch (Exception exe)
            {
                FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Error, exe);
                FENLERENMessageBox.Show(
                    Translator.TranslateMessageBoxCaptionOnError(), exe);
            }
        }
        #endregion
    }
}

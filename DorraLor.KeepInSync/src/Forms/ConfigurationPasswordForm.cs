/*
 * Collects a new configuration password in two masked boxes and hands it back through Password
 * after the dialog closes. OK has no DialogResult of its own: its click handler compares the boxes
 * and either sets DialogResult.OK, which closes the modal dialog, or shows a warning and sends
 * focus back to the confirmation box. Cancel and Escape close with DialogResult.Cancel without
 * comparing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.KeepInSync.Globalization;
using DorraLor.KeepInSync.Properties;

namespace DorraLor.KeepInSync.Forms
{
    /// <summary>
    /// Asks the configuration password twice; OK closes the dialog only when both agree. An
    /// empty password removes the protection.
    /// </summary>
    public class ConfigurationPasswordForm : Form
    {
        private readonly TextBox _tbxPassword = new TextBox();
        private readonly TextBox _tbxConfirmation = new TextBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        /// <summary>
        /// On Cancel this still returns whatever was typed, so it is meaningful only after the
        /// dialog closed with OK.
        /// </summary>
        public string Password
        {
            get { return _tbxPassword.Text; }
        }

        public ConfigurationPasswordForm()
        {
            Name = "ConfigurationPasswordForm";
            Text = "CAPTION";
            Icon = Resources.keepinsync;
            ClientSize = new Size(300, 125);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;

            Label lblPassword = new Label();
            lblPassword.Name = "_lblPassword";
            lblPassword.Text = "LBLPASSWORD";
            lblPassword.SetBounds(10, 12, 120, 20);
            _tbxPassword.Name = "_tbxPassword";
            _tbxPassword.UseSystemPasswordChar = true;
            _tbxPassword.SetBounds(135, 10, 155, 20);

            Label lblConfirmation = new Label();
            lblConfirmation.Name = "_lblConfirmation";
            lblConfirmation.Text = "LBLCONFIRMATION";
            lblConfirmation.SetBounds(10, 47, 120, 20);
            _tbxConfirmation.Name = "_tbxConfirmation";
            _tbxConfirmation.UseSystemPasswordChar = true;
            _tbxConfirmation.SetBounds(135, 45, 155, 20);

            _btnOk.Name = "_btnOk";
            _btnOk.Text = "BTNOK";
            // No DialogResult is set on OK, so Enter or a click only runs OnBtnOkClick, which
            // decides whether the dialog closes.
            _btnOk.SetBounds(60, 90, 110, 23);
            _btnOk.Click += OnBtnOkClick;

            _btnCancel.Name = "_btnCancel";
            _btnCancel.Text = "BTNCANCEL";
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.SetBounds(180, 90, 110, 23);

            Controls.AddRange(new Control[] { lblPassword, _tbxPassword, lblConfirmation, _tbxConfirmation, _btnOk, _btnCancel });
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;

            Translator.Translate("CONFIGURATIONPASSWORDFORM_", this, true);
        }

        private void OnBtnOkClick(object sender, EventArgs e)
        {
            // Ordinal, case-sensitive comparison; two empty boxes match and give the empty
            // password.
            if (_tbxPassword.Text != _tbxConfirmation.Text)
            {
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnPasswordError(),
                    Translator.TranslateMessageBoxTextOnPasswordError(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Selecting the confirmation text lets the user retype it at once, while the first
                // box keeps its value.
                _tbxConfirmation.SelectAll();
                _tbxConfirmation.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}

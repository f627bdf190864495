using System;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Account
{
    /// <summary>
    /// This control provides a UI suitable for editing an account.
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditAccountControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITACCOUNT_";

        readonly IJobQualityProductionAccount _account;
        readonly bool _isNewAccount;

        /// <summary>
        /// Gets the caption for this control when it is docked in a TabStrip control: a new account
        /// and an existing one have captions of their own.
        /// </summary>
        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + (_isNewAccount ? "NEWCAPTION" : "CAPTION")); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="container">The TabStrip that will contain this control.</param>
        /// <param name="dataSource">The data source to be used.</param>
        /// <param name="account">The account to be edited.</param>
        /// <param name="isNewAccount">True for an account not yet saved, which must get a password.</param>
        public EditAccountControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionAccount account, bool isNewAccount)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _account = account;
            _isNewAccount = isNewAccount;
            // The password is never shown: for an existing account the two boxes start empty and,
            // left empty, keep the stored password.
            tbName.Text = _account.Name;
            tbDescription.Text = _account.Description;

            EventsProxy.Manager.AccountDeleted += OnAccountDeleted;
            Disposed += delegate { EventsProxy.Manager.AccountDeleted -= OnAccountDeleted; };
        }

        private void OnAccountDeleted(object sender, JobQualityAccountEventArgs e)
        {
            if (e.Account.Equals(_account))
            {
                TabStrip.CloseTab(this);
            }
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbName.Text.Length > 0);
        }

        /// <summary>
        /// The password and its confirmation must match, and a new account must have one;
        /// otherwise the account password error is shown and nothing is saved.
        /// </summary>
        private void bAccept_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Length == 0) return;
            if (tbPassword.Text != tbConfirm.Text || (_isNewAccount && tbPassword.Text.Length == 0))
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, Translator.ErrorLabelACCOUNTPASSWORD,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            _account.Name = tbName.Text;
            _account.Description = tbDescription.Text;
            if (tbPassword.Text.Length > 0) _account.Password = tbPassword.Text;

            Cursor = Cursors.WaitCursor;
            try
            {
                // Save runs before the event and the close. If it throws, nothing is announced and
                // the tab stays open.
                _account.Save();
                EventsProxy.Manager.RaiseAccountAccepted(this, new JobQualityAccountEventArgs(_account));
                TabStrip.CloseTab(this);
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            TabStrip.CloseTab(this);
        }
    }
}

using System;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Utensil
{
    /// <summary>
    /// This control provides a UI suitable for editing a utensil: its name, description and, when it
    /// expires, its expiration date.
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditUtensilControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITUTENSIL_";

        readonly IJobQualityProductionUtensil _utensil;

        /// <summary>
        /// Gets the caption for this control when it is docked in a TabStrip control.
        /// </summary>
        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="container">The TabStrip that will contain this control.</param>
        /// <param name="dataSource">The data source to be used.</param>
        /// <param name="utensil">The utensil to be edited.</param>
        public EditUtensilControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionUtensil utensil)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _utensil = utensil;
            tbName.Text = _utensil.Name;
            tbDescription.Text = _utensil.Description;
            // The date is shown and editable only for a utensil that expires.
            cExpiration.Checked = _utensil.IsExpirationValid;
            if (_utensil.IsExpirationValid) dtpExpiration.Value = _utensil.Expiration;

            EventsProxy.Manager.UtensilDeleted += OnUtensilDeleted;
            Disposed += delegate { EventsProxy.Manager.UtensilDeleted -= OnUtensilDeleted; };
        }

        private void OnUtensilDeleted(object sender, JobQualityUtensilEventArgs e)
        {
            if (e.Utensil.Equals(_utensil))
            {
                TabStrip.CloseTab(this);
            }
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbName.Text.Length > 0);
        }

        private void cExpiration_CheckedChanged(object sender, EventArgs e)
        {
            dtpExpiration.Enabled = cExpiration.Checked;
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Length > 0)
            {
                _utensil.Name = tbName.Text;
                _utensil.Description = tbDescription.Text;
                _utensil.IsExpirationValid = cExpiration.Checked;
                if (cExpiration.Checked) _utensil.Expiration = dtpExpiration.Value.Date;

                Cursor = Cursors.WaitCursor;
                try
                {
                    // Save runs before the event and the close. If it throws, nothing is announced
                    // and the tab stays open.
                    _utensil.Save();
                    EventsProxy.Manager.RaiseUtensilAccepted(this, new JobQualityUtensilEventArgs(_utensil));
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
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            TabStrip.CloseTab(this);
        }
    }
}

using System;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Conformity
{
    /// <summary>
    /// This control provides a UI suitable for editing a nonconformity.
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditNonconformityControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITNONCONFORMITY_";

        readonly IJobQualityProductionNonconformity _nonconformity;
        readonly bool _isNewNonconformity;

        /// <summary>
        /// Gets the caption for this control when it is docked in a TabStrip control: a new
        /// nonconformity and an existing one have captions of their own.
        /// </summary>
        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + (_isNewNonconformity ? "NEWCAPTION" : "CAPTION")); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="container">The TabStrip that will contain this control.</param>
        /// <param name="dataSource">The data source to be used.</param>
        /// <param name="nonconformity">The nonconformity to be edited.</param>
        /// <param name="isNewNonconformity">True for a nonconformity not yet saved.</param>
        public EditNonconformityControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionNonconformity nonconformity, bool isNewNonconformity)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _nonconformity = nonconformity;
            _isNewNonconformity = isNewNonconformity;
            tbName.Text = _nonconformity.Name;
            tbDescription.Text = _nonconformity.Description;

            EventsProxy.Manager.NonconformityDeleted += OnNonconformityDeleted;
            Disposed += delegate { EventsProxy.Manager.NonconformityDeleted -= OnNonconformityDeleted; };
        }

        private void OnNonconformityDeleted(object sender, JobQualityNonconformityEventArgs e)
        {
            if (e.Nonconformity.Equals(_nonconformity))
            {
                TabStrip.CloseTab(this);
            }
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbName.Text.Length > 0);
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Length > 0)
            {
                _nonconformity.Name = tbName.Text;
                _nonconformity.Description = tbDescription.Text;

                Cursor = Cursors.WaitCursor;
                try
                {
                    // Save runs before the event and the close. If it throws, nothing is announced
                    // and the tab stays open.
                    _nonconformity.Save();
                    EventsProxy.Manager.RaiseNonconformityAccepted(this, new JobQualityNonconformityEventArgs(_nonconformity));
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

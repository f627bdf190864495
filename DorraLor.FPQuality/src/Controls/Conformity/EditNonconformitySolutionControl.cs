using System;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Conformity
{
    /// <summary>
    /// This control provides a UI suitable for editing a solution of nonconformities: its name,
    /// description and the nonconformity it solves (may be left empty).
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditNonconformitySolutionControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITNONCONFORMITYSOLUTION_";

        readonly IJobQualityProductionNonconformitySolution _solution;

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
        /// <param name="solution">The solution to be edited.</param>
        public EditNonconformitySolutionControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionNonconformitySolution solution)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _solution = solution;
            tbName.Text = _solution.Name;
            tbDescription.Text = _solution.Description;
            // The first, empty entry stands for no nonconformity.
            cbNonconformity.DisplayMember = "Name";
            cbNonconformity.Items.Add(string.Empty);
            cbNonconformity.SelectedIndex = 0;
            foreach (IJobQualityProductionNonconformity nonconformity in DataSource.GetJobQualityNonconformity())
            {
                cbNonconformity.Items.Add(nonconformity);
                if (nonconformity.Equals(_solution.Nonconformity)) cbNonconformity.SelectedItem = nonconformity;
            }

            EventsProxy.Manager.NonconformitySolutionDeleted += OnNonconformitySolutionDeleted;
            Disposed += delegate { EventsProxy.Manager.NonconformitySolutionDeleted -= OnNonconformitySolutionDeleted; };
        }

        private void OnNonconformitySolutionDeleted(object sender, JobQualityNonconformitySolutionEventArgs e)
        {
            if (e.Solution.Equals(_solution))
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
                _solution.Name = tbName.Text;
                _solution.Description = tbDescription.Text;
                // The empty entry is a string, so "as" gives null for it.
                _solution.Nonconformity = cbNonconformity.SelectedItem as IJobQualityProductionNonconformity;

                Cursor = Cursors.WaitCursor;
                try
                {
                    // Save runs before the event and the close. If it throws, nothing is announced
                    // and the tab stays open.
                    _solution.Save();
                    EventsProxy.Manager.RaiseNonconformitySolutionAccepted(this, new JobQualityNonconformitySolutionEventArgs(_solution));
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

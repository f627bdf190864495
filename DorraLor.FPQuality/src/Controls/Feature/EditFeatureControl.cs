using System;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Feature
{
    /// <summary>
    /// This control provides a UI suitable for editing a feature.
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditFeatureControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITFEATURE_";

        readonly IJobQualityProductionFeature _feature;

        /// <summary>
        /// Gets the caption for this control when it is docked in a TabStrip control.
        /// </summary>
        public string Caption
        {
            get { return Translator.Run("TSIEDITFEATURE_CAPTION"); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="container">The TabStrip that will contain this control.</param>
        /// <param name="dataSource">The data source to be used.</param>
        /// <param name="feature">The feature to be edited.</param>
        public EditFeatureControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionFeature feature)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _feature = feature;
            // The text-changed handler is already wired, so a non-empty loaded description enables
            // Accept.
            tbDescription.Text = _feature.Description;

            // Closes this tab when the same feature is deleted elsewhere. Matching relies on the
            // feature's Equals.
            EventsProxy.Manager.FeatureDeleted += OnFeatureDeleted;
            Disposed += delegate { EventsProxy.Manager.FeatureDeleted -= OnFeatureDeleted; };
        }

        private void OnFeatureDeleted(object sender, JobQualityFeatureEventArgs e)
        {
            if (e.Feature.Equals(_feature))
            {
                TabStrip.CloseTab(this);
            }
        }

        private void tbDescription_TextChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbDescription.Text.Length > 0);
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            // Repeats the enable rule, so an empty description is never saved.
            if (tbDescription.Text.Length > 0)
            {
                _feature.Description = tbDescription.Text;

                Cursor = Cursors.WaitCursor;
                try
                {
                    // Save runs before the event and the close. If it throws, nothing is announced
                    // and the tab stays open for another try, but the new description is already
                    // set on the feature.
                    _feature.Save();
                    EventsProxy.Manager.RaiseFeatureAccepted(this, new JobQualityFeatureEventArgs(_feature));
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

using System;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Sampling
{
    /// <summary>
    /// This control provides a UI suitable for editing a sampling.
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditSamplingControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITSAMPLING_";

        readonly IJobQualityProductionSampling _sampling;

        /// <summary>
        /// Gets the caption for this control when it is docked in a TabStrip control.
        /// </summary>
        public string Caption
        {
            get { return Translator.Run("TSIEDITSAMPLING_CAPTION"); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="container">The TabStrip that will contain this control.</param>
        /// <param name="dataSource">The data source to be used.</param>
        /// <param name="sampling">The sampling to be edited.</param>
        public EditSamplingControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionSampling sampling)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _sampling = sampling;
            // InitializeComponent has already wired the change handlers, so loading a non-empty
            // description here enables Accept.
            tbDescription.Text = _sampling.Description;
            // Frequency is held as a fraction and shown as a whole percentage: 0.25 shows as 25,
            // and 0.257 is truncated to 25. The product is taken in decimal, so a stored 0.29 shows
            // as 29. The spinner keeps its default range of 0 to 100, so a fraction above 1 makes
            // this assignment throw.
            nudFrequency.Value = (int)((decimal)_sampling.Frequency * 100);

            EventsProxy.Manager.SamplingDeleted += OnSamplingDeleted;
            Disposed += delegate { EventsProxy.Manager.SamplingDeleted -= OnSamplingDeleted; };
        }

        private void OnSamplingDeleted(object sender, JobQualitySamplingEventArgs e)
        {
            if (e.Sampling.Equals(_sampling))
            {
                TabStrip.CloseTab(this);
            }
        }

        private void tbDescription_TextChanged(object sender, EventArgs e)
        {
            // Accept is allowed with a description or a frequency above zero. The same rule
            // appears in both handlers and in bAccept_Click.
            bAccept.Enabled = (tbDescription.Text.Length > 0 || nudFrequency.Value > 0);
        }

        private void nudFrequency_ValueChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbDescription.Text.Length > 0 || nudFrequency.Value > 0);
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            if (tbDescription.Text.Length > 0 || nudFrequency.Value > 0)
            {
                // Converts back to a fraction: 25 becomes 0.25.
                _sampling.Frequency = (double)nudFrequency.Value / 100.0D;
                if (tbDescription.Text.Length == 0)
                {
                    // An empty description is replaced by the percentage, for example "25%".
                    _sampling.Description = string.Format("{0}%", nudFrequency.Value);
                }
                else
                {
                    _sampling.Description = tbDescription.Text;
                }

                Cursor = Cursors.WaitCursor;
                try
                {
                    // Save runs before the event and the close. If it throws, nothing is announced
                    // and the tab stays open, but the edited values are already on the sampling.
                    _sampling.Save();
                    EventsProxy.Manager.RaiseSamplingAccepted(this, new JobQualitySamplingEventArgs(_sampling));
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

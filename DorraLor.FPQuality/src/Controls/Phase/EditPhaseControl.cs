using System;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Phase
{
    /// <summary>
    /// This control provides a UI suitable for editing a phase: its name, description,
    /// position among the phases and whether its questionnaire is filled once for the job or once
    /// for each job item.
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditPhaseControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITPHASE_";

        readonly IJobQualityProductionPhase _phase;
        readonly bool _isNewPhase;

        /// <summary>
        /// Gets the caption for this control when it is docked in a TabStrip control: a new phase
        /// and an existing one have captions of their own.
        /// </summary>
        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + (_isNewPhase ? "NEWCAPTION" : "CAPTION")); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="container">The TabStrip that will contain this control.</param>
        /// <param name="dataSource">The data source to be used.</param>
        /// <param name="phase">The phase to be edited.</param>
        /// <param name="isNewPhase">True for a phase not yet saved.</param>
        public EditPhaseControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionPhase phase, bool isNewPhase)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _phase = phase;
            _isNewPhase = isNewPhase;
            tbName.Text = _phase.Name;
            tbDescription.Text = _phase.Description;
            nudPosition.Value = _phase.Position;
            rbQuestionnaireForItem.Checked = (_phase.PhaseType == JobQualityPhaseType.QuestionnaireForItem);
            rbQuestionnaireForJob.Checked = !rbQuestionnaireForItem.Checked;

            EventsProxy.Manager.PhaseDeleted += OnPhaseDeleted;
            Disposed += delegate { EventsProxy.Manager.PhaseDeleted -= OnPhaseDeleted; };
        }

        private void OnPhaseDeleted(object sender, JobQualityPhaseEventArgs e)
        {
            if (e.Phase.Equals(_phase))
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
                _phase.Name = tbName.Text;
                _phase.Description = tbDescription.Text;
                _phase.Position = (int)nudPosition.Value;
                _phase.PhaseType = rbQuestionnaireForItem.Checked
                                       ? JobQualityPhaseType.QuestionnaireForItem
                                       : JobQualityPhaseType.QuestionnaireForJob;

                Cursor = Cursors.WaitCursor;
                try
                {
                    // Save runs before the event and the close. If it throws, nothing is announced
                    // and the tab stays open.
                    _phase.Save();
                    EventsProxy.Manager.RaisePhaseAccepted(this, new JobQualityPhaseEventArgs(_phase));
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

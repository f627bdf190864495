/*
 * Lists quality phases in the grid inherited from ViewListControl and adds a toolbar button that
 * opens the checks of the selected phase. Add and edit call TabStrip.OpenEditPhase.
 * EditPhaseControl raises PhaseAccepted only after a successful save, and this control forwards
 * that event to ItemAccepted. Deletion is refused while a phase still has checks. A finished
 * deletion raises PhaseDeleted, and any EditPhaseControl editing an equal phase closes its tab.
 */
using System;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Phase
{
    /// <summary>
    /// Tab page that lists the quality phases and lets the user add, edit and delete them, and open
    /// the checks of one phase.
    /// </summary>
    public partial class ViewPhaseControl : ViewListControl
    {
        private const string ControlLabelPrefix = "TSIVIEWPHASE_";

        public ViewPhaseControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionPhaseCollection phaseCollection)
            : base(container, dataSource)
        {
            InitializeComponent();
            Bind(ControlLabelPrefix, phaseCollection);
            EventsProxy.Manager.PhaseAccepted += OnPhaseAccepted;
            // Without this removal, the manager would keep the disposed control reachable and keep
            // calling it.
            Disposed += delegate { EventsProxy.Manager.PhaseAccepted -= OnPhaseAccepted; };
        }

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        /// <summary>
        /// The as cast yields null instead of throwing when CurrentItem is null or is not a phase.
        /// </summary>
        private IJobQualityProductionPhase Current
        {
            get { return CurrentItem as IJobQualityProductionPhase; }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETEPHASE; }
        }

        /// <summary>
        /// A phase that still has checks cannot be deleted.
        /// </summary>
        protected override bool CanDelete(object item)
        {
            // For example, a phase with 3 checks returns false and one with 0 checks returns true.
            return ((IJobQualityProductionPhase)item).Checks.Count <= 0;
        }

        protected override void SelectionChanged(object item)
        {
            // The button starts disabled in the designer and is enabled only while the selected
            // item is non-null.
            bindingNavigatorChecksItem.Enabled = (item != null);
        }

        /// <summary>
        /// Opens the checks of the selected phase in a tab of their own.
        /// </summary>
        private void bindingNavigatorChecksItem_Click(object sender, EventArgs e)
        {
            // Read into a local once, so the delegate captures this phase rather than reading
            // Current again.
            IJobQualityProductionPhase phase = Current;
            if (phase != null) Run(delegate { TabStrip.OpenViewCheck(DataSource, phase); });
        }

        private void OnPhaseAccepted(object sender, JobQualityPhaseEventArgs e)
        {
            ItemAccepted(e.Phase);
        }

        protected override void AddNew()
        {
            TabStrip.OpenEditPhase(DataSource, DataSource.CreateJobQualityPhase());
        }

        protected override void Edit(object item)
        {
            TabStrip.OpenEditPhase(DataSource, (IJobQualityProductionPhase)item, false);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionPhase)item).Delete();
        }

        protected override void Deleted(object item)
        {
            EventsProxy.Manager.RaisePhaseDeleted(this, new JobQualityPhaseEventArgs((IJobQualityProductionPhase)item));
        }
    }
}

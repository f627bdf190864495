using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Check
{
    /// <summary>
    /// The check list limited to the checks of one phase, opened from the phase list. A check
    /// saved with another phase leaves the list, and the tab closes when its phase is deleted.
    /// </summary>
    public class ViewCheckByPhaseControl : ViewCheckControl
    {
        private readonly IJobQualityProductionPhase _phase;

        public ViewCheckByPhaseControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionPhase phase)
            : base(container, dataSource, phase.Checks)
        {
            _phase = phase;
            EventsProxy.Manager.PhaseDeleted += OnPhaseDeleted;
            Disposed += delegate { EventsProxy.Manager.PhaseDeleted -= OnPhaseDeleted; };
        }

        /// <summary>
        /// The tab caption names the phase (argument PHASE).
        /// </summary>
        public new string Caption
        {
            get { return Translator.Run("TSIVIEWCHECKBYPHASE_CAPTION", new Translator.Argument("PHASE", _phase.Name)); }
        }

        public IJobQualityProductionPhase Phase
        {
            get { return _phase; }
        }

        protected override void OnCheckAccepted(object sender, JobQualityCheckEventArgs e)
        {
            if (_phase.Equals(e.Check.Phase)) ItemAccepted(e.Check);
            else ItemDeleted(e.Check);
        }

        private void OnPhaseDeleted(object sender, JobQualityPhaseEventArgs e)
        {
            if (e.Phase.Equals(_phase)) TabStrip.CloseTab(this);
        }

        /// <summary>
        /// A check added here starts in this phase.
        /// </summary>
        protected override void AddNew()
        {
            IJobQualityProductionCheck check = DataSource.CreateJobQualityCheck();
            check.Phase = _phase;
            TabStrip.OpenEditCheck(DataSource, check);
        }
    }
}

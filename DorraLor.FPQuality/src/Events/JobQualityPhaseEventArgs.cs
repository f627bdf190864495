using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    /// <summary>
    /// Event data carrying the production phase an event refers to.
    /// </summary>
    public class JobQualityPhaseEventArgs : BaseEventArgs
    {
        #region Private fields

        private readonly IJobQualityProductionPhase _phase;

        #endregion

        #region Public properties

        /// <summary>
        /// Returns the phase given to the constructor; it may be null.
        /// </summary>
        public IJobQualityProductionPhase Phase
        {
            get { return _phase; }
        }

        #endregion

        #region Constructors

        public JobQualityPhaseEventArgs(IJobQualityProductionPhase phase)
        {
            _phase = phase;
        }

        #endregion
    }
}

using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    /// <summary>
    /// Event data carrying the production check an event refers to.
    /// </summary>
    public class JobQualityCheckEventArgs : BaseEventArgs
    {
        #region Private fields

        private readonly IJobQualityProductionCheck _check;

        #endregion

        #region Public properties

        /// <summary>
        /// Returns the check given to the constructor; it may be null.
        /// </summary>
        public IJobQualityProductionCheck Check
        {
            get { return _check; }
        }

        #endregion

        #region Constructors

        public JobQualityCheckEventArgs(IJobQualityProductionCheck check)
        {
            _check = check;
        }

        #endregion
    }
}

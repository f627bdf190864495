using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    /// <summary>
    /// Event data carrying the production account an event refers to.
    /// </summary>
    public class JobQualityAccountEventArgs : BaseEventArgs
    {
        #region Private fields

        private readonly IJobQualityProductionAccount _account;

        #endregion

        #region Public properties

        /// <summary>
        /// Returns the account given to the constructor; it may be null.
        /// </summary>
        public IJobQualityProductionAccount Account
        {
            get { return _account; }
        }

        #endregion

        #region Constructors

        public JobQualityAccountEventArgs(IJobQualityProductionAccount account)
        {
            _account = account;
        }

        #endregion
    }
}

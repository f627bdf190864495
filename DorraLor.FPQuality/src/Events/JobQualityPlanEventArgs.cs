/*
 * Event arguments carrying one production plan, given to the constructor and exposed read-only to
 * JobQualityPlanEventHandler subscribers.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public class JobQualityPlanEventArgs : BaseEventArgs
    {
        #region Private fields

        /// <summary>
        /// Readonly, so the plan reference cannot be replaced after construction, though the object
        /// it refers to may still change.
        /// </summary>
        private readonly IJobQualityProductionPlan _plan;

        #endregion

        #region Public properties

        public IJobQualityProductionPlan Plan
        {
            get { return _plan; }
        }

        #endregion

        #region Constructors

        public JobQualityPlanEventArgs(IJobQualityProductionPlan plan)
        {
            _plan = plan;
        }

        #endregion
    }
}

/*
 * Event arguments carrying one production sampling, given to the constructor and exposed read-only
 * to JobQualitySamplingEventHandler subscribers.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public class JobQualitySamplingEventArgs : BaseEventArgs
    {
        #region Private fields

        /// <summary>
        /// Readonly, so the sampling reference cannot be replaced after construction, though the
        /// object it refers to may still change.
        /// </summary>
        private readonly IJobQualityProductionSampling _sampling;

        #endregion

        #region Public properties

        public IJobQualityProductionSampling Sampling
        {
            get { return _sampling; }
        }

        #endregion

        #region Constructors

        public JobQualitySamplingEventArgs(IJobQualityProductionSampling sampling)
        {
            _sampling = sampling;
        }

        #endregion
    }
}

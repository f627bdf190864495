/*
 * Event arguments carrying one production feature, given to the constructor and exposed read-only
 * to JobQualityFeatureEventHandler subscribers.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public class JobQualityFeatureEventArgs : BaseEventArgs
    {
        #region Private fields

        /// <summary>
        /// Readonly, so the feature reference cannot be replaced after construction, though the
        /// object it refers to may still change.
        /// </summary>
        private readonly IJobQualityProductionFeature _feature;

        #endregion

        #region Public properties

        public IJobQualityProductionFeature Feature
        {
            get { return _feature; }
        }

        #endregion

        #region Constructors

        public JobQualityFeatureEventArgs(IJobQualityProductionFeature feature)
        {
            _feature = feature;
        }

        #endregion
    }
}

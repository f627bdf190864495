/*
 * Event arguments that carry one production nonconformity solution, set once in the constructor
 * and exposed read-only through Solution to handlers.
 */
#region

using DorraLor.DLKData;

#endregion

namespace DorraLor.FPQuality.Events
{
    public class JobQualityNonconformitySolutionEventArgs : BaseEventArgs
    {
        private readonly IJobQualityProductionNonconformitySolution _solution;

        public IJobQualityProductionNonconformitySolution Solution
        {
            get { return _solution; }
        }


        public JobQualityNonconformitySolutionEventArgs(IJobQualityProductionNonconformitySolution solution)
        {
            _solution = solution;
        }
    }
}

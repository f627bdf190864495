/*
 * Carries the production acceptance an event is about, set once at construction and read through
 * Acceptance.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    public class JobQualityAcceptanceEventArgs : BaseEventArgs
    {
        readonly IJobQualityProductionAcceptance _acceptance;
        public IJobQualityProductionAcceptance Acceptance
        {
            get { return _acceptance; }
        }

        public JobQualityAcceptanceEventArgs(IJobQualityProductionAcceptance acceptance)
        {
            _acceptance = acceptance;
        }
    }
}

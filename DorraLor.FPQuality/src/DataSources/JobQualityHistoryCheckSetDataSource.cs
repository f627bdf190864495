using DorraLor.DLKData;

namespace DorraLor.FPQuality.DataSources
{
    /// <summary>
    /// Wraps a set of executed checks (one phase, one verification date) for display.
    /// </summary>
    public class JobQualityHistoryCheckSetDataSource
    {
        #region Attributes

        private readonly IJobQualityHistoryCheckSet _source;
        private readonly int _id;

        #endregion

        #region Properties

        public IJobQualityHistoryCheckSet Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Order of the set in the job's history, given by the owning collection.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        public string Phase
        {
            get { return _source.Phase.Name; }
        }

        public JobQualityPhaseType PhaseType
        {
            get { return _source.Phase.PhaseType; }
        }

        /// <summary>
        /// The group title: the translated template with the verification date.
        /// </summary>
        public string Description
        {
            get { return Translator.LabelJOBQUALITYSETDESCRIPTION(_source.VerificationDate.ToString("g")); }
        }

        #endregion

        #region Constructors, destructors, intitialization

        public JobQualityHistoryCheckSetDataSource(IJobQualityHistoryCheckSet source, int id)
        {
            _source = source;
            _id = id;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The checks of the set, leaving out those whose status flag is true.
        /// </summary>
        public JobQualityHistoryCheckDataSourceCollection FilterCheckByStatus(bool compliant, bool notCompliant,
            bool notCompliantSolved, bool notVerified, bool notExecuted)
        {
            JobQualityHistoryCheckDataSourceCollection result = new JobQualityHistoryCheckDataSourceCollection();
            foreach (IJobQualityHistoryCheckExec check in _source.Checks)
            {
                bool excluded;
                switch (check.Status)
                {
                    case JobQualityCheckStatus.Compliant: excluded = compliant; break;
                    case JobQualityCheckStatus.NotCompliant: excluded = notCompliant; break;
                    case JobQualityCheckStatus.NotCompliantSolved: excluded = notCompliantSolved; break;
                    case JobQualityCheckStatus.NotVerified: excluded = notVerified; break;
                    default: excluded = notExecuted; break;
                }
                if (!excluded)
                {
                    result.Add(new JobQualityHistoryCheckDataSource(check));
                }
            }
            return result;
        }

        #endregion
    }
}

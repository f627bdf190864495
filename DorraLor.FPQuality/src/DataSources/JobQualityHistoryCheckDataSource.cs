using DorraLor.DLKData;

namespace DorraLor.FPQuality.DataSources
{
    /// <summary>
    /// Wraps one executed check for display. Entities deleted since the check was recorded are
    /// null in the source and show as empty text.
    /// </summary>
    public class JobQualityHistoryCheckDataSource
    {
        #region Attributes

        private readonly IJobQualityHistoryCheckExec _source;

        #endregion

        #region Properties

        public IJobQualityHistoryCheckExec Source
        {
            get { return _source; }
        }

        public IJob Job
        {
            get { return _source.Job; }
        }

        /// <summary>
        /// The job item checked; null for a check of the whole job.
        /// </summary>
        public JobProductionItemInfo JobItemInfo
        {
            get { return _source.JobItemInfo; }
        }

        public string Name
        {
            get { return _source.Name; }
        }

        public string Description
        {
            get { return _source.Description; }
        }

        public string Sampling
        {
            get { return _source.Sampling == null ? string.Empty : _source.Sampling.Description; }
        }

        public string StatusDescription
        {
            get { return Translator.Run(_source.Status); }
        }

        /// <summary>
        /// A check never executed has no verification date to show.
        /// </summary>
        public string VerificationDateDescription
        {
            get
            {
                if (_source.Status == JobQualityCheckStatus.NotExecuted)
                    return string.Empty;
                return _source.VerificationDate.ToString("g");
            }
        }

        public string Phase
        {
            get { return _source.Phase == null ? string.Empty : _source.Phase.Name; }
        }

        public string Account
        {
            get { return _source.Account == null ? string.Empty : _source.Account.Name; }
        }

        public string Nonconformity
        {
            get { return _source.Nonconformity == null ? string.Empty : _source.Nonconformity.Name; }
        }

        public string NonconformitySolution
        {
            get { return _source.NonconformitySolution == null ? string.Empty : _source.NonconformitySolution.Name; }
        }

        public string Note
        {
            get { return _source.Note ?? string.Empty; }
        }

        #endregion

        #region Constructors, destructors, intitialization

        public JobQualityHistoryCheckDataSource(IJobQualityHistoryCheckExec source)
        {
            _source = source;
        }

        #endregion
    }
}

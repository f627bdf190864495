using DorraLor.DLKData;

namespace DorraLor.FPQuality.DataSources
{
    /// <summary>
    /// Wraps a check mapped onto a job, or onto one of its items, for the check plan.
    /// </summary>
    public class JobQualityProductionCheckMappedDataSource
    {
        #region Attributes

        private readonly IJobQualityProductionCheckMapped _source;

        #endregion

        #region Properties

        public IJobQualityProductionCheckMapped Source
        {
            get { return _source; }
        }

        public int PhasePosition
        {
            get { return _source.Phase.Position; }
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
        /// False for a check of the whole job.
        /// </summary>
        public bool IsJobItemInfoValid
        {
            get { return _source.JobItemInfo != null; }
        }

        public int JobItemInfoID
        {
            get { return _source.JobItemInfo.ID; }
        }

        /// <summary>
        /// The item's type and name, or the no-info label for a check of the whole job.
        /// </summary>
        public string JobItemInfo
        {
            get
            {
                if (!IsJobItemInfoValid) return Translator.LabelNOINFO;
                return string.Format("{0} {1}", _source.JobItemInfo.TypeDescription, _source.JobItemInfo.Name);
            }
        }

        public int Position
        {
            get { return _source.Position; }
        }

        public string Name
        {
            get { return _source.Name; }
        }

        public string Description
        {
            get { return _source.Description; }
        }

        #endregion

        #region Constructors, destructors, intitialization

        public JobQualityProductionCheckMappedDataSource(IJobQualityProductionCheckMapped source)
        {
            _source = source;
        }

        #endregion
    }
}

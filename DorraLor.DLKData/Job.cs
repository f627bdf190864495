/*
 * Job holds one JOB row that the data source reads; its constructor takes the row values in the
 * order of Columns, and GetValues returns them in that same order for an INSERT. GetItems queries
 * JOBITEM directly on every call. The mapped checks and the history are built by the data source,
 * which is passed this job. The three small classes that follow only carry those results. A mapped
 * check reads its phase, name, description and position from its Check each time, so Check must be
 * set before they are read.
 */
using System;
using System.Collections.Generic;

namespace DorraLor.DLKData
{
    /// <summary>A row of JOB.</summary>
    internal class Job : IJob
    {
        /// <summary>
        /// The constructor reads r[0]..r[8] and GetValues writes its values in this column order,
        /// so a column added here must be added to both at the same index.
        /// </summary>
        internal const string Columns = "CODE, FULLCODE, NAME, DESCRIPTION, CUSTOMER, SITE, STATUS, STARTPRODUCTIONDATE, ENDPRODUCTIONDATE";

        private readonly DLKitDataSource _dataSource;

        internal Job(DLKitDataSource dataSource, object[] r)
        {
            _dataSource = dataSource;
            Code = Convert.ToInt32(r[0]);
            FullCode = (string)r[1];
            Name = (string)r[2];
            Description = (string)r[3];
            Customer = (string)r[4];
            Site = (string)r[5];
            Status = (JobStatus)Convert.ToInt32(r[6]);
            // A null date column becomes DateTime.MinValue, and GetValues later writes that value
            // back rather than null.
            StartProductionDate = r[7] == null ? DateTime.MinValue : (DateTime)r[7];
            EndProductionDate = r[8] == null ? DateTime.MinValue : (DateTime)r[8];
        }

        public int Code { get; private set; }
        public string FullCode { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Customer { get; private set; }
        public string Site { get; private set; }
        public JobStatus Status { get; private set; }
        public DateTime StartProductionDate { get; set; }
        public DateTime EndProductionDate { get; set; }

        public JobProductionItemInfo[] GetItems()
        {
            var items = new List<JobProductionItemInfo>();
            // Each call runs the query again, with @p0 bound to Code; nothing is cached, and the
            // items come back in ID order.
            foreach (object[] r in _dataSource.Query("SELECT ID, ITEMTYPE, NAME, DESCRIPTION FROM JOBITEM WHERE JOBCODE = @p0 ORDER BY ID", Code))
            {
                // The columns arrive as ID, ITEMTYPE, NAME, DESCRIPTION, and the stored integer
                // item type is cast to JobItemType.
                items.Add(new JobProductionItemInfo(Convert.ToInt32(r[0]), (JobItemType)Convert.ToInt32(r[1]), (string)r[2], (string)r[3]));
            }
            return items.ToArray();
        }

        public JobQualityProductionCheckMappedCollection GetQualityCheckMapped()
        {
            return _dataSource.GetQualityCheckMapped(this);
        }

        public JobQualityHistoryCheckSetCollection GetQualitySetHistory()
        {
            return _dataSource.GetQualitySetHistory(this);
        }

        /// <summary>Values for INSERT in the order of Columns.</summary>
        internal object[] GetValues()
        {
            // Status is stored as its integer value, the same value the constructor casts back.
            return new object[] { Code, FullCode, Name, Description, Customer, Site, (int)Status, StartProductionDate, EndProductionDate };
        }

        public override bool Equals(object obj)
        {
            Job other = obj as Job;
            // Equality is by row, not by instance: two Job objects read separately from the same
            // store with Code 12 are equal, while the same code under a different connection
            // string is not.
            return other != null && other.Code == Code && other._dataSource.ConnectionString == _dataSource.ConnectionString;
        }

        public override int GetHashCode()
        {
            // Uses Code alone, which stays consistent with Equals because equal jobs always share
            // a Code; jobs from different stores with the same code only share a bucket.
            return Code;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    internal class JobQualityCheckMapped : IJobQualityProductionCheckMapped
    {
        public IJob Job { get; internal set; }
        public IJobQualityProductionCheck Check { get; internal set; }
        /// <summary>
        /// Phase, Name, Description and Position all come from Check, so reading any of them with
        /// Check still null throws NullReferenceException.
        /// </summary>
        public IJobQualityProductionPhase Phase { get { return Check.Phase; } }
        public IJobQualityProductionPlan Plan { get; internal set; }
        public JobProductionItemInfo JobItemInfo { get; internal set; }
        public string Name { get { return Check.Name; } }
        public string Description { get { return Check.Description; } }
        public int Position { get { return Check.Position; } }
    }

    internal class JobQualityHistoryCheckSet : IJobQualityHistoryCheckSet
    {
        public IJob Job { get; internal set; }
        public IJobQualityProductionPhase Phase { get; internal set; }
        public DateTime VerificationDate { get; internal set; }
        public JobQualityHistoryCheckExecCollection Checks { get; internal set; }
    }

    internal class JobQualityHistoryCheckExec : IJobQualityHistoryCheckExec
    {
        public IJob Job { get; internal set; }
        public IJobQualityProductionCheck Check { get; internal set; }
        public IJobQualityProductionPhase Phase { get; internal set; }
        /// <summary>
        /// Check is null when the check has been deleted since execution, and Name and Description
        /// are then null too.
        /// </summary>
        public string Name { get { return Check == null ? null : Check.Name; } }
        public string Description { get { return Check == null ? null : Check.Description; } }
        public JobQualityCheckStatus Status { get; internal set; }
        public IJobQualityProductionSampling Sampling { get; internal set; }
        public IJobQualityProductionAccount Account { get; internal set; }
        public DateTime VerificationDate { get; internal set; }
        public JobProductionItemInfo JobItemInfo { get; internal set; }
        public IJobQualityProductionNonconformity Nonconformity { get; internal set; }
        public IJobQualityProductionNonconformitySolution NonconformitySolution { get; internal set; }
        public string Note { get; internal set; }
    }
}

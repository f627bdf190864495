/*
 * Holds display wrappers for a job's quality history check sets, built from a source collection in
 * its enumeration order. Callers can list the distinct phase names, sort by phase position, then
 * phase name, then verification date, look up a set by id, or take filtered copies by phase name
 * or phase type. The filters return new collections that share the same wrapper objects rather
 * than copies of them.
 */
using System;
using System.Collections.Generic;
using DorraLor.DLKData;

namespace DorraLor.FPQuality.DataSources
{
    public class JobQualityHistoryCheckSetDataSourceCollection : List<JobQualityHistoryCheckSetDataSource>
    {
        #region Public properties

        /// <summary>
        /// Distinct phase names in order of first appearance, compared by exact case-sensitive
        /// string equality, so phases "A", "B", "A" yield "A", "B"; an empty collection yields an
        /// empty array.
        /// </summary>
        public string[] Phases
        {
            get
            {
                List<string> items = new List<string>();
                string itemValue;
                foreach (JobQualityHistoryCheckSetDataSource item in this)
                {
                    itemValue = item.Phase;
                    if (!items.Contains(itemValue))
                    {
                        items.Add(itemValue);
                    }
                }
                return items.ToArray();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Orders by phase position first, so position 1 sorts before position 2 whatever the
        /// names; equal positions fall back to a culture-sensitive phase name comparison, and only
        /// equal names are ordered by verification date.
        /// </summary>
        private int Compare(JobQualityHistoryCheckSetDataSource x, JobQualityHistoryCheckSetDataSource y)
        {
            IJobQualityHistoryCheckSet xHistory = x.Source;
            IJobQualityHistoryCheckSet yHistory = y.Source;
            if (xHistory.Phase.Position < yHistory.Phase.Position)
            {
                return -1;
            }
            if (xHistory.Phase.Position > yHistory.Phase.Position)
            {
                return 1;
            }
            int result = String.Compare(xHistory.Phase.Name, yHistory.Phase.Name);
            if (result == 0)
            {
                return DateTime.Compare(xHistory.VerificationDate, yHistory.VerificationDate);
            }
            return result;
        }

        #endregion

        #region Public methods

        public JobQualityHistoryCheckSetDataSourceCollection()
        {

        }

        public JobQualityHistoryCheckSetDataSourceCollection(JobQualityHistoryCheckSetCollection sets)
        {
            // Each wrapper receives a zero-based counter in the source's enumeration order, so the
            // third set gets 2.
            int i = 0;
            foreach (IJobQualityHistoryCheckSet set in sets)
            {
                this.Add(new JobQualityHistoryCheckSetDataSource(set, i++));
            }
        }

        /// <summary>
        /// Hides List.Sort, so a call made through a List&lt;T&gt; reference runs the parameterless
        /// base sort instead of this one; items that compare equal may change their relative order.
        /// </summary>
        public new void Sort()
        {
            base.Sort(Compare);
        }

        /// <summary>
        /// Linear scan that returns the first wrapper whose Id matches, or null when none does.
        /// </summary>
        public JobQualityHistoryCheckSetDataSource GetSetById(int id)
        {
            foreach (JobQualityHistoryCheckSetDataSource item in this)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        public JobQualityHistoryCheckSetDataSourceCollection FilterByPhase(string phase)
        {
            JobQualityHistoryCheckSetDataSourceCollection result = new JobQualityHistoryCheckSetDataSourceCollection();
            foreach (JobQualityHistoryCheckSetDataSource item in this)
            {
                if (item.Phase == phase)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        public JobQualityHistoryCheckSetDataSourceCollection FilterByPhaseType(JobQualityPhaseType phaseType)
        {
            JobQualityHistoryCheckSetDataSourceCollection result = new JobQualityHistoryCheckSetDataSourceCollection();
            foreach (JobQualityHistoryCheckSetDataSource item in this)
            {
                if (item.PhaseType == phaseType)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        #endregion
    }
}

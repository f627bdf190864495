/*
 * Wraps mapped quality checks as data sources and sorts them into phase-then-check order. The
 * constructor adds one wrapper per check in input order. Sort orders with Compare: by phase
 * position, then phase name, then, for two questionnaire-for-item checks that both have valid item
 * info, by item info ID, and finally by check position and case-insensitive check name.
 */
using System.Collections.Generic;
using DorraLor.DLKData;

namespace DorraLor.FPQuality.DataSources
{
    public class JobQualityProductionCheckMappedDataSourceCollection : List<JobQualityProductionCheckMappedDataSource>
    {
        /// <summary>
        /// Phase names compare case-sensitively, check names not. Example: same phase position and
        /// name, both questionnaire-for-item with valid info, IDs 3 and 5 give -1 whatever their
        /// positions; otherwise position decides before name.
        /// </summary>
        int Compare(JobQualityProductionCheckMappedDataSource x, JobQualityProductionCheckMappedDataSource y)
        {
            // Posizione Fase
            if (x.PhasePosition < y.PhasePosition) return -1;
            if (x.PhasePosition > y.PhasePosition) return 1;
            // Descrizione Fase
            int r = string.Compare(x.Phase, y.Phase);
            if (r == 0)
            {
                // Informazioni Lavorazione
                if (x.PhaseType == JobQualityPhaseType.QuestionnaireForItem && y.PhaseType == JobQualityPhaseType.QuestionnaireForItem)
                {
                    if (x.IsJobItemInfoValid && y.IsJobItemInfoValid)
                    {
                        if (x.JobItemInfoID < y.JobItemInfoID) return -1;
                        if (x.JobItemInfoID > y.JobItemInfoID) return 1;

                        if (x.Position < y.Position) return -1;
                        if (x.Position > y.Position) return 1;

                        return string.Compare(x.Name, y.Name, true);
                    }
                }

                // Posizione Controllo nella Fase
                if (x.Position < y.Position) return -1;
                if (x.Position > y.Position) return 1;

                // Descrizione Controllo
                return string.Compare(x.Name, y.Name, true);
            }

            return r;
        }

        public JobQualityProductionCheckMappedDataSourceCollection()
        {
        }

        public JobQualityProductionCheckMappedDataSourceCollection(JobQualityProductionCheckMappedCollection checkCollection)
        {
            foreach (IJobQualityProductionCheckMapped check in checkCollection)
            {
                Add(new JobQualityProductionCheckMappedDataSource(check));
            }
        }

        /// <summary>
        /// Sorts in place with Compare rather than the item type's default comparer.
        /// </summary>
        public void Sort()
        {
            Sort(Compare);
        }
    }
}

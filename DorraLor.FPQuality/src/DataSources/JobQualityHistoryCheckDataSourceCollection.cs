/*
 * A plain generic list of history-check data sources with nothing added.
 */
using System.Collections.Generic;

namespace DorraLor.FPQuality.DataSources
{
    public class JobQualityHistoryCheckDataSourceCollection : List<JobQualityHistoryCheckDataSource>
    {
        public JobQualityHistoryCheckDataSourceCollection()
        {
        }
    }
}

using System;
using DorraLor.FPQuality.DataSources;

namespace DorraLor.FPQuality.Forms.Check
{
    /// <summary>
    /// Property sheet of a check executed on an item of a job gone to history.
    /// </summary>
    public class JobItemInfoHistoryCheckPropertyForm : CheckPropertyForm
    {
        public JobItemInfoHistoryCheckPropertyForm(JobQualityHistoryCheckDataSource check, string qualityPath)
            : base("JOBITEMINFOHISTORYCHECKPROPERTYFORM_CAPTION", check, qualityPath)
        {
        }

        protected override void AddJobRows()
        {
            AddRow("JOBSTATUS", String.Format("{0} [{1}]", Translator.LabelJOBCOMPLETED, Check.Job.EndProductionDate.ToShortDateString()));
            AddJobItemRows();
        }
    }
}

using DorraLor.FPQuality.DataSources;

namespace DorraLor.FPQuality.Forms.Check
{
    /// <summary>
    /// Property sheet of a check executed on an item of a job still in production.
    /// </summary>
    public class JobItemInfoProductionCheckPropertyForm : CheckPropertyForm
    {
        public JobItemInfoProductionCheckPropertyForm(JobQualityHistoryCheckDataSource check, string qualityPath)
            : base("JOBITEMINFOPRODUCTIONCHECKPROPERTYFORM_CAPTION", check, qualityPath)
        {
        }

        protected override void AddJobRows()
        {
            AddRow("JOBSTATUS", Translator.LabelJOBPROGRESS);
            AddJobItemRows();
        }
    }
}

using DorraLor.FPQuality.DataSources;

namespace DorraLor.FPQuality.Forms.Check
{
    /// <summary>
    /// Property sheet of a check executed on the whole job.
    /// </summary>
    public class JobCheckPropertyForm : CheckPropertyForm
    {
        public JobCheckPropertyForm(JobQualityHistoryCheckDataSource check, string qualityPath)
            : base("JOBCHECKPROPERTYFORM_CAPTION", check, qualityPath)
        {
        }
    }
}

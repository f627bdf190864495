/*
 * Event arguments that carry one production utensil, stored at construction and exposed read-only
 * through Utensil.
 */
#region

using DorraLor.DLKData;

#endregion

namespace DorraLor.FPQuality.Events
{
    public class JobQualityUtensilEventArgs : BaseEventArgs
    {
        private readonly IJobQualityProductionUtensil _utensil;

        public IJobQualityProductionUtensil Utensil
        {
            get { return _utensil; }
        }


        public JobQualityUtensilEventArgs(IJobQualityProductionUtensil utensil)
        {
            _utensil = utensil;
        }
    }
}

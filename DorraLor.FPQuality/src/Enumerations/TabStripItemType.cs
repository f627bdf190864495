/*
 * Kinds of tab strip item, mostly paired as view and edit variants per quality entity, plus job
 * import, job list and report views.
 */
namespace DorraLor.FPQuality.Enumerations
{
    public enum TabStripItemType
    {
        /// <summary>
        /// None is zero, so it is the default value of any unassigned TabStripItemType.
        /// </summary>
        None,
        ViewAccount,
        EditAccount,
        ViewCheck,
        ViewCheckByPhase,
        EditCheck,
        ViewFeature,
        EditFeature,
        ViewReference,
        EditReference,
        ViewAcceptance,
        EditAcceptance,
        ViewSampling,
        EditSampling,
        ViewUtensil,
        EditUtensil,
        ViewPhase,
        EditPhase,
        ViewPlan,
        EditPlan,
        ViewNonconformity,
        EditNonconformity,
        ViewNonconformitySolution,
        EditNonconformitySolution,
        ImportJob,
        ViewJobProduction,
        ViewJobHistory,
        ViewJobAll,
        ViewHistoryCheck,
        ViewHistoryCheckReport,
        ViewCheckPlanReport
    }
}

/*
 * Names a concrete list type for each quality entity interface and for the history of check sets
 * and check runs. Each one is a plain List of the interface with nothing added, so callers get a
 * distinct type and every List member.
 */
using System.Collections.Generic;

namespace DorraLor.DLKData
{
    /// <summary>
    /// The data source fills these with its entity classes one item at a time, because a List of a
    /// class cannot be passed where a List of its interface is expected.
    /// </summary>
    public class JobQualityProductionAccountCollection : List<IJobQualityProductionAccount> { }
    public class JobQualityProductionCheckCollection : List<IJobQualityProductionCheck> { }
    public class JobQualityProductionFeatureCollection : List<IJobQualityProductionFeature> { }
    public class JobQualityProductionDocumentCollection : List<IJobQualityProductionDocument> { }
    public class JobQualityProductionAcceptanceCollection : List<IJobQualityProductionAcceptance> { }
    public class JobQualityProductionSamplingCollection : List<IJobQualityProductionSampling> { }
    public class JobQualityProductionUtensilCollection : List<IJobQualityProductionUtensil> { }
    public class JobQualityProductionPhaseCollection : List<IJobQualityProductionPhase> { }
    public class JobQualityProductionPlanCollection : List<IJobQualityProductionPlan> { }
    public class JobQualityProductionNonconformityCollection : List<IJobQualityProductionNonconformity> { }
    public class JobQualityProductionNonconformitySolutionCollection : List<IJobQualityProductionNonconformitySolution> { }
    public class JobQualityProductionCheckMappedCollection : List<IJobQualityProductionCheckMapped> { }
    public class JobQualityHistoryCheckSetCollection : List<IJobQualityHistoryCheckSet> { }
    public class JobQualityHistoryCheckExecCollection : List<IJobQualityHistoryCheckExec> { }
}

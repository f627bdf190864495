using System;
using System.Collections.Generic;

namespace DorraLor.DLKData
{
    /// <summary>
    /// A job of a store. Code is the job manager's number of the job; Status is Production or History.
    /// </summary>
    public interface IJob
    {
        int Code { get; }
        string FullCode { get; }
        string Name { get; }
        string Description { get; }
        string Customer { get; }
        string Site { get; }
        JobStatus Status { get; }
        DateTime StartProductionDate { get; set; }
        DateTime EndProductionDate { get; set; }
        /// <summary>The job's items.</summary>
        JobProductionItemInfo[] GetItems();
        /// <summary>The checks mapped onto the job and its items.</summary>
        JobQualityProductionCheckMappedCollection GetQualityCheckMapped();
        /// <summary>The executed checks, in sets of one phase and one verification date.</summary>
        JobQualityHistoryCheckSetCollection GetQualitySetHistory();
    }

    /// <summary>Saved (inserted or updated) and deleted in the store it came from.</summary>
    public interface IJobQualityProductionEntity
    {
        void Save();
        void Delete();
    }

    public interface IJobQualityProductionAccount : IJobQualityProductionEntity
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>Must not be empty when saved (JobQualityAccountPasswordException).</summary>
        string Password { get; set; }
    }

    public interface IJobQualityProductionFeature : IJobQualityProductionEntity
    {
        string Description { get; set; }
        /// <summary>Checks that use the feature.</summary>
        int ChecksCount { get; }
    }

    public interface IJobQualityProductionAcceptance : IJobQualityProductionEntity
    {
        string Description { get; set; }
        /// <summary>Checks that use the acceptance.</summary>
        int ChecksCount { get; }
    }

    public interface IJobQualityProductionSampling : IJobQualityProductionEntity
    {
        string Description { get; set; }
        /// <summary>Share of the items checked, 0..1.</summary>
        double Frequency { get; set; }
    }

    /// <summary>A reference document: a file under the store's QualityRoot.</summary>
    public interface IJobQualityProductionDocument : IJobQualityProductionEntity
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>Path relative to QualityRoot.</summary>
        string FileName { get; set; }
        /// <summary>QualityRoot joined with FileName.</summary>
        string FullFileName { get; }
    }

    public interface IJobQualityProductionUtensil : IJobQualityProductionEntity
    {
        string Name { get; set; }
        string Description { get; set; }
        DateTime Expiration { get; set; }
        /// <summary>False when the utensil does not expire (Expiration is then not stored).</summary>
        bool IsExpirationValid { get; set; }
    }

    public interface IJobQualityProductionPhase : IJobQualityProductionEntity
    {
        string Name { get; set; }
        string Description { get; set; }
        int Position { get; set; }
        JobQualityPhaseType PhaseType { get; set; }
        /// <summary>The checks of the phase, read from the store on each access.</summary>
        JobQualityProductionCheckCollection Checks { get; }
    }

    public interface IJobQualityProductionCheck : IJobQualityProductionEntity
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>Position within the phase.</summary>
        int Position { get; set; }
        /// <summary>Undefined for a check of the whole job.</summary>
        JobItemType JobItemType { get; set; }
        string JobItemTypeDescription { get; }
        IJobQualityProductionPhase Phase { get; set; }
        IJobQualityProductionFeature Feature { get; set; }
        IJobQualityProductionDocument Document { get; set; }
        IJobQualityProductionAcceptance Acceptance { get; set; }
        IJobQualityProductionSampling Sampling { get; set; }
        IJobQualityProductionUtensil Utensil { get; set; }
    }

    public interface IJobQualityProductionPlan : IJobQualityProductionEntity
    {
        string Name { get; set; }
        string Description { get; set; }
        JobItemType JobItemType { get; set; }
        JobQualityPlanOption Option { get; set; }
        /// <summary>The phases of the linked checks, by position.</summary>
        JobQualityProductionPhaseCollection Phases { get; }
        JobQualityProductionCheckCollection GetChecks(IJobQualityProductionPhase phase);
        /// <summary>Links the checks; stored by Save.</summary>
        void AddCheck(List<IJobQualityProductionCheck> checks);
        /// <summary>Unlinks the checks; stored by Save.</summary>
        void RemoveCheck(List<IJobQualityProductionCheck> checks);
    }

    public interface IJobQualityProductionNonconformity : IJobQualityProductionEntity
    {
        string Name { get; set; }
        string Description { get; set; }
    }

    public interface IJobQualityProductionNonconformitySolution : IJobQualityProductionEntity
    {
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>The nonconformity the solution solves.</summary>
        IJobQualityProductionNonconformity Nonconformity { get; set; }
    }

    /// <summary>A check mapped onto a job (JobItemInfo null) or onto one of its items.</summary>
    public interface IJobQualityProductionCheckMapped
    {
        IJob Job { get; }
        IJobQualityProductionCheck Check { get; }
        IJobQualityProductionPhase Phase { get; }
        IJobQualityProductionPlan Plan { get; }
        JobProductionItemInfo JobItemInfo { get; }
        string Name { get; }
        string Description { get; }
        int Position { get; }
    }

    /// <summary>The checks executed in one phase on one verification date.</summary>
    public interface IJobQualityHistoryCheckSet
    {
        IJob Job { get; }
        IJobQualityProductionPhase Phase { get; }
        DateTime VerificationDate { get; }
        JobQualityHistoryCheckExecCollection Checks { get; }
    }

    /// <summary>
    /// One executed check as the shop floor recorded it; entities deleted since then are null.
    /// </summary>
    public interface IJobQualityHistoryCheckExec
    {
        IJob Job { get; }
        IJobQualityProductionCheck Check { get; }
        IJobQualityProductionPhase Phase { get; }
        string Name { get; }
        string Description { get; }
        JobQualityCheckStatus Status { get; }
        IJobQualityProductionSampling Sampling { get; }
        IJobQualityProductionAccount Account { get; }
        DateTime VerificationDate { get; }
        /// <summary>The job item checked; null for a check of the whole job.</summary>
        JobProductionItemInfo JobItemInfo { get; }
        IJobQualityProductionNonconformity Nonconformity { get; }
        IJobQualityProductionNonconformitySolution NonconformitySolution { get; }
        string Note { get; }
    }
}

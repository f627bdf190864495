using System;

namespace DorraLor.DLKData
{
    /// <summary>
    /// Which jobs a list holds; a job's own status is Production or History.
    /// </summary>
    [Flags]
    public enum JobStatus
    {
        Undefined = 0,
        Production = 1,
        History = 2,
        All = Production | History
    }

    /// <summary>
    /// How jobs are imported (DLKit.ini ImportLevel): assembly only, or with full quality management.
    /// </summary>
    public enum JobImportType
    {
        None = 0,
        Assembly = 1,
        Quality = 2
    }

    /// <summary>
    /// The program that manages the source jobs (DLKit.ini DataManager); each has its section in DLKit.ini.
    /// </summary>
    public enum JobDataManagerType
    {
        File = 0,
        FPPro = 1,
        FPAssemblyDriver = 2
    }

    /// <summary>
    /// Type of a job item; Undefined stands for the job as a whole.
    /// </summary>
    public enum JobItemType
    {
        Undefined = 0,
        Pipe = 1,
        Fitting = 2,
        Valve = 3,
        Spool = 4
    }

    [Flags]
    public enum JobQualityPlanOption
    {
        None = 0,
        OptionDefault = 1
    }

    /// <summary>
    /// A phase's questionnaire is filled once for the job or once for each job item.
    /// </summary>
    public enum JobQualityPhaseType
    {
        QuestionnaireForJob = 0,
        QuestionnaireForItem = 1
    }

    /// <summary>
    /// Status of an executed check, as the shop-floor program stores it (the number is the stored value).
    /// </summary>
    public enum JobQualityCheckStatus
    {
        NotExecuted = 0,
        Compliant = 1,
        NotCompliant = 2,
        NotCompliantSolved = 3,
        NotVerified = 4
    }
}

using System;

namespace DorraLor.DLKData
{
    /// <summary>
    /// The events of a data source's operations, raised on the thread that called the operation.
    /// </summary>
    public class DLKitEventManager
    {
        public event EventHandler<JobEventArgs> ProcessBegin;
        public event EventHandler<JobEventProgressArgs> ProcessProgress;
        public event EventHandler<JobEventCompleteArgs> ProcessComplete;
        public event EventHandler<JobEventInsertJobArgs> InsertJob;
        public event EventHandler<JobEventExportJobArgs> ExportJob;
        public event EventHandler<JobEventUpgradeSaveBackupErrorArgs> UpgradeSaveBackupError;

        internal void OnBegin(object sender) { ProcessBegin?.Invoke(sender, new JobEventArgs()); }

        internal void OnProgress(object sender, double progress, string description)
        {
            ProcessProgress?.Invoke(sender, new JobEventProgressArgs(progress, description));
        }

        internal void OnComplete(object sender, Exception ex, bool cancelled)
        {
            ProcessComplete?.Invoke(sender, new JobEventCompleteArgs(ex, cancelled));
        }

        internal void OnInsertJob(object sender, JobEventInsertJobArgs e) { InsertJob?.Invoke(sender, e); }

        internal void OnExportJob(object sender, JobEventExportJobArgs e) { ExportJob?.Invoke(sender, e); }

        internal void OnUpgradeSaveBackupError(object sender, JobEventUpgradeSaveBackupErrorArgs e)
        {
            UpgradeSaveBackupError?.Invoke(sender, e);
        }
    }

    public class JobEventArgs : EventArgs
    {
    }

    public class JobEventProgressArgs : JobEventArgs
    {
        public JobEventProgressArgs(double progress, string eventDescription)
        {
            Progress = progress;
            EventDescription = eventDescription;
        }

        /// <summary>Fraction done, 0..1.</summary>
        public double Progress { get; private set; }
        public string EventDescription { get; private set; }
    }

    public class JobEventCompleteArgs : JobEventArgs
    {
        public JobEventCompleteArgs(Exception exception, bool cancelled)
        {
            Exception = exception;
            Cancelled = cancelled;
        }

        public Exception Exception { get; private set; }
        public bool Cancelled { get; private set; }
    }

    /// <summary>
    /// Raised before a job is written into the target store; the handler may change the job's dates.
    /// </summary>
    public class JobEventInsertJobArgs : JobEventArgs
    {
        public JobEventInsertJobArgs(IJob job, bool exists)
        {
            Job = job;
            Exists = exists;
        }

        public IJob Job { get; private set; }
        /// <summary>The target store already holds a job of that name.</summary>
        public bool Exists { get; private set; }
        public bool Cancel { get; set; }
        /// <summary>Replace the existing job (otherwise an existing job is left as it is).</summary>
        public bool Replace { get; set; }
        /// <summary>On replace, erase also the quality data of the existing job.</summary>
        public bool DeleteQuality { get; set; }
    }

    /// <summary>
    /// Raised before a job is moved to history or erased; the handler may change the job's end date.
    /// </summary>
    public class JobEventExportJobArgs : JobEventArgs
    {
        public JobEventExportJobArgs(IJob job, int checkNotCompliant, int checkNotVerified)
        {
            Job = job;
            CheckNotCompliant = checkNotCompliant;
            CheckNotVerified = checkNotVerified;
        }

        public IJob Job { get; private set; }
        public int CheckNotCompliant { get; private set; }
        public int CheckNotVerified { get; private set; }
        public bool Cancel { get; set; }
    }

    public class JobEventUpgradeSaveBackupErrorArgs : JobEventArgs
    {
        public JobEventUpgradeSaveBackupErrorArgs(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; private set; }
        /// <summary>Stop the upgrade; otherwise it goes on without a backup.</summary>
        public bool Cancel { get; set; }
    }
}

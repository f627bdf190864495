/*
 * Reads and writes a DLKit PostgreSQL store through short-lived pooled Npgsql connections: every
 * query helper opens its own connection, and only InTransaction groups statements under one
 * commit. Public operations that change data go through Process, which brackets them with
 * ProcessBegin and ProcessComplete on this instance's event manager and lets handlers (InsertJob,
 * ExportJob, UpgradeSaveBackupError) decide before writing. Copy operations read from this store
 * and write on the target store's connection, yet raise their events on the source's manager.
 * Upgrade compares the stored version with SchemaVersion, may back up with pg_dump, then runs the
 * embedded script and rewrites the version row in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Npgsql;

namespace DorraLor.DLKData
{
    /// <summary>
    /// A PostgreSQL store with the DLKit schema: the DLKit store, or the job manager's store the
    /// driver imports from. Operations that change jobs raise the EventManager's events on the
    /// calling thread: ProcessBegin, then ProcessProgress, InsertJob, ExportJob or
    /// UpgradeSaveBackupError, then ProcessComplete (with the exception, which is also thrown).
    /// </summary>
    public partial class DLKitDataSource
    {
        /// <summary>The schema version this library reads and Upgrade writes.</summary>
        public static readonly Version SchemaVersion = new Version(1, 0);

        private readonly DLKitDataConfiguration _configuration;
        /// <summary>
        /// Each data source has its own event manager, so handlers for SaveJobWithName and
        /// SaveJobFittingCategory must be attached to the source, not the target, since both raise
        /// events here while writing the target.
        /// </summary>
        private readonly DLKitEventManager _eventManager = new DLKitEventManager();

        private DLKitDataSource(DLKitDataConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>A data source on the configured store; with testVersion, TestVersion is called first.</summary>
        public static DLKitDataSource Create(DLKitDataConfiguration configuration, bool testVersion = false)
        {
            DLKitDataSource dataSource = new DLKitDataSource(configuration);
            // TestVersion runs outside Process, so a version mismatch throws here without
            // ProcessBegin or ProcessComplete being raised.
            if (testVersion) dataSource.TestVersion();
            return dataSource;
        }

        public DLKitEventManager EventManager
        {
            get { return _eventManager; }
        }

        /// <summary>The folder of the quality documents.</summary>
        public string QualityRoot
        {
            get { return _configuration.QualityRoot; }
        }

        internal string ConnectionString
        {
            get { return _configuration.ConnectionString; }
        }

        /// <summary>Closes the pooled connections to the store.</summary>
        public void Close()
        {
            // ClearPool needs only a connection carrying the same connection string; this one is
            // never opened, and clearing drops the pooled connections kept for that string.
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            {
                NpgsqlConnection.ClearPool(conn);
            }
        }

        public override string ToString()
        {
            // Progress texts and exception messages concatenate the data source, so they show this
            // configured name.
            return _configuration.Name;
        }

        #region Schema

        /// <summary>Throws DLKitDataVersionException when the store's schema version is not SchemaVersion.</summary>
        public void TestVersion()
        {
            Version version = ReadVersion();
            // Version equality compares every part, so the stored text must parse to exactly 1.0:
            // "1.0.0" has a build of 0 rather than unset and differs. A store without a schema
            // gives null, which also fails.
            if (version != SchemaVersion) throw new DLKitDataVersionException(this, version);
        }

        /// <summary>
        /// Creates the schema, or upgrades an older one after saving a backup with pg_dump into the
        /// configured BackupPath; when the backup fails, UpgradeSaveBackupError decides whether to go on.
        /// </summary>
        public void Upgrade()
        {
            Process(() =>
            {
                Version version = ReadVersion();
                if (version == SchemaVersion) return true;
                // A store newer than this library is refused; the throw happens inside Process, so
                // ProcessComplete gets the exception before the caller does.
                if (version != null && version > SchemaVersion) throw new DLKitDataVersionException(this, version);
                // Only an existing schema is backed up; with null (no version table, or an empty
                // one) the script runs straight away.
                if (version != null)
                {
                    _eventManager.OnProgress(this, 0, "Saving a backup of the " + this + " store");
                    try
                    {
                        SaveBackup();
                    }
                    catch (Exception ex)
                    {
                        JobEventUpgradeSaveBackupErrorArgs e = new JobEventUpgradeSaveBackupErrorArgs(ex);
                        _eventManager.OnUpgradeSaveBackupError(this, e);
                        // Cancel makes Process report ProcessComplete with Cancelled true and
                        // return false; without Cancel the upgrade goes on with no backup.
                        if (e.Cancel) return false;
                    }
                }
                _eventManager.OnProgress(this, 0.5, "Writing the " + this + " schema " + SchemaVersion);
                string script;
                using (Stream s = typeof(DLKitDataSource).Assembly.GetManifestResourceStream("DorraLor.DLKData.DLKit.sql"))
                using (StreamReader reader = new StreamReader(s))
                {
                    script = reader.ReadToEnd();
                }
                // The script, the delete and the insert share one transaction, so if any statement
                // throws, nothing is committed and the old version row stays.
                InTransaction(conn =>
                {
                    Execute(conn, script);
                    // Deleting first keeps DLKIT_VERSION to one row, which ReadVersion reads with
                    // a plain scalar select.
                    Execute(conn, "DELETE FROM DLKIT_VERSION");
                    Execute(conn, "INSERT INTO DLKIT_VERSION (VERSION) VALUES (@p0)", SchemaVersion.ToString());
                });
                _eventManager.OnProgress(this, 1, "The " + this + " store has version " + SchemaVersion);
                return true;
            });
        }

        /// <summary>The store's version; null without a DLKit schema.</summary>
        private Version ReadVersion()
        {
            // to_regclass yields NULL when no such table exists, which Scalar maps to null;
            // checking first avoids an error from selecting a missing table.
            if (Scalar("SELECT to_regclass('dlkit_version')::text") == null) return null;
            object v = Scalar("SELECT VERSION FROM DLKIT_VERSION");
            // Scalar takes the first column of the first row, so an empty version table also reads
            // as null, the same as no schema.
            return v == null ? null : new Version((string)v);
        }

        private void SaveBackup()
        {
            NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder(ConnectionString);
            Directory.CreateDirectory(_configuration.BackupPath);
            // The file is named after the database and the local time to the second, as
            // <database>_yyyyMMdd_HHmmss.sql, so backups taken in different seconds don't
            // overwrite each other.
            string file = Path.Combine(_configuration.BackupPath, string.Format("{0}_{1:yyyyMMdd_HHmmss}.sql", b.Database, DateTime.Now));
            ProcessStartInfo info = new ProcessStartInfo("pg_dump",
                string.Format("-h \"{0}\" -p {1} -U \"{2}\" -f \"{3}\" \"{4}\"", b.Host, b.Port, b.Username, file, b.Database));
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            // pg_dump reads the password from PGPASSWORD, set here in the child process's
            // environment.
            info.EnvironmentVariables["PGPASSWORD"] = b.Password;
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(info))
            {
                // Standard error is read to its end before WaitForExit so the child cannot block
                // on a full pipe; the text becomes the IOException message on a non-zero exit.
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new IOException("pg_dump failed: " + error);
            }
        }

        #endregion

        #region Jobs

        /// <summary>The jobs whose status is in the given flags, by code.</summary>
        public IEnumerable<IJob> GetJobs(JobStatus status)
        {
            List<IJob> jobs = new List<IJob>();
            // STATUS is matched as a bit mask: Production (1) matches rows with bit 1 set, All (3)
            // matches both statuses, Undefined (0) matches none. The list is filled before
            // returning, so the connection is closed by then.
            foreach (object[] r in Query("SELECT " + Job.Columns + " FROM JOB WHERE (STATUS & @p0) <> 0 ORDER BY CODE", (int)status))
            {
                jobs.Add(new Job(this, r));
            }
            return jobs;
        }

        /// <summary>The job of that name, or null.</summary>
        public IJob GetJobWithName(string name)
        {
            return FindJob("NAME = @p0", name);
        }

        private Job FindJob(string where, object key)
        {
            // The where text is spliced into the SQL and its single value binds to @p0; when
            // several rows match, only the first one read is used.
            List<object[]> rows = Query("SELECT " + Job.Columns + " FROM JOB WHERE " + where, key);
            return rows.Count == 0 ? null : new Job(this, rows[0]);
        }

        /// <summary>
        /// Copies the job and its items from this store into target, in production. InsertJob lets
        /// the handler set the dates and, when target has the job already, Replace it (with
        /// DeleteQuality also its quality data) or Cancel. Returns whether the job was saved.
        /// </summary>
        public bool SaveJobWithName(DLKitDataSource target, string jobName, JobImportType importType)
        {
            return Process(() =>
            {
                Job job = FindJob("NAME = @p0", jobName);
                if (job == null) throw new InvalidOperationException(string.Format("The job {0} is not in the {1} store.", jobName, this));
                // Items are read from this store before the target transaction opens, in ID order.
                List<object[]> items = Query("SELECT ID, ITEMTYPE, NAME, DESCRIPTION FROM JOBITEM WHERE JOBCODE = @p0 ORDER BY ID", job.Code);
                Job existing = target.FindJob("NAME = @p0", jobName);
                JobEventInsertJobArgs e = new JobEventInsertJobArgs(job, existing != null);
                _eventManager.OnInsertJob(this, e);
                // An existing job is kept unless the handler sets Replace, and Cancel stops in
                // every case; a false return makes ProcessComplete report Cancelled.
                if (e.Cancel || (existing != null && !e.Replace)) return false;
                target.InTransaction(conn =>
                {
                    // Erase and insert run in the same target transaction, so a failure while
                    // inserting leaves the old job in place.
                    if (existing != null) EraseJob(conn, existing.Code, e.DeleteQuality);
                    object[] values = job.GetValues();
                    // The seventh value is set to Production before the insert, so the copy is in
                    // production whatever the source row held.
                    values[6] = (int)JobStatus.Production;
                    // The nine job values fill @p0 to @p8 in Job.Columns order, and the import
                    // type fills @p9.
                    Execute(conn, "INSERT INTO JOB (" + Job.Columns + ", IMPORTTYPE) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                        values[0], values[1], values[2], values[3], values[4], values[5], values[6], values[7], values[8], (int)importType);
                    for (int i = 0; i < items.Count; i++)
                    {
                        object[] r = items[i];
                        Execute(conn, "INSERT INTO JOBITEM (JOBCODE, ID, ITEMTYPE, NAME, DESCRIPTION) VALUES (@p0, @p1, @p2, @p3, @p4)", job.Code, r[0], r[1], r[2], r[3]);
                        // Progress is the fraction of items written: with 4 items it reports 0.25,
                        // 0.5, 0.75 and 1; a job with no items reports none.
                        _eventManager.OnProgress(this, (i + 1.0) / items.Count, string.Format("{0}: item {1}", job.Name, r[2]));
                    }
                });
                return true;
            });
        }

        /// <summary>Replaces target's fitting-category list of that name with this store's.</summary>
        public void SaveJobFittingCategory(DLKitDataSource target, string listName)
        {
            Process(() =>
            {
                List<object[]> rows = Query("SELECT CATEGORY, DESCRIPTION FROM FITTINGCATEGORY WHERE LISTNAME = @p0 ORDER BY CATEGORY", listName);
                // An empty list counts as missing, so this call never leaves the target's list
                // emptied.
                if (rows.Count == 0) throw new InvalidOperationException(string.Format("The fitting category list {0} is not in the {1} store.", listName, this));
                target.InTransaction(conn =>
                {
                    // The target's rows of this list are deleted and re-inserted in one
                    // transaction; rows of other list names are untouched.
                    Execute(conn, "DELETE FROM FITTINGCATEGORY WHERE LISTNAME = @p0", listName);
                    for (int i = 0; i < rows.Count; i++)
                    {
                        Execute(conn, "INSERT INTO FITTINGCATEGORY (LISTNAME, CATEGORY, DESCRIPTION) VALUES (@p0, @p1, @p2)", listName, rows[i][0], rows[i][1]);
                        _eventManager.OnProgress(this, (i + 1.0) / rows.Count, string.Format("{0}: {1}", listName, rows[i][0]));
                    }
                });
                return true;
            });
        }

        /// <summary>See DeleteJobWithCode.</summary>
        public void DeleteJobWithName(string name, bool full)
        {
            DeleteJob("NAME = @p0", name, full);
        }

        /// <summary>
        /// Standard (full false): moves the job to history with the end date ExportJob leaves on it,
        /// keeping its quality data; full: erases the job with its quality data. ExportJob gets the
        /// counts of not-compliant and not-verified executed checks and may Cancel. A job not in
        /// the store is left alone.
        /// </summary>
        public void DeleteJobWithCode(string code, bool full)
        {
            // int.Parse runs before Process, so a code that is not a number throws FormatException
            // without ProcessBegin or ProcessComplete.
            DeleteJob("CODE = @p0", int.Parse(code), full);
        }

        private void DeleteJob(string where, object key, bool full)
        {
            Process(() =>
            {
                Job job = FindJob(where, key);
                // A missing job counts as done: no handler is asked, and ProcessComplete reports
                // no cancel.
                if (job == null) return true;
                // Aggregates without GROUP BY always return one row, so [0] exists with counts of
                // 0 when there are no checks; count(*) is bigint, hence Convert.ToInt32 below.
                object[] counts = Query("SELECT count(*) FILTER (WHERE c.STATUS = @p1), count(*) FILTER (WHERE c.STATUS = @p2) " +
                    "FROM JOBQUALITYHISTORYCHECK c JOIN JOBQUALITYHISTORYSET s ON s.ID = c.SETID WHERE s.JOBCODE = @p0",
                    job.Code, (int)JobQualityCheckStatus.NotCompliant, (int)JobQualityCheckStatus.NotVerified)[0];
                JobEventExportJobArgs e = new JobEventExportJobArgs(job, Convert.ToInt32(counts[0]), Convert.ToInt32(counts[1]));
                _eventManager.OnExportJob(this, e);
                if (e.Cancel) return false;
                InTransaction(conn =>
                {
                    if (full)
                    {
                        EraseJob(conn, job.Code, true);
                    }
                    else
                    {
                        // job.EndProductionDate is read after ExportJob, and e.Job is this same
                        // object, so a date the handler set is the one stored.
                        Execute(conn, "UPDATE JOB SET STATUS = @p1, ENDPRODUCTIONDATE = @p2 WHERE CODE = @p0", job.Code, (int)JobStatus.History, job.EndProductionDate);
                    }
                });
                _eventManager.OnProgress(this, 1, job.Name);
                return true;
            });
        }

        /// <summary>
        /// The JOB row always goes, and the quality rows by JOBCODE only when quality is set; it
        /// runs on the caller's connection, inside the caller's transaction.
        /// </summary>
        private static void EraseJob(NpgsqlConnection conn, int code, bool quality)
        {
            Execute(conn, "DELETE FROM JOB WHERE CODE = @p0", code);
            if (quality)
            {
                Execute(conn, "DELETE FROM JOBQUALITYCHECKMAPPED WHERE JOBCODE = @p0", code);
                Execute(conn, "DELETE FROM JOBQUALITYHISTORYSET WHERE JOBCODE = @p0", code);
            }
        }

        #endregion

        #region Data access

        /// <summary>Runs an operation between ProcessBegin and ProcessComplete; false means cancelled.</summary>
        private bool Process(Func<bool> operation)
        {
            _eventManager.OnBegin(this);
            bool done;
            try
            {
                done = operation();
            }
            catch (Exception ex)
            {
                // An exception reaches ProcessComplete with Cancelled false and is rethrown by a
                // bare throw, keeping its stack trace.
                _eventManager.OnComplete(this, ex, false);
                throw;
            }
            // Without an exception, Cancelled is !done: an operation that returned false was
            // cancelled by a handler.
            _eventManager.OnComplete(this, null, !done);
            return done;
        }

        private NpgsqlConnection Open()
        {
            NpgsqlConnection conn = new NpgsqlConnection(ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Commit happens only when body returns; an exception skips it, and disposing the
        /// uncommitted transaction rolls it back.
        /// </summary>
        internal void InTransaction(Action<NpgsqlConnection> body)
        {
            using (NpgsqlConnection conn = Open())
            using (NpgsqlTransaction tx = conn.BeginTransaction())
            {
                body(conn);
                tx.Commit();
            }
        }

        private static NpgsqlCommand Command(NpgsqlConnection conn, string sql, object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
                // Parameters are named p0, p1 and so on in argument order to match the @pN
                // placeholders; null becomes DBNull.Value so it is sent as SQL NULL.
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }

        private static int Execute(NpgsqlConnection conn, string sql, params object[] args)
        {
            using (NpgsqlCommand cmd = Command(conn, sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each call opens its own connection, so statements through this overload are never part
        /// of an InTransaction.
        /// </summary>
        internal int Execute(string sql, params object[] args)
        {
            using (NpgsqlConnection conn = Open())
            {
                return Execute(conn, sql, args);
            }
        }

        internal object Scalar(string sql, params object[] args)
        {
            using (NpgsqlConnection conn = Open())
            using (NpgsqlCommand cmd = Command(conn, sql, args))
            {
                object v = cmd.ExecuteScalar();
                // DBNull and an empty result (which ExecuteScalar returns as null) both come back
                // as null.
                return v == DBNull.Value ? null : v;
            }
        }

        /// <summary>The rows of a query, DBNull read as null.</summary>
        internal List<object[]> Query(string sql, params object[] args)
        {
            List<object[]> rows = new List<object[]>();
            using (NpgsqlConnection conn = Open())
            using (NpgsqlCommand cmd = Command(conn, sql, args))
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    // GetValues fills the array in select-list order, so callers index columns by
                    // their position in the SQL.
                    reader.GetValues(row);
                    for (int i = 0; i < row.Length; i++)
                    {
                        if (row[i] == DBNull.Value) row[i] = null;
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        #endregion
    }
}

/*
 * Sets up PostgreSQL databases with random names for one test, optionally loads the job store from
 * a psql script, and writes an ini file naming them, which the data source configuration finds
 * through an environment variable. Tests take fresh data sources from DLKit() and FPPro(), or
 * write rows directly with Sql, AddSet and AddExec in the way another program would. The
 * environment variable is process-wide, so the Stores created most recently decides what DLKit()
 * opens, and disposing any Stores clears it. Dispose clears the variable and the connection pools,
 * drops the databases, retrying while they are still in use, and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using DorraLor.DLKData;
using Npgsql;

namespace DorraLor.DLKData.Tests
{
    /// <summary>
    /// A DLKit store (empty database) and, when asked, the FP Pro job store loaded by psql from its
    /// stand-in script, both named in a DLKit.ini written to a temporary folder and found through
    /// DLKIT_INI; everything is dropped on Dispose.
    /// </summary>
    public sealed class Stores : IDisposable
    {
        /// <summary>
        /// Server and credentials only; Exec appends the database name.
        /// </summary>
        const string Server = "Host=127.0.0.1;Port=5432;Username=dlkit;Password=dlkit;";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dlkdata_" + Guid.NewGuid().ToString("N"));
        public readonly string DLKitDb, FPProDb;

        public Stores(bool fppro = false, bool upgrade = true, string backupPath = "backup")
        {
            // Ten hex characters shared by both database names; names cannot be bound as
            // parameters in CREATE DATABASE, so they are built from letters and digits only.
            string id = Guid.NewGuid().ToString("N").Substring(0, 10);
            DLKitDb = "dlkit_t" + id;
            Directory.CreateDirectory(Folder);
            // Databases are created and dropped through the postgres maintenance database.
            Exec("postgres", "CREATE DATABASE " + DLKitDb);
            if (fppro)
            {
                FPProDb = "fppro_t" + id;
                Exec("postgres", "CREATE DATABASE " + FPProDb);
                Psql(FPProDb, FindUp(Path.Combine("stubs", "FPProJobStore", "fppro-jobstore.sql")));
            }
            // The same connection lines go into both store sections.
            string section = "Host=127.0.0.1\nPort=5432\nUsername=dlkit\nPassword=dlkit\n";
            // With no job store the FPPro section names the database none; QualityRoot is
            // relative, and QualityTests expects it under Folder.
            File.WriteAllText(Path.Combine(Folder, "DLKit.ini"),
                "[Driver]\nEnabled=1\nDataManager=FPPro\n" +
                "[DLKit]\n" + section + "Database=" + DLKitDb + "\nQualityRoot=quality\nBackupPath=" + backupPath + "\n" +
                "[FPPro]\n" + section + "Database=" + (FPProDb ?? "none") + "\n");
            Environment.SetEnvironmentVariable(DLKitIni.EnvironmentVariable, Path.Combine(Folder, "DLKit.ini"));
            // Passing upgrade false leaves an empty database, so tests can check a failing version
            // test.
            if (upgrade) DLKit().Upgrade();
        }

        public DLKitDataSource DLKit()
        {
            // Each call builds a new source that reads the ini again.
            return DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration());
        }

        public DLKitDataSource FPPro()
        {
            // Reads the section named by the Driver section's DataManager entry, FPPro in the ini
            // written here.
            return DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration(DLKitIni.Driver.DataManager));
        }

        /// <summary>Runs SQL with parameters @p0.. on a database of these stores.</summary>
        public static object Exec(string db, string sql, params object[] args)
        {
            // A new connection for each call; parameters are named p0, p1… by position, and nulls
            // become DBNull.
            using (var conn = new NpgsqlConnection(Server + "Database=" + db))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                    // The first column of the first row, such as the ID returned by RETURNING, or
                    // null when there is none.
                    return cmd.ExecuteScalar();
                }
            }
        }

        public object Sql(string sql, params object[] args)
        {
            return Exec(DLKitDb, sql, args);
        }

        /// <summary>Records an executed-check set as the shop-floor program does; returns the set ID.</summary>
        public int AddSet(int jobCode, IJobQualityProductionPhase phase, DateTime date)
        {
            // A null phase is stored as NULL.
            return Convert.ToInt32(Sql("INSERT INTO JOBQUALITYHISTORYSET (JOBCODE, PHASEID, VERIFICATIONDATE) VALUES (@p0, @p1, @p2) RETURNING ID",
                jobCode, phase == null ? null : (object)Id(phase), date));
        }

        public void AddExec(int setId, IJobQualityProductionCheck check, int itemId, JobQualityCheckStatus status, object accountId = null, object samplingId = null)
        {
            Sql("INSERT INTO JOBQUALITYHISTORYCHECK (SETID, CHECKID, ITEMID, STATUS, ACCOUNTID, SAMPLINGID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                setId, Id(check), itemId, (int)status, accountId, samplingId);
        }

        /// <summary>The store ID of a saved entity.</summary>
        public static int Id(object entity)
        {
            // Throws InvalidCastException for anything that is not a JobQualityEntity.
            return ((JobQualityEntity)entity).Id;
        }

        static void Psql(string db, string script)
        {
            // ON_ERROR_STOP makes psql stop at the first failing statement and exit with a nonzero
            // code.
            var info = new ProcessStartInfo("psql", string.Format("-q -h 127.0.0.1 -U dlkit -d {0} -v ON_ERROR_STOP=1 -f \"{1}\"", db, script))
            {
                UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true
            };
            info.EnvironmentVariables["PGPASSWORD"] = "dlkit";
            using (var p = Process.Start(info))
            {
                // Standard error is read to the end before waiting, so its text can go into the
                // exception.
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("psql: " + err);
            }
        }

        static string FindUp(string relative)
        {
            // Walks from the test binary folder up to the root; the nearest match wins.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, relative);
                if (File.Exists(path)) return path;
            }
            throw new FileNotFoundException(relative);
        }

        /// <summary>Drops a database, waiting a little while a background worker still uses it.</summary>
        static void Drop(string db)
        {
            // Retries up to 20 times, 250 ms apart (about 5 seconds), and only on that one SQL
            // state; any other error, or the 21st failure, passes through.
            for (int i = 0; ; i++)
            {
                try
                {
                    Exec("postgres", "DROP DATABASE IF EXISTS " + db);
                    return;
                }
                catch (PostgresException ex) when (ex.SqlState == "55006" && i < 20)
                {
                    System.Threading.Thread.Sleep(250);
                }
            }
        }

        public void Dispose()
        {
            // Cleared first, so no source created later reads the ini of dropped databases.
            Environment.SetEnvironmentVariable(DLKitIni.EnvironmentVariable, null);
            // Pooled idle connections keep the databases open and would block DROP.
            NpgsqlConnection.ClearAllPools();
            Drop(DLKitDb);
            if (FPProDb != null) Drop(FPProDb);
            Directory.Delete(Folder, true);
        }
    }
}

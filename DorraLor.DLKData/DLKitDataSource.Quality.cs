/*
 * Reads, creates, maps and reports the quality entities of a store. Select builds one SELECT from
 * an entity's own column list, table and order, and turns each result row into an entity bound to
 * this source. The Get methods wrap those entities in the typed collections, and the Create
 * methods only build unsaved ones. The mapping methods write, per job and item, which plan checks
 * apply, inside one transaction. The read-back methods load each related table once into id maps
 * and resolve each row's ids against them, so an id with no row yields null.
 */
using System;
using System.Collections.Generic;

namespace DorraLor.DLKData
{
    public partial class DLKitDataSource
    {
        #region Quality entities

        /// <summary>
        /// Each Get reads the whole table in the entity's order (where is null) and copies the rows
        /// into a new typed collection; an empty table gives an empty collection.
        /// </summary>
        public JobQualityProductionAccountCollection GetJobQualityAccount() { return Fill(new JobQualityProductionAccountCollection(), Select<JobQualityAccount>(null)); }
        public JobQualityProductionCheckCollection GetJobQualityCheck() { return Fill(new JobQualityProductionCheckCollection(), Select<JobQualityCheck>(null)); }
        public JobQualityProductionFeatureCollection GetJobQualityFeature() { return Fill(new JobQualityProductionFeatureCollection(), Select<JobQualityFeature>(null)); }
        public JobQualityProductionDocumentCollection GetJobQualityDocument() { return Fill(new JobQualityProductionDocumentCollection(), Select<JobQualityDocument>(null)); }
        public JobQualityProductionAcceptanceCollection GetJobQualityAcceptance() { return Fill(new JobQualityProductionAcceptanceCollection(), Select<JobQualityAcceptance>(null)); }
        public JobQualityProductionSamplingCollection GetJobQualitySampling() { return Fill(new JobQualityProductionSamplingCollection(), Select<JobQualitySampling>(null)); }
        public JobQualityProductionUtensilCollection GetJobQualityUtensil() { return Fill(new JobQualityProductionUtensilCollection(), Select<JobQualityUtensil>(null)); }
        public JobQualityProductionPhaseCollection GetJobQualityPhase() { return Fill(new JobQualityProductionPhaseCollection(), Select<JobQualityPhase>(null)); }
        public JobQualityProductionPlanCollection GetJobQualityPlan() { return Fill(new JobQualityProductionPlanCollection(), Select<JobQualityPlan>(null)); }
        public JobQualityProductionNonconformityCollection GetJobQualityNonconformity() { return Fill(new JobQualityProductionNonconformityCollection(), Select<JobQualityNonconformity>(null)); }
        public JobQualityProductionNonconformitySolutionCollection GetJobQualityNonconformitySolution() { return Fill(new JobQualityProductionNonconformitySolutionCollection(), Select<JobQualityNonconformitySolution>(null)); }

        /// <summary>
        /// Each Create returns a new entity tied to this source, with no row read or written for it
        /// here.
        /// </summary>
        public IJobQualityProductionAccount CreateJobQualityAccount() { return New<JobQualityAccount>(); }
        public IJobQualityProductionCheck CreateJobQualityCheck() { return New<JobQualityCheck>(); }
        public IJobQualityProductionFeature CreateJobQualityFeature() { return New<JobQualityFeature>(); }
        public IJobQualityProductionDocument CreateJobQualityDocument() { return New<JobQualityDocument>(); }
        public IJobQualityProductionAcceptance CreateJobQualityAcceptance() { return New<JobQualityAcceptance>(); }
        public IJobQualityProductionSampling CreateJobQualitySampling() { return New<JobQualitySampling>(); }
        public IJobQualityProductionUtensil CreateJobQualityUtensil() { return New<JobQualityUtensil>(); }
        public IJobQualityProductionPhase CreateJobQualityPhase() { return New<JobQualityPhase>(); }
        public IJobQualityProductionPlan CreateJobQualityPlan() { return New<JobQualityPlan>(); }
        public IJobQualityProductionNonconformity CreateJobQualityNonconformity() { return New<JobQualityNonconformity>(); }
        public IJobQualityProductionNonconformitySolution CreateJobQualityNonconformitySolution() { return New<JobQualityNonconformitySolution>(); }

        /// <summary>
        /// Copies the items one by one because a List of the class is not a List of the interface;
        /// the caller's collection is filled in place and returned.
        /// </summary>
        private static TC Fill<TC, TI, T>(TC collection, List<T> items) where TC : List<TI> where T : TI
        {
            foreach (T item in items) collection.Add(item);
            return collection;
        }

        /// <summary>
        /// These overloads fix all three type arguments, since C# does not infer TI from a
        /// constraint, so each Get method can call Fill with just two arguments.
        /// </summary>
        private static JobQualityProductionAccountCollection Fill(JobQualityProductionAccountCollection c, List<JobQualityAccount> items) { return Fill<JobQualityProductionAccountCollection, IJobQualityProductionAccount, JobQualityAccount>(c, items); }
        private static JobQualityProductionCheckCollection Fill(JobQualityProductionCheckCollection c, List<JobQualityCheck> items) { return Fill<JobQualityProductionCheckCollection, IJobQualityProductionCheck, JobQualityCheck>(c, items); }
        private static JobQualityProductionFeatureCollection Fill(JobQualityProductionFeatureCollection c, List<JobQualityFeature> items) { return Fill<JobQualityProductionFeatureCollection, IJobQualityProductionFeature, JobQualityFeature>(c, items); }
        private static JobQualityProductionDocumentCollection Fill(JobQualityProductionDocumentCollection c, List<JobQualityDocument> items) { return Fill<JobQualityProductionDocumentCollection, IJobQualityProductionDocument, JobQualityDocument>(c, items); }
        private static JobQualityProductionAcceptanceCollection Fill(JobQualityProductionAcceptanceCollection c, List<JobQualityAcceptance> items) { return Fill<JobQualityProductionAcceptanceCollection, IJobQualityProductionAcceptance, JobQualityAcceptance>(c, items); }
        private static JobQualityProductionSamplingCollection Fill(JobQualityProductionSamplingCollection c, List<JobQualitySampling> items) { return Fill<JobQualityProductionSamplingCollection, IJobQualityProductionSampling, JobQualitySampling>(c, items); }
        private static JobQualityProductionUtensilCollection Fill(JobQualityProductionUtensilCollection c, List<JobQualityUtensil> items) { return Fill<JobQualityProductionUtensilCollection, IJobQualityProductionUtensil, JobQualityUtensil>(c, items); }
        private static JobQualityProductionPhaseCollection Fill(JobQualityProductionPhaseCollection c, List<JobQualityPhase> items) { return Fill<JobQualityProductionPhaseCollection, IJobQualityProductionPhase, JobQualityPhase>(c, items); }
        private static JobQualityProductionPlanCollection Fill(JobQualityProductionPlanCollection c, List<JobQualityPlan> items) { return Fill<JobQualityProductionPlanCollection, IJobQualityProductionPlan, JobQualityPlan>(c, items); }
        private static JobQualityProductionNonconformityCollection Fill(JobQualityProductionNonconformityCollection c, List<JobQualityNonconformity> items) { return Fill<JobQualityProductionNonconformityCollection, IJobQualityProductionNonconformity, JobQualityNonconformity>(c, items); }
        private static JobQualityProductionNonconformitySolutionCollection Fill(JobQualityProductionNonconformitySolutionCollection c, List<JobQualityNonconformitySolution> items) { return Fill<JobQualityProductionNonconformitySolutionCollection, IJobQualityProductionNonconformitySolution, JobQualityNonconformitySolution>(c, items); }

        /// <summary>
        /// Passing true lets CreateInstance use a non-public constructor; DataSource is set before
        /// returning, so every entity built here can reach this source.
        /// </summary>
        private T New<T>() where T : JobQualityEntity
        {
            T entity = (T)Activator.CreateInstance(typeof(T), true);
            entity.DataSource = this;
            return entity;
        }

        /// <summary>The rows of T's table (all, or those matching where), in T's order.</summary>
        internal List<T> Select<T>(string where, params object[] args) where T : JobQualityEntity
        {
            List<T> list = new List<T>();
            // The prototype only supplies Columns, Table and OrderBy for the SQL and is not
            // returned.
            T proto = New<T>();
            // With Columns A and B, Table T, OrderBy A and where null, this gives SELECT ID, A, B
            // FROM T ORDER BY A; a non-null where is added after WHERE, and args are handed on to
            // Query.
            string sql = string.Format("SELECT ID, {0} FROM {1}{2} ORDER BY {3}", string.Join(", ", proto.Columns), proto.Table,
                where == null ? "" : " WHERE " + where, proto.OrderBy);
            foreach (object[] row in Query(sql, args))
            {
                T entity = New<T>();
                // Column 0 is the ID because the SELECT lists it first; SetValues receives the
                // whole row, ID included.
                entity.Id = Convert.ToInt32(row[0]);
                entity.SetValues(row);
                list.Add(entity);
            }
            return list;
        }

        /// <summary>
        /// Loads one entity by id from either a concrete entity type or an interface; an interface
        /// is turned into its class through EntityTypes, and one not in that map makes the indexer
        /// throw KeyNotFoundException.
        /// </summary>
        internal object Find(Type type, int id)
        {
            Type entityType = type.IsInterface ? EntityTypes[type] : type;
            JobQualityEntity proto = (JobQualityEntity)Activator.CreateInstance(entityType, true);
            proto.DataSource = this;
            List<object[]> rows = Query(string.Format("SELECT ID, {0} FROM {1} WHERE ID = @p0", string.Join(", ", proto.Columns), proto.Table), id);
            // Null when no row has the id; otherwise Id and the values come from the first row.
            if (rows.Count == 0) return null;
            proto.Id = id;
            proto.SetValues(rows[0]);
            return proto;
        }

        /// <summary>
        /// Maps each of the eleven quality interfaces to the class Find instantiates for it.
        /// </summary>
        private static readonly Dictionary<Type, Type> EntityTypes = new Dictionary<Type, Type>
        {
            { typeof(IJobQualityProductionAccount), typeof(JobQualityAccount) },
            { typeof(IJobQualityProductionCheck), typeof(JobQualityCheck) },
            { typeof(IJobQualityProductionFeature), typeof(JobQualityFeature) },
            { typeof(IJobQualityProductionDocument), typeof(JobQualityDocument) },
            { typeof(IJobQualityProductionAcceptance), typeof(JobQualityAcceptance) },
            { typeof(IJobQualityProductionSampling), typeof(JobQualitySampling) },
            { typeof(IJobQualityProductionUtensil), typeof(JobQualityUtensil) },
            { typeof(IJobQualityProductionPhase), typeof(JobQualityPhase) },
            { typeof(IJobQualityProductionPlan), typeof(JobQualityPlan) },
            { typeof(IJobQualityProductionNonconformity), typeof(JobQualityNonconformity) },
            { typeof(IJobQualityProductionNonconformitySolution), typeof(JobQualityNonconformitySolution) },
        };

        internal int CountChecks(string column, int id)
        {
            return id == 0 ? 0 : Convert.ToInt32(Scalar("SELECT count(*) FROM QUALITYCHECK WHERE " + column + " = @p0", id));
        }

        /// <summary>
        /// Loads the whole table once into a map keyed by Id; if two rows share an Id, the one read
        /// last wins.
        /// </summary>
        private Dictionary<int, T> Map<T>() where T : JobQualityEntity
        {
            Dictionary<int, T> map = new Dictionary<int, T>();
            foreach (T entity in Select<T>(null)) map[entity.Id] = entity;
            return map;
        }

        /// <summary>
        /// Null for a null id or an id with no entry, so a reference to a missing row resolves to
        /// null; the id is converted with Convert.ToInt32, so a long 5 finds key 5.
        /// </summary>
        private static T Lookup<T>(Dictionary<int, T> map, object id) where T : class
        {
            T value;
            return id != null && map.TryGetValue(Convert.ToInt32(id), out value) ? value : null;
        }

        #endregion

        #region Mapping and history

        /// <summary>
        /// Maps every job onto the default plans (OptionDefault): each item onto the plan of its
        /// item type, the job itself onto the plan of JobItemType.Undefined.
        /// </summary>
        public void ExecuteJobQualityDefaultMapping(IJob[] jobs)
        {
            Process(() =>
            {
                // Plans are read once before the loop and shared by every job in the run.
                JobQualityProductionPlanCollection plans = GetJobQualityPlan();
                for (int i = 0; i < jobs.Length; i++)
                {
                    // Undefined comes first, so the job-level plan is applied before the item
                    // plans; the Contains check keeps each item type once, so three items of one
                    // type map that type once.
                    List<JobItemType> types = new List<JobItemType> { JobItemType.Undefined };
                    foreach (JobProductionItemInfo item in jobs[i].GetItems())
                    {
                        if (!types.Contains(item.Type)) types.Add(item.Type);
                    }
                    foreach (JobItemType type in types)
                    {
                        // Find returns the first plan of that type with the OptionDefault bit set,
                        // or null; a type without such a plan is skipped and keeps its existing
                        // mapping.
                        IJobQualityProductionPlan plan = plans.Find(p => p.JobItemType == type && (p.Option & JobQualityPlanOption.OptionDefault) != 0);
                        if (plan != null) ExecuteJobQualityMapping(jobs[i], type, plan);
                    }
                    // Progress is the share of jobs done: with 4 jobs, the second reports (1 +
                    // 1.0) / 4 = 0.5. The 1.0 keeps the division in double, and an empty array
                    // reports nothing.
                    _eventManager.OnProgress(this, (i + 1.0) / jobs.Length, jobs[i].Name);
                }
                return true;
            });
        }

        /// <summary>
        /// Maps the job's items of that type (the job itself for JobItemType.Undefined) onto the
        /// plan's checks of that type or of no type, replacing their earlier mapping.
        /// </summary>
        public void ExecuteJobQualityMapping(IJob job, JobItemType itemType, IJobQualityProductionPlan plan)
        {
            // Id 0 stands for the job itself and is added only for Undefined; items whose own type
            // is Undefined are added as well.
            List<int> itemIds = new List<int>();
            if (itemType == JobItemType.Undefined) itemIds.Add(0);
            foreach (JobProductionItemInfo item in job.GetItems())
            {
                if (item.Type == itemType) itemIds.Add(item.ID);
            }
            List<IJobQualityProductionCheck> checks = new List<IJobQualityProductionCheck>();
            foreach (IJobQualityProductionPhase phase in plan.Phases)
            {
                // A check with JobItemType.Undefined applies to every item type; phases are walked
                // in plan.Phases order, so the checks keep that order.
                checks.AddRange(plan.GetChecks(phase).FindAll(c => c.JobItemType == JobItemType.Undefined || c.JobItemType == itemType));
            }
            // The plan id is worked out once, outside the transaction, and shared by every
            // inserted row.
            object planId = JobQualityEntity.RefId(plan, 0);
            InTransaction(conn =>
            {
                // All deletes and inserts run inside one InTransaction call on the same
                // connection.
                foreach (int itemId in itemIds)
                {
                    // The delete matches job code and item id only, so rows mapped from any other
                    // plan onto that item go too. For example, two items and three checks give two
                    // deletes and six inserts; with no matching checks, the items are only
                    // cleared.
                    Execute(conn, "DELETE FROM JOBQUALITYCHECKMAPPED WHERE JOBCODE = @p0 AND ITEMID = @p1", job.Code, itemId);
                    foreach (IJobQualityProductionCheck check in checks)
                    {
                        Execute(conn, "INSERT INTO JOBQUALITYCHECKMAPPED (JOBCODE, ITEMID, CHECKID, PLANID) VALUES (@p0, @p1, @p2, @p3)",
                            job.Code, itemId, JobQualityEntity.RefId(check, 0), planId);
                    }
                }
            });
        }

        /// <summary>
        /// Rebuilds the job's mapped checks in insertion order (ORDER BY ID), resolving ids through
        /// maps loaded once rather than with one query per row.
        /// </summary>
        internal JobQualityProductionCheckMappedCollection GetQualityCheckMapped(IJob job)
        {
            JobQualityProductionCheckMappedCollection mapped = new JobQualityProductionCheckMappedCollection();
            Dictionary<int, JobQualityCheck> checks = Map<JobQualityCheck>();
            Dictionary<int, JobQualityPlan> plans = Map<JobQualityPlan>();
            Dictionary<int, JobProductionItemInfo> items = ItemMap(job);
            foreach (object[] r in Query("SELECT ITEMID, CHECKID, PLANID FROM JOBQUALITYCHECKMAPPED WHERE JOBCODE = @p0 ORDER BY ID", job.Code))
            {
                JobQualityCheck check = Lookup(checks, r[1]);
                // Rows whose check no longer exists are dropped, while a missing plan or item just
                // leaves that property null; item id 0, the job itself, finds no item unless an
                // item has ID 0.
                if (check == null) continue;
                mapped.Add(new JobQualityCheckMapped { Job = job, Check = check, Plan = Lookup(plans, r[2]), JobItemInfo = Lookup(items, r[0]) });
            }
            return mapped;
        }

        /// <summary>
        /// Builds the job's history in two queries: first the sets, ordered by verification date
        /// and then ID, then all their check runs, each attached to its set by SETID.
        /// </summary>
        internal JobQualityHistoryCheckSetCollection GetQualitySetHistory(IJob job)
        {
            Dictionary<int, JobQualityPhase> phases = Map<JobQualityPhase>();
            Dictionary<int, JobQualityCheck> checks = Map<JobQualityCheck>();
            Dictionary<int, JobQualityAccount> accounts = Map<JobQualityAccount>();
            Dictionary<int, JobQualitySampling> samplings = Map<JobQualitySampling>();
            Dictionary<int, JobQualityNonconformity> nonconformities = Map<JobQualityNonconformity>();
            Dictionary<int, JobQualityNonconformitySolution> solutions = Map<JobQualityNonconformitySolution>();
            Dictionary<int, JobProductionItemInfo> items = ItemMap(job);
            Dictionary<int, JobQualityHistoryCheckSet> sets = new Dictionary<int, JobQualityHistoryCheckSet>();
            JobQualityHistoryCheckSetCollection result = new JobQualityHistoryCheckSetCollection();
            foreach (object[] r in Query("SELECT ID, PHASEID, VERIFICATIONDATE FROM JOBQUALITYHISTORYSET WHERE JOBCODE = @p0 ORDER BY VERIFICATIONDATE, ID", job.Code))
            {
                JobQualityHistoryCheckSet set = new JobQualityHistoryCheckSet
                {
                    Job = job, Phase = Lookup(phases, r[1]), VerificationDate = (DateTime)r[2], Checks = new JobQualityHistoryCheckExecCollection()
                };
                // Keyed by set ID, so the second query finds each run's set without a search.
                sets[Convert.ToInt32(r[0])] = set;
                result.Add(set);
            }
            // The join on JOBQUALITYHISTORYSET limits runs to sets of this job, the same sets the
            // first query loaded.
            foreach (object[] r in Query("SELECT c.SETID, c.CHECKID, c.ITEMID, c.STATUS, c.ACCOUNTID, c.SAMPLINGID, c.VERIFICATIONDATE, " +
                "c.NONCONFORMITYID, c.SOLUTIONID, c.NOTE FROM JOBQUALITYHISTORYCHECK c JOIN JOBQUALITYHISTORYSET s ON s.ID = c.SETID " +
                "WHERE s.JOBCODE = @p0 ORDER BY c.ID", job.Code))
            {
                JobQualityHistoryCheckSet set = sets[Convert.ToInt32(r[0])];
                // Each run is appended to its set in run ID order and takes the set's phase; a run
                // whose date comes back null takes the set's verification date.
                set.Checks.Add(new JobQualityHistoryCheckExec
                {
                    Job = job,
                    Phase = set.Phase,
                    Check = Lookup(checks, r[1]),
                    JobItemInfo = Lookup(items, r[2]),
                    Status = (JobQualityCheckStatus)Convert.ToInt32(r[3]),
                    Account = Lookup(accounts, r[4]),
                    Sampling = Lookup(samplings, r[5]),
                    VerificationDate = r[6] == null ? set.VerificationDate : (DateTime)r[6],
                    Nonconformity = Lookup(nonconformities, r[7]),
                    NonconformitySolution = Lookup(solutions, r[8]),
                    Note = (string)r[9]
                });
            }
            return result;
        }

        /// <summary>
        /// Items are keyed by ID; an item that shares an ID with an earlier one replaces it.
        /// </summary>
        private static Dictionary<int, JobProductionItemInfo> ItemMap(IJob job)
        {
            Dictionary<int, JobProductionItemInfo> items = new Dictionary<int, JobProductionItemInfo>();
            foreach (JobProductionItemInfo item in job.GetItems()) items[item.ID] = item;
            return items;
        }

        #endregion
    }
}

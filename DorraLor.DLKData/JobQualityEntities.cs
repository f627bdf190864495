/*
 * These are the concrete quality entities. Each one names its table, its columns after ID, its
 * sort order, and how its properties map to and from a row. JobQualityEntity uses those
 * definitions to build the INSERT, UPDATE and DELETE statements. A reference to another entity is
 * kept two ways: as an ID read from the row, and as an object that is resolved lazily through
 * Find. Setting the object clears the ID, and RefId turns it back into an ID on save, which
 * requires the referenced entity to have been saved first. A plan keeps its linked checks in
 * memory and rewrites its QUALITYPLANCHECK rows when it is saved.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DorraLor.DLKData
{
    public class JobQualityAccount : JobQualityEntity, IJobQualityProductionAccount
    {
        internal JobQualityAccount() { }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Password { get; set; }
        internal override string Table { get { return "QUALITYACCOUNT"; } }
        /// <summary>
        /// GetValues must return values in this column order, and SetValues reads them from r[1] on
        /// because r[0] is ID.
        /// </summary>
        internal override string[] Columns { get { return new[] { "NAME", "DESCRIPTION", "PASSWORD" }; } }
        internal override string OrderBy { get { return "NAME"; } }
        internal override object[] GetValues() { return new object[] { Name, Description, Password }; }
        internal override void SetValues(object[] r) { Name = (string)r[1]; Description = (string)r[2]; Password = (string)r[3]; }

        public override void Save()
        {
            // The check runs before base.Save, so an account with a null or empty password is
            // never inserted or updated.
            if (string.IsNullOrEmpty(Password)) throw new JobQualityAccountPasswordException();
            base.Save();
        }
    }

    public class JobQualityFeature : JobQualityEntity, IJobQualityProductionFeature
    {
        internal JobQualityFeature() { }
        public string Description { get; set; }
        /// <summary>
        /// Counts on every read through the data source, matching this entity's Id against the
        /// FEATUREID column of the checks.
        /// </summary>
        public int ChecksCount { get { return DataSource.CountChecks("FEATUREID", Id); } }
        internal override string Table { get { return "QUALITYFEATURE"; } }
        internal override string[] Columns { get { return new[] { "DESCRIPTION" }; } }
        internal override string OrderBy { get { return "DESCRIPTION"; } }
        internal override object[] GetValues() { return new object[] { Description }; }
        internal override void SetValues(object[] r) { Description = (string)r[1]; }
    }

    public class JobQualityAcceptance : JobQualityEntity, IJobQualityProductionAcceptance
    {
        internal JobQualityAcceptance() { }
        public string Description { get; set; }
        public int ChecksCount { get { return DataSource.CountChecks("ACCEPTANCEID", Id); } }
        internal override string Table { get { return "QUALITYACCEPTANCE"; } }
        internal override string[] Columns { get { return new[] { "DESCRIPTION" }; } }
        internal override string OrderBy { get { return "DESCRIPTION"; } }
        internal override object[] GetValues() { return new object[] { Description }; }
        internal override void SetValues(object[] r) { Description = (string)r[1]; }
    }

    public class JobQualitySampling : JobQualityEntity, IJobQualityProductionSampling
    {
        internal JobQualitySampling() { }
        public string Description { get; set; }
        public double Frequency { get; set; }
        internal override string Table { get { return "QUALITYSAMPLING"; } }
        internal override string[] Columns { get { return new[] { "DESCRIPTION", "FREQUENCY" }; } }
        /// <summary>
        /// Sorts by frequency first; descriptions only break ties between equal frequencies.
        /// </summary>
        internal override string OrderBy { get { return "FREQUENCY, DESCRIPTION"; } }
        internal override object[] GetValues() { return new object[] { Description, Frequency }; }
        internal override void SetValues(object[] r) { Description = (string)r[1]; Frequency = Convert.ToDouble(r[2]); }
    }

    public class JobQualityDocument : JobQualityEntity, IJobQualityProductionDocument
    {
        internal JobQualityDocument() { }
        public string Name { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// A null root or file name is treated as empty, so root "Q" and FileName "spec.pdf" give
        /// "Q\spec.pdf" on Windows. Path.Combine returns FileName alone when FileName is rooted.
        /// </summary>
        public string FullFileName { get { return Path.Combine(DataSource.QualityRoot ?? "", FileName ?? ""); } }
        internal override string Table { get { return "QUALITYDOCUMENT"; } }
        internal override string[] Columns { get { return new[] { "NAME", "DESCRIPTION", "FILENAME" }; } }
        internal override string OrderBy { get { return "NAME"; } }
        internal override object[] GetValues() { return new object[] { Name, Description, FileName }; }
        internal override void SetValues(object[] r) { Name = (string)r[1]; Description = (string)r[2]; FileName = (string)r[3]; }
    }

    public class JobQualityUtensil : JobQualityEntity, IJobQualityProductionUtensil
    {
        /// <summary>
        /// Expiration starts at today, but IsExpirationValid starts false, so that date is stored
        /// only once the flag is set.
        /// </summary>
        internal JobQualityUtensil() { Expiration = DateTime.Today; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime Expiration { get; set; }
        public bool IsExpirationValid { get; set; }
        internal override string Table { get { return "QUALITYUTENSIL"; } }
        internal override string[] Columns { get { return new[] { "NAME", "DESCRIPTION", "EXPIRATION" }; } }
        internal override string OrderBy { get { return "NAME"; } }
        /// <summary>
        /// Only the date part is stored, and the column gets null when the utensil does not expire.
        /// </summary>
        internal override object[] GetValues() { return new object[] { Name, Description, IsExpirationValid ? (object)Expiration.Date : null }; }

        internal override void SetValues(object[] r)
        {
            Name = (string)r[1];
            Description = (string)r[2];
            // A null column means no expiration, and Expiration then keeps its current value.
            IsExpirationValid = r[3] != null;
            if (IsExpirationValid) Expiration = (DateTime)r[3];
        }
    }

    public class JobQualityPhase : JobQualityEntity, IJobQualityProductionPhase
    {
        internal JobQualityPhase() { }
        public string Name { get; set; }
        public string Description { get; set; }
        public int Position { get; set; }
        public JobQualityPhaseType PhaseType { get; set; }

        public JobQualityProductionCheckCollection Checks
        {
            get
            {
                var checks = new JobQualityProductionCheckCollection();
                // An unsaved phase (Id 0) returns an empty collection without querying. Every
                // access builds a new collection, so edits to the returned one are not kept.
                if (Id != 0) checks.AddRange(DataSource.Select<JobQualityCheck>("PHASEID = @p0", Id));
                return checks;
            }
        }

        internal override string Table { get { return "QUALITYPHASE"; } }
        internal override string[] Columns { get { return new[] { "NAME", "DESCRIPTION", "POSITION", "PHASETYPE" }; } }
        internal override string OrderBy { get { return "POSITION, NAME"; } }
        internal override object[] GetValues() { return new object[] { Name, Description, Position, (int)PhaseType }; }

        internal override void SetValues(object[] r)
        {
            Name = (string)r[1];
            Description = (string)r[2];
            // ToInt turns a null column into 0.
            Position = ToInt(r[3]);
            PhaseType = (JobQualityPhaseType)ToInt(r[4]);
        }
    }

    public class JobQualityCheck : JobQualityEntity, IJobQualityProductionCheck
    {
        /// <summary>
        /// These ID fields hold the references read from the row, and the object fields hold
        /// references that were resolved or assigned. For each reference, only one of the pair is
        /// authoritative at a time.
        /// </summary>
        private int _phaseId, _featureId, _documentId, _acceptanceId, _samplingId, _utensilId;
        private IJobQualityProductionPhase _phase;
        private IJobQualityProductionFeature _feature;
        private IJobQualityProductionDocument _document;
        private IJobQualityProductionAcceptance _acceptance;
        private IJobQualityProductionSampling _sampling;
        private IJobQualityProductionUtensil _utensil;

        internal JobQualityCheck() { }
        public string Name { get; set; }
        public string Description { get; set; }
        public int Position { get; set; }
        public JobItemType JobItemType { get; set; }
        public string JobItemTypeDescription { get { return JobProductionItemInfo.GetTypeDescription(JobItemType); } }
        /// <summary>
        /// The getter resolves the stored ID once and then caches the object. The setter clears the
        /// ID, so the assigned object, or null for none, is what gets saved. For example, a row
        /// with PHASEID 7 gives _phaseId 7, and the first read of Phase looks up phase 7.
        /// </summary>
        public IJobQualityProductionPhase Phase { get { return Find(ref _phase, _phaseId); } set { _phase = value; _phaseId = 0; } }
        public IJobQualityProductionFeature Feature { get { return Find(ref _feature, _featureId); } set { _feature = value; _featureId = 0; } }
        public IJobQualityProductionDocument Document { get { return Find(ref _document, _documentId); } set { _document = value; _documentId = 0; } }
        public IJobQualityProductionAcceptance Acceptance { get { return Find(ref _acceptance, _acceptanceId); } set { _acceptance = value; _acceptanceId = 0; } }
        public IJobQualityProductionSampling Sampling { get { return Find(ref _sampling, _samplingId); } set { _sampling = value; _samplingId = 0; } }
        public IJobQualityProductionUtensil Utensil { get { return Find(ref _utensil, _utensilId); } set { _utensil = value; _utensilId = 0; } }

        /// <summary>
        /// Gives 0 when the check has no phase. Like GetValues, it throws when an assigned phase
        /// has not been saved yet.
        /// </summary>
        internal int PhaseId { get { return ToInt(RefId(_phase, _phaseId)); } }

        internal override string Table { get { return "QUALITYCHECK"; } }

        internal override string[] Columns
        {
            // GetValues and SetValues (r[1]..r[10]) follow this order, so the six reference
            // columns take indexes 4..9 of the values.
            get { return new[] { "NAME", "DESCRIPTION", "POSITION", "JOBITEMTYPE", "PHASEID", "FEATUREID", "DOCUMENTID", "ACCEPTANCEID", "SAMPLINGID", "UTENSILID" }; }
        }

        internal override string OrderBy { get { return "PHASEID, POSITION, NAME"; } }

        internal override object[] GetValues()
        {
            // RefId stores the assigned object's Id, otherwise the ID read from the row, and null
            // when there is neither. It throws InvalidOperationException for an assigned entity
            // that is still unsaved.
            return new object[]
            {
                Name, Description, Position, (int)JobItemType, RefId(_phase, _phaseId), RefId(_feature, _featureId),
                RefId(_document, _documentId), RefId(_acceptance, _acceptanceId), RefId(_sampling, _samplingId), RefId(_utensil, _utensilId)
            };
        }

        internal override void SetValues(object[] r)
        {
            Name = (string)r[1];
            Description = (string)r[2];
            Position = ToInt(r[3]);
            JobItemType = (JobItemType)ToInt(r[4]);
            _phaseId = ToInt(r[5]);
            _featureId = ToInt(r[6]);
            _documentId = ToInt(r[7]);
            _acceptanceId = ToInt(r[8]);
            _samplingId = ToInt(r[9]);
            _utensilId = ToInt(r[10]);
            // Dropping the cached objects makes the getters resolve the newly read IDs instead of
            // returning objects from before the reload.
            _phase = null; _feature = null; _document = null; _acceptance = null; _sampling = null; _utensil = null;
        }
    }

    public class JobQualityPlan : JobQualityEntity, IJobQualityProductionPlan
    {
        /// <summary>
        /// Null means the links have not been loaded yet; SetValues resets it to null.
        /// </summary>
        private List<IJobQualityProductionCheck> _checks;

        internal JobQualityPlan() { }
        public string Name { get; set; }
        public string Description { get; set; }
        public JobItemType JobItemType { get; set; }
        public JobQualityPlanOption Option { get; set; }

        private List<IJobQualityProductionCheck> LinkedChecks
        {
            get
            {
                // The links are loaded once, on first use; an unsaved plan starts with an empty
                // list.
                if (_checks == null)
                {
                    _checks = new List<IJobQualityProductionCheck>();
                    if (Id != 0)
                    {
                        // The subquery picks the checks that QUALITYPLANCHECK links to this plan.
                        _checks.AddRange(DataSource.Select<JobQualityCheck>("ID IN (SELECT CHECKID FROM QUALITYPLANCHECK WHERE PLANID = @p0)", Id));
                    }
                }
                return _checks;
            }
        }

        public JobQualityProductionPhaseCollection Phases
        {
            get
            {
                var phases = new JobQualityProductionPhaseCollection();
                foreach (IJobQualityProductionCheck check in LinkedChecks)
                {
                    // Checks without a phase are skipped, and a phase shared by several checks is
                    // added only once.
                    if (check.Phase != null && !phases.Contains(check.Phase)) phases.Add(check.Phase);
                }
                // Sorts by Position, then by Name: phases (2,"B"), (1,"Z") and (1,"A") become
                // (1,"A"), (1,"Z"), (2,"B").
                phases.Sort((x, y) => x.Position != y.Position ? x.Position.CompareTo(y.Position) : string.Compare(x.Name, y.Name));
                return phases;
            }
        }

        public JobQualityProductionCheckCollection GetChecks(IJobQualityProductionPhase phase)
        {
            var checks = new JobQualityProductionCheckCollection();
            // The static Equals accepts null, so passing a null phase returns the linked checks
            // that have no phase.
            checks.AddRange(LinkedChecks.FindAll(c => Equals(c.Phase, phase)));
            return checks;
        }

        public void AddCheck(List<IJobQualityProductionCheck> checks)
        {
            foreach (IJobQualityProductionCheck check in checks)
            {
                // A check that is already linked is skipped; the change stays in memory until
                // Save.
                if (!LinkedChecks.Contains(check)) LinkedChecks.Add(check);
            }
        }

        public void RemoveCheck(List<IJobQualityProductionCheck> checks)
        {
            // Removes every linked check that is equal to an entry of the list.
            LinkedChecks.RemoveAll(checks.Contains);
        }

        /// <summary>Saves the plan and its linked checks.</summary>
        public override void Save()
        {
            // Reading LinkedChecks before the row is written means that links never loaded in
            // memory are read from the store here and written back unchanged.
            List<IJobQualityProductionCheck> checks = LinkedChecks;
            base.Save();
            // All link rows of the plan are replaced: the old ones are deleted, then each linked
            // check is inserted as one row.
            DataSource.Execute("DELETE FROM QUALITYPLANCHECK WHERE PLANID = @p0", Id);
            foreach (IJobQualityProductionCheck check in checks)
            {
                // Each linked check must already be saved, since RefId throws for an entity with
                // Id 0.
                DataSource.Execute("INSERT INTO QUALITYPLANCHECK (PLANID, CHECKID) VALUES (@p0, @p1)", Id, RefId(check, 0));
            }
        }

        internal override string Table { get { return "QUALITYPLAN"; } }
        internal override string[] Columns { get { return new[] { "NAME", "DESCRIPTION", "JOBITEMTYPE", "PLANOPTION" }; } }
        internal override string OrderBy { get { return "NAME"; } }
        internal override object[] GetValues() { return new object[] { Name, Description, (int)JobItemType, (int)Option }; }

        internal override void SetValues(object[] r)
        {
            Name = (string)r[1];
            Description = (string)r[2];
            JobItemType = (JobItemType)ToInt(r[3]);
            Option = (JobQualityPlanOption)ToInt(r[4]);
            // Clearing the cache makes the next access read the links of the reloaded row.
            _checks = null;
        }
    }

    public class JobQualityNonconformity : JobQualityEntity, IJobQualityProductionNonconformity
    {
        internal JobQualityNonconformity() { }
        public string Name { get; set; }
        public string Description { get; set; }
        internal override string Table { get { return "QUALITYNONCONFORMITY"; } }
        internal override string[] Columns { get { return new[] { "NAME", "DESCRIPTION" }; } }
        internal override string OrderBy { get { return "NAME"; } }
        internal override object[] GetValues() { return new object[] { Name, Description }; }
        internal override void SetValues(object[] r) { Name = (string)r[1]; Description = (string)r[2]; }
    }

    public class JobQualityNonconformitySolution : JobQualityEntity, IJobQualityProductionNonconformitySolution
    {
        private int _nonconformityId;
        private IJobQualityProductionNonconformity _nonconformity;

        internal JobQualityNonconformitySolution() { }
        public string Name { get; set; }
        public string Description { get; set; }

        public IJobQualityProductionNonconformity Nonconformity
        {
            // The nonconformity is resolved lazily from its stored ID and cached, like the
            // references of a check.
            get { return Find(ref _nonconformity, _nonconformityId); }
            // Clearing the ID makes the assigned object, or null for none, the reference that gets
            // saved.
            set { _nonconformity = value; _nonconformityId = 0; }
        }

        internal override string Table { get { return "QUALITYNONCONFORMITYSOLUTION"; } }
        internal override string[] Columns { get { return new[] { "NAME", "DESCRIPTION", "NONCONFORMITYID" }; } }
        internal override string OrderBy { get { return "NAME"; } }
        /// <summary>
        /// RefId saves null when there is no nonconformity, and throws if an assigned one is
        /// unsaved.
        /// </summary>
        internal override object[] GetValues() { return new object[] { Name, Description, RefId(_nonconformity, _nonconformityId) }; }

        internal override void SetValues(object[] r)
        {
            Name = (string)r[1];
            Description = (string)r[2];
            // A null column becomes 0, which Find treats as no nonconformity.
            _nonconformityId = ToInt(r[3]);
            _nonconformity = null;
        }
    }
}

/*
 * Lists quality checks from a given collection in a grid and keeps the list in step with edits
 * made elsewhere by listening to the shared check events. Adding and editing open the edit tab
 * through TabStrip.OpenEditCheck, and rows change only when that tab announces the saved check.
 * Deleting calls the check's own Delete, then raises CheckDeleted so each subscribed list, this
 * one included, drops the row.
 */
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Check
{
    /// <summary>
    /// Tab page that lists the quality checks and lets the user add, edit and delete them.
    /// </summary>
    public partial class ViewCheckControl : ViewListControl
    {
        private const string ControlLabelPrefix = "TSIVIEWCHECK_";

        public ViewCheckControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionCheckCollection checkCollection)
            : base(container, dataSource)
        {
            InitializeComponent();
            Bind(ControlLabelPrefix, checkCollection);
            // Checks are deleted from this list and from the lists of one phase, so each list
            // drops the rows the others delete.
            EventsProxy.Manager.CheckAccepted += OnCheckAccepted;
            EventsProxy.Manager.CheckDeleted += OnCheckDeleted;
            // Unsubscribing on dispose stops the shared event manager from holding a closed tab
            // and calling into it.
            Disposed += delegate
                            {
                                EventsProxy.Manager.CheckAccepted -= OnCheckAccepted;
                                EventsProxy.Manager.CheckDeleted -= OnCheckDeleted;
                            };
        }

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETECHECK; }
        }

        /// <summary>
        /// Virtual so the per-phase list can remove a check whose phase changed instead of adding
        /// it.
        /// </summary>
        protected virtual void OnCheckAccepted(object sender, JobQualityCheckEventArgs e)
        {
            ItemAccepted(e.Check);
        }

        private void OnCheckDeleted(object sender, JobQualityCheckEventArgs e)
        {
            ItemDeleted(e.Check);
        }


        protected override void AddNew()
        {
            // A new, unsaved check goes to the edit tab; it appears here only after it is saved
            // and CheckAccepted fires.
            TabStrip.OpenEditCheck(DataSource, DataSource.CreateJobQualityCheck());
        }

        protected override void Edit(object item)
        {
            TabStrip.OpenEditCheck(DataSource, (IJobQualityProductionCheck)item);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionCheck)item).Delete();
        }

        protected override void Deleted(object item)
        {
            // CheckDeleted reaches every subscribed list and also closes an edit tab open on the
            // same check.
            EventsProxy.Manager.RaiseCheckDeleted(this, new JobQualityCheckEventArgs((IJobQualityProductionCheck)item));
        }
    }
}

/*
 * Lists the quality nonconformities in the grid of the ViewListControl base and routes its add,
 * edit and delete actions to edit tabs and to the nonconformity objects. It listens for
 * NonconformityAccepted, which the edit control raises after a save, to update its list. From
 * Deleted it raises NonconformityDeleted, which closes any edit tab open for that nonconformity.
 */
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Conformity
{
    /// <summary>
    /// Tab page that lists the quality nonconformities and lets the user add, edit and delete them.
    /// </summary>
    public partial class ViewNonconformityControl : ViewListControl
    {
        private const string ControlLabelPrefix = "TSIVIEWNONCONFORMITY_";

        public ViewNonconformityControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionNonconformityCollection nonconformityCollection)
            : base(container, dataSource)
        {
            InitializeComponent();
            // Bind runs after InitializeComponent, which adds the Name and Description columns to
            // the grid.
            Bind(ControlLabelPrefix, nonconformityCollection);
            EventsProxy.Manager.NonconformityAccepted += OnNonconformityAccepted;
            // Unsubscribes on dispose so the manager stops holding and calling this control.
            Disposed += delegate { EventsProxy.Manager.NonconformityAccepted -= OnNonconformityAccepted; };
        }

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETENONCONFORMITY; }
        }

        private void OnNonconformityAccepted(object sender, JobQualityNonconformityEventArgs e)
        {
            ItemAccepted(e.Nonconformity);
        }

        protected override void AddNew()
        {
            // The new nonconformity is created here but saved only when its edit tab is accepted.
            TabStrip.OpenEditNonconformity(DataSource, DataSource.CreateJobQualityNonconformity());
        }

        protected override void Edit(object item)
        {
            TabStrip.OpenEditNonconformity(DataSource, (IJobQualityProductionNonconformity)item, false);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionNonconformity)item).Delete();
        }

        protected override void Deleted(object item)
        {
            // EditNonconformityControl closes its tab when this event names the nonconformity it
            // is editing.
            EventsProxy.Manager.RaiseNonconformityDeleted(this, new JobQualityNonconformityEventArgs((IJobQualityProductionNonconformity)item));
        }
    }
}

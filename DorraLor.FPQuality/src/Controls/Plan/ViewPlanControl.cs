/*
 * Lists quality plans in the grid inherited from ViewListControl and maps the base class's add,
 * edit and delete hooks onto TabStrip.OpenEditPlan and the plan's own Delete. A PlanAccepted event
 * from any sender is passed to ItemAccepted. After a deletion, PlanDeleted is raised so other
 * listeners learn of it. Unlike the phase list, this class adds no condition on deletion.
 */
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Plan
{
    /// <summary>
    /// Tab page that lists the quality plans and lets the user add, edit and delete them.
    /// </summary>
    public partial class ViewPlanControl : ViewListControl
    {
        private const string ControlLabelPrefix = "TSIVIEWPLAN_";

        public ViewPlanControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionPlanCollection planCollection)
            : base(container, dataSource)
        {
            InitializeComponent();
            Bind(ControlLabelPrefix, planCollection);
            EventsProxy.Manager.PlanAccepted += OnPlanAccepted;
            // Unsubscribing on dispose means the manager stops both holding and calling a closed
            // tab.
            Disposed += delegate { EventsProxy.Manager.PlanAccepted -= OnPlanAccepted; };
        }

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETEPLAN; }
        }

        private void OnPlanAccepted(object sender, JobQualityPlanEventArgs e)
        {
            ItemAccepted(e.Plan);
        }

        protected override void AddNew()
        {
            // The new plan is only opened for editing here; this class never saves it.
            TabStrip.OpenEditPlan(DataSource, DataSource.CreateJobQualityPlan());
        }

        protected override void Edit(object item)
        {
            TabStrip.OpenEditPlan(DataSource, (IJobQualityProductionPlan)item);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionPlan)item).Delete();
        }

        protected override void Deleted(object item)
        {
            EventsProxy.Manager.RaisePlanDeleted(this, new JobQualityPlanEventArgs((IJobQualityProductionPlan)item));
        }
    }
}

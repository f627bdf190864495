/*
 * Lists nonconformity solutions in the grid inherited from ViewListControl and maps the base
 * class's add, edit and delete hooks onto the tab strip and onto the solution objects. Add and
 * edit open an edit tab through TabStrip. When any sender later raises
 * NonconformitySolutionAccepted, the handler passes the solution to ItemAccepted. After a
 * deletion, RaiseNonconformitySolutionDeleted tells other listeners about it.
 */
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Conformity
{
    /// <summary>
    /// Tab page that lists the nonconformity solutions and lets the user add, edit and delete
    /// them.
    /// </summary>
    public partial class ViewNonconformitySolutionControl : ViewListControl
    {
        /// <summary>
        /// Used by both Bind and Caption. The caption key is this prefix followed by CAPTION.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWNONCONFORMITYSOLUTION_";

        public ViewNonconformitySolutionControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionNonconformitySolutionCollection solutionCollection)
            : base(container, dataSource)
        {
            InitializeComponent();
            Bind(ControlLabelPrefix, solutionCollection);
            // The manager keeps a reference to this control through the handler until the handler
            // is removed. Removing it on dispose stops a closed tab from still receiving accepted
            // solutions.
            EventsProxy.Manager.NonconformitySolutionAccepted += OnNonconformitySolutionAccepted;
            Disposed += delegate { EventsProxy.Manager.NonconformitySolutionAccepted -= OnNonconformitySolutionAccepted; };
        }

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETENONCONFORMITYSOLUTION; }
        }

        private void OnNonconformitySolutionAccepted(object sender, JobQualityNonconformitySolutionEventArgs e)
        {
            ItemAccepted(e.Solution);
        }

        protected override void AddNew()
        {
            // The new solution is created here and only handed to the edit tab; nothing in this
            // class saves it.
            TabStrip.OpenEditNonconformitySolution(DataSource, DataSource.CreateJobQualityNonconformitySolution());
        }

        protected override void Edit(object item)
        {
            TabStrip.OpenEditNonconformitySolution(DataSource, (IJobQualityProductionNonconformitySolution)item);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionNonconformitySolution)item).Delete();
        }

        protected override void Deleted(object item)
        {
            EventsProxy.Manager.RaiseNonconformitySolutionDeleted(this, new JobQualityNonconformitySolutionEventArgs((IJobQualityProductionNonconformitySolution)item));
        }
    }
}

/*
 * Lists quality samplings in the inherited grid. Adding asks the data source for a new sampling
 * and opens it in an edit tab, and editing opens the selected one. Deleting calls the sampling's
 * own Delete and then announces the removal through the shared event manager.
 */
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Sampling
{
    /// <summary>
    /// Tab page that lists the quality samplings and lets the user add, edit and delete them.
    /// </summary>
    public partial class ViewSamplingControl : ViewListControl
    {
        private const string ControlLabelPrefix = "TSIVIEWSAMPLING_";

        public ViewSamplingControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionSamplingCollection samplingCollection)
            : base(container, dataSource)
        {
            InitializeComponent();
            Bind(ControlLabelPrefix, samplingCollection);
            // An accepted sampling is handed to the base list through ItemAccepted. The handler is
            // removed on dispose, so the shared manager stops referring to this control.
            EventsProxy.Manager.SamplingAccepted += OnSamplingAccepted;
            Disposed += delegate { EventsProxy.Manager.SamplingAccepted -= OnSamplingAccepted; };
        }

        public string Caption
        {
            // The caption key is the prefix plus CAPTION, for example TSIVIEWSAMPLING_CAPTION.
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETESAMPLING; }
        }

        private void OnSamplingAccepted(object sender, JobQualitySamplingEventArgs e)
        {
            ItemAccepted(e.Sampling);
        }

        protected override void AddNew()
        {
            TabStrip.OpenEditSampling(DataSource, DataSource.CreateJobQualitySampling());
        }

        protected override void Edit(object item)
        {
            TabStrip.OpenEditSampling(DataSource, (IJobQualityProductionSampling)item);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionSampling)item).Delete();
        }

        protected override void Deleted(object item)
        {
            EventsProxy.Manager.RaiseSamplingDeleted(this, new JobQualitySamplingEventArgs((IJobQualityProductionSampling)item));
        }
    }
}

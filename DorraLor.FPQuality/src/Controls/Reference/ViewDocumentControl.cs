/*
 * Lists quality documents in the inherited grid and opens an edit tab on the TabStrip for adding
 * or editing. A new document comes from the data source and, in EditDocumentControl, is saved only
 * when Accept is clicked. Deleting calls the document's own Delete and then announces the removal,
 * so an open editor for an equal document closes its tab.
 */
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Reference
{
    /// <summary>
    /// Tab page that lists the quality documents (references) and lets the user add, edit and
    /// delete them.
    /// </summary>
    public partial class ViewDocumentControl : ViewListControl
    {
        private const string ControlLabelPrefix = "TSIVIEWDOCUMENT_";

        public ViewDocumentControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionDocumentCollection documentCollection)
            : base(container, dataSource)
        {
            // InitializeComponent must come first because it adds the Name, Description and
            // FileName columns to the inherited grid before the collection is bound.
            InitializeComponent();
            Bind(ControlLabelPrefix, documentCollection);
            // Document events go by their reference names in the proxy.
            EventsProxy.Manager.ReferenceAccepted += OnReferenceAccepted;
            // Unsubscribing on dispose stops the shared event manager from keeping this control
            // alive or calling it after disposal.
            Disposed += delegate { EventsProxy.Manager.ReferenceAccepted -= OnReferenceAccepted; };
        }

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETEDOCUMENT; }
        }

        private void OnReferenceAccepted(object sender, JobQualityDocumentEventArgs e)
        {
            ItemAccepted(e.Document);
        }

        protected override void AddNew()
        {
            TabStrip.OpenEditReference(DataSource, DataSource.CreateJobQualityDocument());
        }

        protected override void Edit(object item)
        {
            TabStrip.OpenEditReference(DataSource, (IJobQualityProductionDocument)item);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionDocument)item).Delete();
        }

        protected override void Deleted(object item)
        {
            EventsProxy.Manager.RaiseDocumentDeleted(this, new JobQualityDocumentEventArgs((IJobQualityProductionDocument)item));
        }
    }
}

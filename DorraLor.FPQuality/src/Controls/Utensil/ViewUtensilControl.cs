/*
 * Lists quality utensils through display wrappers rather than the utensils themselves, so EntityOf
 * and RowOf convert between a grid row and its utensil. Adding and editing open an edit tab.
 * Deleting calls the utensil's own Delete and then raises UtensilDeleted, which makes any open
 * EditUtensilControl holding an equal utensil close its tab.
 */
using System.Collections.Generic;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.DataSources;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Utensil
{
    /// <summary>
    /// Tab page that lists the quality utensils and lets the user add, edit and delete them.
    /// </summary>
    public partial class ViewUtensilControl : ViewListControl
    {
        private const string ControlLabelPrefix = "TSIVIEWUTENSIL_";

        public ViewUtensilControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionUtensilCollection utensilCollection)
            : base(container, dataSource)
        {
            InitializeComponent();
            // The grid shows each utensil through its display wrapper, which writes the expiration
            // as text.
            List<JobQualityUtensilDataSource> rows = new List<JobQualityUtensilDataSource>();
            // The rows form a new list filled only here, so later changes to utensilCollection do
            // not reach it. An empty collection binds an empty list.
            foreach (IJobQualityProductionUtensil utensil in utensilCollection)
                rows.Add(new JobQualityUtensilDataSource(utensil));
            Bind(ControlLabelPrefix, rows);
            EventsProxy.Manager.UtensilAccepted += OnUtensilAccepted;
            Disposed += delegate { EventsProxy.Manager.UtensilAccepted -= OnUtensilAccepted; };
        }

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETEUTENSIL; }
        }

        protected override object EntityOf(object row)
        {
            return ((JobQualityUtensilDataSource)row).Source;
        }

        /// <summary>
        /// Each call builds a fresh wrapper, so the row returned is never the same object as one
        /// already in the list, even for the same utensil.
        /// </summary>
        protected override object RowOf(object entity)
        {
            return new JobQualityUtensilDataSource((IJobQualityProductionUtensil)entity);
        }

        private void OnUtensilAccepted(object sender, JobQualityUtensilEventArgs e)
        {
            ItemAccepted(e.Utensil);
        }

        protected override void AddNew()
        {
            TabStrip.OpenEditUtensil(DataSource, DataSource.CreateJobQualityUtensil());
        }

        protected override void Edit(object item)
        {
            // Edit, Delete and Deleted cast their item to the utensil interface, so they expect
            // the unwrapped utensil that EntityOf yields, not a grid row.
            TabStrip.OpenEditUtensil(DataSource, (IJobQualityProductionUtensil)item);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionUtensil)item).Delete();
        }

        protected override void Deleted(object item)
        {
            EventsProxy.Manager.RaiseUtensilDeleted(this, new JobQualityUtensilEventArgs((IJobQualityProductionUtensil)item));
        }
    }
}

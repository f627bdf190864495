/*
 * Manages the application's tabbed work area as a FATabStrip whose tabs are TabStripItem objects.
 * Each tab is tagged with a TabStripItemType and holds the control it displays. The Find methods
 * scan the inherited Items collection, skip entries that are not TabStripItem, and match on type
 * or on the displayed control; the Open methods build on them. Collection views are kept to one
 * tab per type, some views to one tab per phase, job, or job-and-report key, and edit tabs are
 * added fresh on every call. Apart from the early exits in OpenJobManagement, each Open method
 * ends by selecting the tab it found or created, and each new control is constructed with this
 * strip as its first argument.
 */
using System;
using System.Collections.Generic;

using DorraLor.DLKData;
using DorraLor.FPQuality.Collections;
using DorraLor.FPQuality.Controls;
using DorraLor.FPQuality.Controls.Account;
using DorraLor.FPQuality.Controls.Acceptance;
using DorraLor.FPQuality.Controls.Check;
using DorraLor.FPQuality.Controls.Conformity;
using DorraLor.FPQuality.Controls.Feature;
using DorraLor.FPQuality.Controls.Jobs;
using DorraLor.FPQuality.Controls.Phase;
using DorraLor.FPQuality.Controls.Plan;
using DorraLor.FPQuality.Controls.Reference;
using DorraLor.FPQuality.Controls.Sampling;
using DorraLor.FPQuality.Controls.Utensil;
using DorraLor.FPQuality.Enumerations;
using DorraLor.FPQuality.Properties;

using FarsiLibrary.Win;



namespace DorraLor.FPQuality.Components
{
    /// <summary>
    /// Every lookup below works on the inherited Items collection, so any TabStripItem in the strip
    /// is found, however it was added.
    /// </summary>
    public class TabStrip
        : FATabStrip
    {
        #region Components

        /// <summary>
        /// Designer container created by InitializeComponent and released in Dispose; it stays null
        /// until the constructor has run that method.
        /// </summary>
        private System.ComponentModel.IContainer components;

#pragma warning disable 1591

        /// <summary>
        /// Standard disposal pattern: the container is disposed only on an explicit Dispose
        /// (disposing true), not during finalization, and the null check covers the case where
        /// InitializeComponent never ran. The base class is disposed after the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Only creates the component container; no tabs are set up here, they are all added later
        /// by the Open methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region Public Methods

        /// <summary>
        /// Calls InitializeComponent after the base constructor, so components is set before any
        /// tab can be opened.
        /// </summary>
        public TabStrip()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns a new collection holding every TabStripItem whose Type equals type, in Items
        /// order. Plain FATabStripItem entries are skipped, and an empty strip or no match gives an
        /// empty collection rather than null.
        /// </summary>
        public TabStripItemCollection FindTabs(TabStripItemType type)
        {
            TabStripItemCollection results = new TabStripItemCollection();

            TabStripItem item;
            foreach (FATabStripItem faItem in this.Items)
            {
                // as yields null for items that are not TabStripItem, which the null test then
                // filters out.
                item = faItem as TabStripItem;

                if (item != null && item.Type == type) results.Add(item);
            }

            // Ritorno il risultato
            return results;
        }

        /// <summary>
        /// Returns the first TabStripItem of the given type in Items order, or null when none
        /// exists; the collection-view Open methods use it to keep a single tab per type.
        /// </summary>
        public TabStripItem FindFirstTab(TabStripItemType type)
        {
            TabStripItem item = null;

            foreach (FATabStripItem faItem in this.Items)
            {
                item = faItem as TabStripItem;

                // Resetting item to null on each miss is what makes the method return null when
                // the loop ends without a match; without it the last item scanned would be
                // returned.
                if (item != null && item.Type == type) break;
                else item = null;
            }

            // Ritorno il risultato
            return item;
        }

        /// <summary>
        /// Finds the tab whose DisplayControl is the given control, compared with ==, which for
        /// Control is reference equality. It returns null when the control is not shown in any tab,
        /// by the same null-reset rule as FindFirstTab.
        /// </summary>
        public TabStripItem FindTab(System.Windows.Forms.Control control)
        {
            TabStripItem item = null;

            foreach (FATabStripItem faItem in this.Items)
            {
                item = faItem as TabStripItem;

                if (item != null && item.DisplayControl == control) break;
                else item = null;
            }

            // Ritorno il risultato
            return item;
        }

        /// <summary>
        /// Same filter as FindTabs but returns an array built by ToArray, a separate copy that the
        /// keyed Open methods iterate.
        /// </summary>
        public TabStripItem[] FindAllTab(TabStripItemType type)
        {
            List<TabStripItem> colTabs = new List<TabStripItem>();

            TabStripItem item;
            foreach (FATabStripItem faItem in this.Items)
            {
                item = faItem as TabStripItem;

                if (item != null && item.Type == type) colTabs.Add(item);
            }

            // Ritorno il risultato
            return colTabs.ToArray();
        }

        /// <summary>
        /// Removes the first tab showing the given control through the base RemoveTab; a control
        /// not shown in any tab is ignored.
        /// </summary>
        public void CloseTab(System.Windows.Forms.Control control)
        {
            TabStripItem item;
            foreach (FATabStripItem faItem in this.Items)
            {
                item = faItem as TabStripItem;

                if (item != null && item.DisplayControl == control)
                {
                    // The break right after RemoveTab stops the foreach before it advances over
                    // the collection it has just changed, and it also means only the first
                    // matching tab is removed.
                    this.RemoveTab(faItem);
                    break;
                }
            }
        }

        /// <summary>
        /// One tab serves all account listings: if a ViewAccount tab exists it is only selected,
        /// and the dataSource and accountCollection passed in are not used, so that tab keeps the
        /// collection it was created with.
        /// </summary>
        public void OpenViewAccount(DLKitDataSource dataSource, JobQualityProductionAccountCollection accountCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewAccount);
            if (tab == null)
            {
                ViewAccountControl control = new ViewAccountControl(this, dataSource, accountCollection);
                // The tab title comes from the control's Caption, read right after construction.
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewAccount, control);
                tab.Image = Resources.users;

                // AddTab runs before SelectedItem is set, so the tab is already in Items when it
                // is selected.
                this.AddTab(tab);
                tab.Focus();
            }

            this.SelectedItem = tab;
        }

        /// <summary>
        /// Edit tabs are never looked up: each call builds a new EditAccountControl and adds
        /// another tab, even for an account already open for editing. isNewAccount is only passed
        /// through to the control.
        /// </summary>
        public void OpenEditAccount(DLKitDataSource dataSource, IJobQualityProductionAccount account, bool isNewAccount)
        {
            EditAccountControl control = new EditAccountControl(this, dataSource, account, isNewAccount);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditAccount, control);
            tab.Image = Resources.users;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }
        /// <summary>
        /// Shorthand that treats the account as new; editing a stored account needs the
        /// three-argument overload with false.
        /// </summary>
        public void OpenEditAccount(DLKitDataSource dataSource, IJobQualityProductionAccount account)
        {
            this.OpenEditAccount(dataSource, account, true);
        }




        /// <summary>
        /// Single ViewCheck tab for the whole check list, reused by type as in OpenViewAccount; on
        /// reuse the checkCollection argument is ignored.
        /// </summary>
        public void OpenViewCheck(DLKitDataSource dataSource, JobQualityProductionCheckCollection checkCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewCheck);
            if (tab == null)
            {
                ViewCheckControl control = new ViewCheckControl(this, dataSource, checkCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewCheck, control);
                tab.Image = Resources.clipboard;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// Keeps one ViewCheckByPhase tab per phase rather than one per type. Existing tabs of that
        /// type are scanned, and the one whose control's Phase Equals the given phase is reused, so
        /// whether two phase objects share a tab depends on their Equals implementation.
        /// </summary>
        public void OpenViewCheck(DLKitDataSource dataSource, IJobQualityProductionPhase phase)
        {
            TabStripItem tab = null;
            ViewCheckByPhaseControl control = null;

            foreach (TabStripItem item in this.FindAllTab(TabStripItemType.ViewCheckByPhase))
            {
                // The as cast leaves controlItem null when the tab holds some other control, and
                // such tabs are passed over.
                ViewCheckByPhaseControl controlItem = item.DisplayControl as ViewCheckByPhaseControl;

                if (controlItem != null && controlItem.Phase.Equals(phase))
                {
                    tab = item;
                    control = controlItem;
                    break;
                }
            }

            // tab and control are set together on a match, so testing control is enough to know
            // whether a tab was found.
            if (control == null)
            {
                control = new ViewCheckByPhaseControl(this, dataSource, phase);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewCheckByPhase, control);
                tab.Image = Resources.clipboard;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// Always a new tab, as for the other edit methods, so several EditCheck tabs can be open
        /// at once.
        /// </summary>
        public void OpenEditCheck(DLKitDataSource dataSource, IJobQualityProductionCheck check)
        {
            EditCheckControl control = new EditCheckControl(this, dataSource, check);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditCheck, control);
            tab.Image = Resources.clipboard;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }




        /// <summary>
        /// Type-wide single tab like the other collection views; the feature image is shared with
        /// its edit tabs.
        /// </summary>
        public void OpenViewFeature(DLKitDataSource dataSource, JobQualityProductionFeatureCollection featureCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewFeature);
            if (tab == null)
            {
                ViewFeatureControl control = new ViewFeatureControl(this, dataSource, featureCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewFeature, control);
                tab.Image = Resources.clipboard_feature;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// Builds a new EditFeature tab on each call, with no duplicate check.
        /// </summary>
        public void OpenEditFeature(DLKitDataSource dataSource, IJobQualityProductionFeature feature)
        {
            EditFeatureControl control = new EditFeatureControl(this, dataSource, feature);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditFeature, control);
            tab.Image = Resources.clipboard_feature;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }




        /// <summary>
        /// Reference listings use ViewDocumentControl under the ViewReference tab type; the first
        /// such tab is reused, and referenceCollection is then ignored.
        /// </summary>
        public void OpenViewReference(DLKitDataSource dataSource, JobQualityProductionDocumentCollection referenceCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewReference);
            if (tab == null)
            {
                ViewDocumentControl control = new ViewDocumentControl(this, dataSource, referenceCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewReference, control);
                tab.Image = Resources.clipboard_reference;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// Pairs EditDocumentControl with the EditReference type, so FindTabs(EditReference)
        /// returns these document editors.
        /// </summary>
        public void OpenEditReference(DLKitDataSource dataSource, IJobQualityProductionDocument document)
        {
            EditDocumentControl control = new EditDocumentControl(this, dataSource, document);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditReference, control);
            tab.Image = Resources.clipboard_reference;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }




        /// <summary>
        /// At most one ViewAcceptance tab; later calls only select it.
        /// </summary>
        public void OpenViewAcceptance(DLKitDataSource dataSource, JobQualityProductionAcceptanceCollection acceptanceCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewAcceptance);
            if (tab == null)
            {
                ViewAcceptanceControl control = new ViewAcceptanceControl(this, dataSource, acceptanceCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewAcceptance, control);
                tab.Image = Resources.clipboard_acceptance;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// New EditAcceptance tab on each call.
        /// </summary>
        public void OpenEditAcceptance(DLKitDataSource dataSource, IJobQualityProductionAcceptance acceptance)
        {
            EditAcceptanceControl control = new EditAcceptanceControl(this, dataSource, acceptance);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditAcceptance, control);
            tab.Image = Resources.clipboard_acceptance;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }




        /// <summary>
        /// At most one ViewSampling tab; samplingCollection is used only when the tab is first
        /// created.
        /// </summary>
        public void OpenViewSampling(DLKitDataSource dataSource, JobQualityProductionSamplingCollection samplingCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewSampling);
            if (tab == null)
            {
                ViewSamplingControl control = new ViewSamplingControl(this, dataSource, samplingCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewSampling, control);
                tab.Image = Resources.clipboard_sampling;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// New EditSampling tab on each call.
        /// </summary>
        public void OpenEditSampling(DLKitDataSource dataSource, IJobQualityProductionSampling sampling)
        {
            EditSamplingControl control = new EditSamplingControl(this, dataSource, sampling);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditSampling, control);
            tab.Image = Resources.clipboard_sampling;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }




        /// <summary>
        /// At most one ViewUtensil tab, found by type.
        /// </summary>
        public void OpenViewUtensil(DLKitDataSource dataSource, JobQualityProductionUtensilCollection utensilCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewUtensil);
            if (tab == null)
            {
                ViewUtensilControl control = new ViewUtensilControl(this, dataSource, utensilCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewUtensil, control);
                tab.Image = Resources.wrench;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// New EditUtensil tab on each call.
        /// </summary>
        public void OpenEditUtensil(DLKitDataSource dataSource, IJobQualityProductionUtensil utensil)
        {
            EditUtensilControl control = new EditUtensilControl(this, dataSource, utensil);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditUtensil, control);
            tab.Image = Resources.wrench;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }




        /// <summary>
        /// At most one ViewPhase tab. It uses the wrench image, while phase edit tabs use the phase
        /// image.
        /// </summary>
        public void OpenViewPhase(DLKitDataSource dataSource, JobQualityProductionPhaseCollection phaseCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewPhase);
            if (tab == null)
            {
                ViewPhaseControl control = new ViewPhaseControl(this, dataSource, phaseCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewPhase, control);
                tab.Image = Resources.wrench;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// New EditPhase tab on each call; isNewPhase is handed to the control unchanged.
        /// </summary>
        public void OpenEditPhase(DLKitDataSource dataSource, IJobQualityProductionPhase phase, bool isNewPhase)
        {
            EditPhaseControl control = new EditPhaseControl(this, dataSource, phase, isNewPhase);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditPhase, control);
            tab.Image = Resources.phase;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }
        /// <summary>
        /// Defaults isNewPhase to true.
        /// </summary>
        public void OpenEditPhase(DLKitDataSource dataSource, IJobQualityProductionPhase phase)
        {
            this.OpenEditPhase(dataSource, phase, true);
        }




        /// <summary>
        /// At most one ViewPlan tab; the scroll image is shared with plan edit tabs.
        /// </summary>
        public void OpenViewPlan(DLKitDataSource dataSource, JobQualityProductionPlanCollection planCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewPlan);
            if (tab == null)
            {
                ViewPlanControl control = new ViewPlanControl(this, dataSource, planCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewPlan, control);
                tab.Image = Resources.scroll;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// New EditPlan tab on each call.
        /// </summary>
        public void OpenEditPlan(DLKitDataSource dataSource, IJobQualityProductionPlan plan)
        {
            EditPlanControl control = new EditPlanControl(this, dataSource, plan);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditPlan, control);
            tab.Image = Resources.scroll;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }




        /// <summary>
        /// At most one ViewNonconformity tab.
        /// </summary>
        public void OpenViewNonconformity(DLKitDataSource dataSource, JobQualityProductionNonconformityCollection nonconformityCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewNonconformity);
            if (tab == null)
            {
                ViewNonconformityControl control = new ViewNonconformityControl(this, dataSource, nonconformityCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewNonconformity, control);
                tab.Image = Resources.clipboard_error;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// New EditNonconformity tab on each call; isNewNonconformity goes to the control.
        /// </summary>
        public void OpenEditNonconformity(DLKitDataSource dataSource, IJobQualityProductionNonconformity nonconformity, bool isNewNonconformity)
        {
            EditNonconformityControl control = new EditNonconformityControl(this, dataSource, nonconformity, isNewNonconformity);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditNonconformity, control);
            tab.Image = Resources.clipboard_error;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }
        /// <summary>
        /// Defaults isNewNonconformity to true.
        /// </summary>
        public void OpenEditNonconformity(DLKitDataSource dataSource, IJobQualityProductionNonconformity nonconformity)
        {
            this.OpenEditNonconformity(dataSource, nonconformity, true);
        }




        /// <summary>
        /// At most one ViewNonconformitySolution tab.
        /// </summary>
        public void OpenViewNonconformitySolution(DLKitDataSource dataSource, JobQualityProductionNonconformitySolutionCollection solutionCollection)
        {
            TabStripItem tab = this.FindFirstTab(TabStripItemType.ViewNonconformitySolution);
            if (tab == null)
            {
                ViewNonconformitySolutionControl control = new ViewNonconformitySolutionControl(this, dataSource, solutionCollection);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewNonconformitySolution, control);
                tab.Image = Resources.clipboard_check;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// New EditNonconformitySolution tab on each call.
        /// </summary>
        public void OpenEditNonconformitySolution(DLKitDataSource dataSource, IJobQualityProductionNonconformitySolution solution)
        {
            EditNonconformitySolutionControl control = new EditNonconformitySolutionControl(this, dataSource, solution);

            TabStripItem tab = new TabStripItem(control.Caption, TabStripItemType.EditNonconformitySolution, control);
            tab.Image = Resources.clipboard_check;

            this.AddTab(tab);
            control.Focus();

            this.SelectedItem = tab;
        }




        /// <summary>
        /// Picks the tab type from managementType and, for lists, from jobSource, then reuses the
        /// first tab of that type or creates a ViewJobControl for it. Import always maps to the
        /// ImportJob tab whatever jobSource is, while List maps All, Production and History to
        /// three separate types, so up to four job tabs can coexist. Example: List with History
        /// looks up ViewJobHistory; a second identical call finds that tab and only selects it,
        /// leaving jobCollection unused.
        /// </summary>
        public void OpenJobManagement(DLKitDataSource dataSource, JobManagementType managementType, IEnumerable<IJob> jobCollection, JobStatus jobSource)
        {
            TabStripItem tab = null;
            // tabType is only set in the List branch; the Import branch uses ImportJob directly,
            // both in the lookup and when the tab is built.
            TabStripItemType tabType = TabStripItemType.None;

            switch (managementType)
            {
                case JobManagementType.Import:
                    tab = this.FindFirstTab(TabStripItemType.ImportJob);
                    break;

                case JobManagementType.List:
                    switch (jobSource)
                    {
                        case JobStatus.All:
                            tabType = TabStripItemType.ViewJobAll;
                            break;

                        case JobStatus.Production:
                            tabType = TabStripItemType.ViewJobProduction;
                            break;

                        case JobStatus.History:
                            tabType = TabStripItemType.ViewJobHistory;
                            break;

                        // Any other jobSource value leaves without opening or selecting anything.
                        default:
                            return;
                    }

                    tab = this.FindFirstTab(tabType);
                    break;
            }

            // For a managementType other than Import or List, neither switch assigns tab, so it
            // stays null here and in the checks below: nothing is added and the selection does not
            // change.
            if (tab == null)
            {
                ViewJobControl control = new ViewJobControl(this, dataSource, managementType, jobCollection, jobSource);

                switch (managementType)
                {
                    case JobManagementType.Import:
                        tab = new TabStripItem(control.Caption, TabStripItemType.ImportJob, control);
                        break;

                    case JobManagementType.List:
                        tab = new TabStripItem(control.Caption, tabType, control);
                        break;
                }

                // This guard keeps an unmatched managementType from reaching AddTab with a null
                // tab.
                if (tab != null)
                {
                    tab.Image = Resources.job;

                    this.AddTab(tab);
                    control.Focus();
                }
            }

            if (tab != null)
            {
                this.SelectedItem = tab;
            }
        }




        /// <summary>
        /// Keeps one history check tab per job. Each existing ViewHistoryCheck control's Job.Code
        /// is compared with job.Code using ==, and a job whose code is already shown just brings
        /// its tab forward.
        /// </summary>
        public void OpenViewHistoryCheck(DLKitDataSource dataSource, IJob job)
        {
            TabStripItem tab = null;
            ViewHistoryCheckControl control = null;

            foreach (TabStripItem item in this.FindAllTab(TabStripItemType.ViewHistoryCheck))
            {
                ViewHistoryCheckControl controlItem = item.DisplayControl as ViewHistoryCheckControl;

                if (controlItem != null && controlItem.Job.Code == job.Code)
                {
                    tab = item;
                    control = controlItem;
                    break;
                }
            }

            // Created only when no control for this job code was found; dataSource is used only in
            // this case.
            if (control == null)
            {
                control = new ViewHistoryCheckControl(this, dataSource, job);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewHistoryCheck, control);
                tab.Image = Resources.clipboard;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// One tab per job and report type: both Job.Code and Report must match for reuse. Example:
        /// opening two different report types for the same job gives two ViewHistoryCheckReport
        /// tabs, and repeating either call selects the matching one.
        /// </summary>
        public void OpenViewHistoryCheckReport(DLKitDataSource dataSource, IJob job, ViewHistoryCheckReportControl.ReportType reportType)
        {
            TabStripItem tab = null;
            ViewHistoryCheckReportControl control = null;

            foreach (TabStripItem item in this.FindAllTab(TabStripItemType.ViewHistoryCheckReport))
            {
                ViewHistoryCheckReportControl controlItem = item.DisplayControl as ViewHistoryCheckReportControl;

                if (controlItem != null && controlItem.Job.Code == job.Code && controlItem.Report == reportType)
                {
                    tab = item;
                    control = controlItem;
                    break;
                }
            }

            if (control == null)
            {
                control = new ViewHistoryCheckReportControl(this, dataSource, job, reportType);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewHistoryCheckReport, control);
                tab.Image = Resources.clipboard_printer;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }
        /// <summary>
        /// One plan report tab per job code, under the ViewCheckPlanReport type.
        /// </summary>
        public void OpenPrintJobPlan(DLKitDataSource dataSource, IJob job)
        {
            TabStripItem tab = null;
            ViewCheckPlanReportControl control = null;

            foreach (TabStripItem item in this.FindAllTab(TabStripItemType.ViewCheckPlanReport))
            {
                ViewCheckPlanReportControl controlItem = item.DisplayControl as ViewCheckPlanReportControl;

                if (controlItem != null && controlItem.Job.Code == job.Code)
                {
                    tab = item;
                    control = controlItem;
                    break;
                }
            }

            // Tests tab instead of control. Both are assigned together on a match, so the outcome
            // is the same as in the other keyed methods.
            if (tab == null)
            {
                control = new ViewCheckPlanReportControl(this, dataSource, job);
                tab = new TabStripItem(control.Caption, TabStripItemType.ViewCheckPlanReport, control);
                tab.Image = Resources.scroll_printer;

                this.AddTab(tab);
                control.Focus();
            }

            this.SelectedItem = tab;
        }

        #endregion

#pragma warning restore 1591
    }
}

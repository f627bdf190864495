using System.Collections.Generic;
using System.ComponentModel;
using DorraLor.DLKData;
using System.Drawing;

namespace DorraLor.DLKDrv.Forms
{
    /// <summary>
    /// Form di attesa mapping delle qualità
    /// </summary>
    public class WaitingQualityForm : WaitingForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Job caricati
        /// </summary>
        private readonly List<IJob> _jobs = new List<IJob>();

        private readonly string[] _jobsToLoad;

        #region "Life Cycle"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "WaitingQualityForm";
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="jobsToLoad">Elenco job da caricare</param>
        public WaitingQualityForm(string[] jobsToLoad)
        {
            this.InitializeComponent();

            // A null list is turned into an empty array, so DoWork loads nothing instead of
            // throwing.
            if (jobsToLoad == null)
                this._jobsToLoad = new string[] { };
            else
                this._jobsToLoad = jobsToLoad;

            // The mode is read once, here. A change to the setting after the form is built does
            // not affect this instance.
            this._autoMapping = DLKitIni.Driver.AutoMappingQualityEnabled;
            this.Message = this._autoMapping
                ? Translator.Translate("WAITINGQUALITYFORM_MAPPINGMESSAGE")
                : Translator.Translate("WAITINGQUALITYFORM_LOADINGMESSAGE");
            this.ErrorCaption = Translator.Translate("WAITINGQUALITYFORM_ERRORCAPTION");
        }
        #endregion

        #region "Public"

        /// <summary>
        /// Job caricati
        /// </summary>
        public IEnumerable<IJob> Jobs
        {
            get
            {
                return this._jobs;
            }
        }

        #endregion

        private JobQualityProductionPlanCollection _plans;
        private JobQualityProductionPhaseCollection _phases;
        private bool _autoMapping;

        /// <summary>
        /// Loads only the requested jobs, in the given order, then either runs the default quality
        /// mapping on them or loads every plan and phase, never both.
        /// </summary>
        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            //Carico solo i dati dei job selezionati
            foreach (string jobName in this._jobsToLoad)
                this._jobs.Add(this.DataProvider.GetJobWithName(jobName));
            
            // In auto-mapping mode _plans and _phases stay null, so Plans and Phases return empty
            // collections.
            if (this._autoMapping)
            {
                //Provo a fare l'auto mapping
                this.DataProvider.ExecuteJobQualityDefaultMapping(this._jobs.ToArray());
            }
            else
            {
                //Carico tutte le qualità
                this._plans = this.DataProvider.GetJobQualityPlan();
                this._phases = this.DataProvider.GetJobQualityPhase();
            }
        }

        /// <summary>
        /// Elenco piani di produzione
        /// </summary>
        public JobQualityProductionPlanCollection Plans
        {
            // This never returns null. Before DoWork runs, or in auto-mapping mode, a new empty
            // collection is returned on every read.
            get
            {
                if (this._plans == null)
                    return new JobQualityProductionPlanCollection();
                else
                    return this._plans;
            }
        }

        /// <summary>
        /// Elenco fasi di produzione
        /// </summary>
        public JobQualityProductionPhaseCollection Phases
        {
            // This behaves like Plans: a null field gives a new empty collection, never null.
            get
            {
                if (this._phases == null)
                    return new JobQualityProductionPhaseCollection();
                else
                    return this._phases;
            }
        }

        /// <summary>
        /// Modalità automatica attiva
        /// </summary>
        public bool AutoMapping
        {
            get
            {
                return this._autoMapping;
            }
        }
    }
}

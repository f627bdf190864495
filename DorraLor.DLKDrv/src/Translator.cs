using System;
using System.IO;
using System.Windows.Forms;

using DorraLor.Core.Globalization;
using DorraLor.DLKData;

namespace DorraLor.DLKDrv
{
    /// <summary>
    /// Classe per la descrizione dei messaggi nel sistema DLKDrv
    /// </summary>
    internal class Translator : FENLERENTranslator
    {
        /// <summary>
        /// Risorsa
        /// </summary>
        public const string Resource = "DLKDRV";

        /// <summary>
        /// The constructor is private, so the only instance is the one that Load registers.
        /// Messages are read from dlkdrv.msg in the application's startup folder.
        /// </summary>
        private Translator()
            : base(Path.Combine(Application.StartupPath, "dlkdrv.msg"), false)
        {
        }

        #region "Translate"

        /// <summary>
        /// Every overload below passes the DLKDRV resource, so all keys are looked up in this
        /// module's messages only.
        /// </summary>
        public static string Translate(string key)
        {
            return FENLERENTranslator.Translate(Resource, key);
        }

        public static string Translate(string prefixToCheck, string key)
        {
            return FENLERENTranslator.Translate(Resource, prefixToCheck, key);
        }

        public static string Translate(string key, params Argument[] args)
        {
            return FENLERENTranslator.Translate(Resource, key, args);
        }

        public static string Translate(string prefixToCheck, string key, params Argument[] args)
        {
            return FENLERENTranslator.Translate(Resource, prefixToCheck, key, args);
        }

        public static void Translate(string prefixToAdd, Control item, bool recurse)
        {
            FENLERENTranslator.Translate(Resource, prefixToAdd, item, recurse);
        }

        public static void Translate(string prefixToAdd, DataGridView dataGridView)
        {
            FENLERENTranslator.Translate(Resource, prefixToAdd, dataGridView);
        }

        public static void Translate(string prefixToAdd, ListView listView)
        {
            FENLERENTranslator.Translate(Resource, prefixToAdd, listView);
        }

        public static void Translate(string prefixToAdd, ToolStrip item)
        {
            FENLERENTranslator.Translate(Resource, prefixToAdd, item);
        }

        #endregion

        //Caption Messagebox

        #region "MSGBOXCAPTION"

        /// <summary>
        /// Testo fisso per il testo MSGBOXCAPTION_ERROR
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxCaptionOnError()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_ERROR");
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXCAPTION_WARNING
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxCaptionOnWarning()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_WARNING");
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXCAPTION_QUESTION
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxCaptionOnQuestion()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_QUESTION");
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXCAPTION_UPGRADEERROR
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxCaptionOnUpgradeError()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_UPGRADEERROR");
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXCAPTION_INSERTJOBERROR
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxCaptionOnInsertJobError(string jobName)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_INSERTJOBERROR", new Argument("JOBNAME", jobName));
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXCAPTION_DELETEJOBERROR
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxCaptionOnDeleteJobError(string jobName)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_DELETEJOBERROR", new Argument("JOBNAME", jobName));
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXCAPTION_INSERTJOBFITTINGCATEGORYLISTERROR
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxCaptionOnInsertJobFittingCategoryListError(string listName)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXCAPTION_INSERTJOBFITTINGCATEGORYLISTERROR", new Argument("LISTNAME", listName));
        }
               
        #endregion

        //Messagebox

        #region "MSGBOXTEXT"

        /// <summary>
        /// Testo formattato per il testo MSGBOXTEXT_REPLACEJOB
        /// </summary>
        /// <param name="jobName">Nome del Job</param>
        /// <returns></returns>
        public static string TranslateMessageBoxTextOnReplaceJob(string jobName)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_REPLACEJOB", new Argument("JOBNAME", jobName));
        }

        /// <summary>
        /// Testo formattato per il testo MSGBOXTEXT_EXPORTJOBQUALITYNOTCOMPLIANT
        /// </summary>
        /// <param name="jobName">Nome del Job</param>
        /// <returns></returns>
        public static string TranslateMessageBoxTextOnExportJobQualityNotCompliant(string jobName)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_EXPORTJOBQUALITYNOTCOMPLIANT", new Argument("JOBNAME", jobName));
        }

        /// <summary>
        /// Testo formattato per il testo MSGBOXTEXT_EXPORTJOBQUALITYNOTVERIFIED
        /// </summary>
        /// <param name="jobName">Nome del Job</param>
        /// <returns></returns>
        public static string TranslateMessageBoxTextOnExportJobQualityNotVerified(string jobName)
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_EXPORTJOBQUALITYNOTVERIFIED", new Argument("JOBNAME", jobName));
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXTEXT_CONTINUEINSERTINGJOB
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxTextOnContinueInsertingJob()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_CONTINUEINSERTINGJOB");
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXTEXT_CONTINUEDELETINGJOB
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxTextOnContinueDeletingJob()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_CONTINUEDELETINGJOB");
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXTEXT_CONTINUEUPGRADEAFTERSAVEBACKUPERROR
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxTextOnContinueUpgradeAfterSaveBackupError()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_CONTINUEUPGRADEAFTERSAVEBACKUPERROR");
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXTEXT_DELETEDELIVEREDJOBS
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxTextOnDeleteDeliveredJobs()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_DELETEDELIVEREDJOBS");
        }

        /// <summary>
        /// Testo fisso per il testo MSGBOXTEXT_WRONGJOBDELIVERYDATE
        /// </summary>
        /// <returns></returns>
        public static string TranslateMessageBoxTextOnWrongJobDeliveryDate()
        {
            return FENLERENTranslator.Translate(Resource, "MSGBOXTEXT_WRONGJOBDELIVERYDATE");
        }

        #endregion

        /// <summary>
        /// Testo per l'eccezione nei thread.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateThreadException()
        {
            return FENLERENTranslator.Translate(Resource, "THREADEXCEPTION");
        }

        /// <summary>
        /// Testo per l'eccezione di versione della sorgente dati.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateDataSourceException(DLKitDataSource dataSource, Version version)
        {
            // The version is printed with all four parts. This throws if the version does not
            // define all four.
            return FENLERENTranslator.Translate(Resource, "DATASOURCEVERSIONEXCEPTION", 
                new Argument("DATAMANAGER", dataSource),
                new Argument("VERSION", version.ToString(4))
            );
        }

        /// <summary>
        /// Testo per la descrizione del processo in upgrade.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateBeginOnUpgradeProcess()
        {
            return FENLERENTranslator.Translate(Resource, "UPGRADEPROCESS_BEGIN");
        }

        /// <summary>
        /// Testo per la descrizione del processo cancellato di upgrade.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateCancelledOnUpgradeProcess()
        {
            return FENLERENTranslator.Translate(Resource, "UPGRADEPROCESS_CANCELLED");
        }

        /// <summary>
        /// Testo per la descrizione del processo fallito di upgrade.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateErrorOnUpgradeProcess()
        {
            return FENLERENTranslator.Translate(Resource, "UPGRADEPROCESS_ERROR");
        }

        /// <summary>
        /// Testo per la descrizione del processo completo di upgrade.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateSuccessOnUpgradeProcess()
        {
            return FENLERENTranslator.Translate(Resource, "UPGRADEPROCESS_SUCCESS");
        }

        /// <summary>
        /// Testo per la descrizione del processo in inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateBeginOnInsertJobProcess()
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBPROCESS_BEGIN");
        }

        /// <summary>
        /// Testo per la descrizione del processo cancellato di inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateCancelledOnInsertJobProcess()
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBPROCESS_CANCELLED");
        }

        /// <summary>
        /// Testo per la descrizione del processo in esecuzione di inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateInProgressOnInsertJobProcess(string jobName, int current, int total)
        {
            // JOBCURRENT is expected to be 1-based, as InsertJobForm passes i + 1.
            return FENLERENTranslator.Translate(Resource, "INSERTJOBPROCESS_INPROGRESS",
                new Argument("JOBNAME", jobName),
                new Argument("JOBCURRENT", current),
                new Argument("JOBTOTAL", total)
            );
        }

        /// <summary>
        /// Testo per la descrizione del processo fallito di inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateErrorOnInsertJobProcess()
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBPROCESS_ERROR");
        }

        /// <summary>
        /// Testo per la descrizione del processo completo di inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateSuccessOnInsertJobProcess()
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBPROCESS_SUCCESS");
        }

        /// <summary>
        /// Testo per la descrizione del processo in cancellazione.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateBeginOnDeleteJobProcess()
        {
            return FENLERENTranslator.Translate(Resource, "DELETEJOBPROCESS_BEGIN");
        }

        /// <summary>
        /// Testo per la descrizione del processo cancellato in cancellazione.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateCancelledOnDeleteJobProcess()
        {
            return FENLERENTranslator.Translate(Resource, "DELETEJOBPROCESS_CANCELLED");
        }

        /// <summary>
        /// Testo per la descrizione del processo in esecuzione in cancellazione.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateInProgressOnDeleteJobProcess(string jobName, int current, int total)
        {
            return FENLERENTranslator.Translate(Resource, "DELETEJOBPROCESS_INPROGRESS",
                new Argument("JOBNAME", jobName),
                new Argument("JOBCURRENT", current),
                new Argument("JOBTOTAL", total)
            );
        }

        /// <summary>
        /// Testo per la descrizione del processo fallito in cancellazione.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateErrorOnDeleteJobProcess()
        {
            return FENLERENTranslator.Translate(Resource, "DELETEJOBPROCESS_ERROR");
        }

        /// <summary>
        /// Testo per la descrizione del processo completo in cancellazione.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateSuccessOnDeleteJobProcess()
        {
            return FENLERENTranslator.Translate(Resource, "DELETEJOBPROCESS_SUCCESS");
        }

        /// <summary>
        /// Testo per la descrizione del processo in inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateBeginOnInsertJobFittingCategoryListProcess()
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBFITTINGCATEGORYLISTPROCESS_BEGIN");
        }

        /// <summary>
        /// Testo per la descrizione del processo cancellato di inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateCancelledOnInsertJobFittingCategoryListProcess()
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBFITTINGCATEGORYLISTPROCESS_CANCELLED");
        }

        /// <summary>
        /// Testo per la descrizione del processo in esecuzione di inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateInProgressOnInsertJobFittingCategoryListProcess(string listName)
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBFITTINGCATEGORYLISTPROCESS_INPROGRESS",
                new Argument("LISTNAME", listName)
            );
        }

        /// <summary>
        /// Testo per la descrizione del processo fallito di inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateErrorOnInsertJobFittingCategoryListProcess()
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBFITTINGCATEGORYLISTPROCESS_ERROR");
        }

        /// <summary>
        /// Testo per la descrizione del processo completo di inserimento.
        /// </summary>
        /// <returns>Stringa tradotta.</returns>
        public static string TranslateSuccessOnInsertJobFittingCategoryListProcess()
        {
            return FENLERENTranslator.Translate(Resource, "INSERTJOBFITTINGCATEGORYLISTPROCESS_SUCCESS");
        }


        #region "Lifecycle"

        /// <summary>
        /// This registers the translator under DLKDRV. The static Translate methods depend on it
        /// and should be used only after Load has been called.
        /// </summary>
        public static void Load()
        {
            FENLERENTranslator.Load(Resource, new Translator());
        }
        #endregion
    }
}

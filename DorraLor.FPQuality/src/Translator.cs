/*
 * Gives the FPQuality program one static entry point to the FENLERENTranslator under the resource
 * name FPQUALITY. Load registers a translator read from FPQUALITY.msg. Every Run overload then
 * passes that same name along with a key, a prefix and a Windows Forms control, or key arguments.
 * The properties are fixed lookups: each access runs a fresh Translate with a literal key, so
 * nothing is cached here. Run(JobQualityCheckStatus) builds its key from the enum member's name.
 */
using MGSTranslator = DorraLor.Core.Globalization.FENLERENTranslator;
using DorraLor.Core.Globalization;
using DorraLor.Core.Exceptions;
using System.IO;
using System.Windows.Forms;
using System;
using DorraLor.DLKData;

namespace DorraLor.FPQuality
{
    internal static class Translator
    {
        #region Constants, readonly, enums, inner types, attribute

        /// <summary>
        /// Name under which Load registers the translator and which every Run overload passes, so
        /// all lookups go to that loaded file.
        /// </summary>
        private const string resourceName = "FPQUALITY";
        /// <summary>
        /// The public prefix constants match the leading text of the literal keys below, though the
        /// properties spell their keys out in full rather than joining these constants.
        /// </summary>
        public const string LabelPrefix = "LABEL_";
        public const string QuestionLabelPrefix = "QUESTION_";
        public const string InfoLabelPrefix = "INFO_";
        public const string WarningLabelPrefix = "WARNING_";
        public const string ErrorLabelPrefix = "ERROR_";

        #endregion

        #region Static methods

        #region Properties

        /// <summary>
        /// Each caption and label property translates again on every access; since the key is a
        /// literal, renaming a key in the message file means changing it here too.
        /// </summary>
        public static string ErrorMsgBoxCaption
        {
            get { return Run("ERROR_MSGBOXCAPTION"); }
        }

        public static string InfoMsgBoxCaption
        {
            get { return Run("INFO_MSGBOXCAPTION"); }
        }

        public static string QuestionMsgBoxCaption
        {
            get { return Run("QUESTION_MSGBOXCAPTION"); }
        }

        public static string WarningMsgBoxCaption
        {
            get { return Run("WARNING_MSGBOXCAPTION"); }
        }

        #region Question

        public static string QuestionLabelDELETEJOB
        {
            get { return Run("QUESTION_DELETEJOB"); }
        }

        public static string QuestionLabelERASEJOB
        {
            get { return Run("QUESTION_ERASEJOB"); }
        }

        public static string QuestionLabelDELETEACCOUNT
        {
            get { return Run("QUESTION_DELETEACCOUNT"); }
        }

        public static string QuestionLabelDELETECHECK
        {
            get { return Run("QUESTION_DELETECHECK"); }
        }

        public static string QuestionLabelDELETEFEATURE
        {
            get { return Run("QUESTION_DELETEFEATURE"); }
        }

        public static string QuestionLabelDELETEACCEPTANCE
        {
            get { return Run("QUESTION_DELETEACCEPTANCE"); }
        }

        public static string QuestionLabelDELETEDOCUMENT
        {
            get { return Run("QUESTION_DELETEDOCUMENT"); }
        }

        public static string QuestionLabelDELETESAMPLING
        {
            get { return Run("QUESTION_DELETESAMPLING"); }
        }

        public static string QuestionLabelDELETEUTENSIL
        {
            get { return Run("QUESTION_DELETEUTENSIL"); }
        }

        public static string QuestionLabelDELETEPHASE
        {
            get { return Run("QUESTION_DELETEPHASE"); }
        }

        public static string QuestionLabelDELETEPLAN
        {
            get { return Run("QUESTION_DELETEPLAN"); }
        }

        public static string QuestionLabelDELETENONCONFORMITY
        {
            get { return Run("QUESTION_DELETENONCONFORMITY"); }
        }

        public static string QuestionLabelDELETENONCONFORMITYSOLUTION
        {
            get { return Run("QUESTION_DELETENONCONFORMITYSOLUTION"); }
        }
        #endregion

        #region Error

        public static string ErrorLabelAPPEXCEPTION
        {
            get { return Run("ERROR_APPEXCEPTION"); }
        }

        public static string ErrorLabelACCOUNTPASSWORD
        {
            get { return Run("ERROR_ACCOUNTPASSWORD"); }
        }

        public static string ErrorLabelHARDLOCK
        {
            get { return Run("ERROR_HARDLOCK"); }
        }

        public static string ErrorLabelQUALITYUNABLED
        {
            get { return Run("ERROR_QUALITYUNABLED"); }
        }
        #endregion

        public static string LabelUTENSILNOEXPIRATION
        {
            get { return Run("LABEL_UTENSILNOEXPIRATION"); }
        }

        public static string LabelJOBCOMPLETED
        {
            get { return Run("LABEL_JOBCOMPLETED"); }
        }

        public static string LabelJOBPROGRESS
        {
            get { return Run("LABEL_JOBPROGRESS"); }
        }

        public static string LabelNOINFO
        {
            get { return Run("LABEL_NOINFO"); }
        }

        /// <summary>
        /// The verification date reaches the message as the named argument DATE, as text already
        /// formatted by the caller.
        /// </summary>
        public static string LabelJOBQUALITYSETDESCRIPTION(string verificationDate)
        {
            return Run("LABEL_JOBQUALITYSETDESCRIPTION"
                       , new Translator.Argument("DATE", verificationDate));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must run before any Run call. The file FPQUALITY.msg is read from the executable's
        /// folder, and any failure is rethrown as FENLERENException with the original as inner
        /// exception.
        /// </summary>
        public static void Load()
        {
            try
            {
                // Registers the translator under resourceName, the same name each Run overload
                // later hands to Translate.
                MGSTranslator.Load(resourceName, 
                    new MGSTranslator(Path.Combine(Application.StartupPath, "FPQUALITY.msg")));
            }
            catch (Exception ex)
            {
                throw new FENLERENException("An error occurs loading the language file", ex);
            }
        }

        public static string Run(string key)
        {
            return MGSTranslator.Translate(resourceName, key);
        }

        /// <summary>
        /// A two-argument call with a DataGridView, ToolStrip or ListView goes to its own overload
        /// below, while this Control overload is reached only when the recurse flag is given.
        /// </summary>
        public static void Run(string prefix, System.Windows.Forms.Control item, bool recurse)
        {
            MGSTranslator.Translate(resourceName, prefix, item, recurse);
        }

        public static void Run(string prefix, System.Windows.Forms.DataGridView dataGridView)
        {
            MGSTranslator.Translate(resourceName, prefix, dataGridView);
        }

        public static void Run(string prefix, System.Windows.Forms.ToolStrip toolStrip)
        {
            MGSTranslator.Translate(resourceName, prefix, toolStrip);
        }

        public static void Run(string prefix, System.Windows.Forms.ListView listView)
        {
            MGSTranslator.Translate(resourceName, prefix, listView);
        }

        /// <summary>
        /// Lets callers build key arguments as Translator.Argument without naming the Core type; it
        /// only forwards name and data to the base.
        /// </summary>
        internal class Argument : MGSTranslator.Argument
        {
            public Argument(string name, string data)
                : base(name, data)
            {

            }
        }

        /// <summary>
        /// A call with just a key also fits Run(string). C# picks Run(string) because it needs no
        /// expanded params form, so this overload runs only when arguments are given.
        /// </summary>
        public static string Run(string key, params Translator.Argument[] args)
        {
            return MGSTranslator.Translate(resourceName, key, args);
        }

        public static string Run(JobQualityCheckStatus status)
        {
            // The key is JOBQUALITYCHECKSTATUS_ plus the enum member's name upper-cased in the
            // current culture; a member named Open would give JOBQUALITYCHECKSTATUS_OPEN.
            return Run("JOBQUALITYCHECKSTATUS_" + status.ToString().ToUpper());
        }
        #endregion

        #endregion
    }
}

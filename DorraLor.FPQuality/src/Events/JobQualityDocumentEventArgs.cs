using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events
{
    /// <summary>
    /// Event data carrying the production document an event refers to.
    /// </summary>
    public class JobQualityDocumentEventArgs : BaseEventArgs
    {
        #region Private fields

        private readonly IJobQualityProductionDocument _document;

        #endregion

        #region Public properties

        /// <summary>
        /// Returns the document given to the constructor; it may be null.
        /// </summary>
        public IJobQualityProductionDocument Document
        {
            get { return _document; }
        }

        #endregion

        #region Constructors

        public JobQualityDocumentEventArgs(IJobQualityProductionDocument document)
        {
            _document = document;
        }

        #endregion
    }
}

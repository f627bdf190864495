/*
 * Wraps an IJobQualityProductionUtensil for display binding, passing Name and Description straight
 * through and turning the expiration into text.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.DataSources
{
    public class JobQualityUtensilDataSource
    {
        #region Attributes

        private readonly IJobQualityProductionUtensil _source;

        #endregion

        #region Properties

        public IJobQualityProductionUtensil Source
        {
            get { return _source; }
        }

        public string Name
        {
            get { return _source.Name; }
        }

        public string Description
        {
            get { return _source.Description; }
        }

        /// <summary>
        /// Gives the short date in the current culture when IsExpirationValid is true, otherwise
        /// the translated no-expiration label.
        /// </summary>
        public string Expiration
        {
            get
            {
                if (_source.IsExpirationValid)
                    return _source.Expiration.ToShortDateString();
                else
                    return Translator.LabelUTENSILNOEXPIRATION;
            }
        }

        #endregion

        #region Constructors, destructors, intitialization

        public JobQualityUtensilDataSource(IJobQualityProductionUtensil source)
        {
            // There is no null check: with a null source, every getter but Source throws
            // NullReferenceException.
            _source = source;
        }

        #endregion
    }
}

/*
 * Wraps one IJob for display, exposing its code, name, description, customer and site by reading
 * the wrapped job on every access, with nothing cached here, and turning its status into a
 * localized text.
 */
using System;
using DorraLor.DLKData;

namespace DorraLor.FPQuality.DataSources
{
    public class JobDataSource
    {
        #region Private fields

        private readonly IJob _source;

        #endregion

        #region Public properties

        public IJob Source
        {
            get { return _source; }
        }

        public string Code
        {
            get { return _source.FullCode; }
        }

        public string Name
        {
            get { return _source.Name; }
        }

        public string Description
        {
            get { return _source.Description; }
        }

        public string Customer
        {
            get { return _source.Customer; }
        }

        public string Site
        {
            get { return _source.Site; }
        }

        public string StatusDescription
        {
            get
            {
                // A History job gives the completed label followed by its end production date in
                // the current culture's short date form, such as "label [date]"; a Production job
                // gives the in-progress label; any other status gives an empty string.
                switch (_source.Status)
                {
                    case JobStatus.History:
                        return String.Format("{0} [{1}]", Translator.LabelJOBCOMPLETED, _source.EndProductionDate.ToShortDateString());
                    case JobStatus.Production:
                        return Translator.LabelJOBPROGRESS;
                    default:
                        return String.Empty;
                }
            }
        }

        #endregion

        #region Constructors

        public JobDataSource(IJob source)
        {
            _source = source;
        }

        #endregion
    }
}

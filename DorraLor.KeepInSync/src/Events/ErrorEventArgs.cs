/*
 * Event data carrying one exception, set once in the constructor and exposed read-only through
 * Error; a null exception is accepted and returned as is.
 */
namespace DorraLor.KeepInSync.Events
{
    using System;

    public class ErrorEventArgs : EventArgs
    {
        #region Constants and Fields

        private readonly Exception _error;

        #endregion

        #region Properties

        public Exception Error
        {
            get
            {
                return _error;
            }
        }

        #endregion

        #region Constructors

        public ErrorEventArgs(Exception error)
        {
            _error = error;
        }

        #endregion

    }
}

/*
 * Event data with a writable Cancel flag that stays false until a handler sets it, letting
 * handlers report back to whoever raised the event.
 */
namespace DorraLor.KeepInSync.Events
{
    using System;

    public class RebootEventArgs : EventArgs
    {
        #region Constants and Fields

        private Boolean _cancel;

        #endregion

        #region Properties

        public Boolean Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }

        #endregion

    }
}

using System;
using System.Windows.Forms;

namespace DorraLor.Core.Win32
{
    /// <summary>
    /// A window handle given to the User32 calls.
    /// </summary>
    public class WindowHandle : IWin32Window
    {
        private readonly IntPtr _handle;

        public WindowHandle(IntPtr handle)
        {
            _handle = handle;
        }

        public IntPtr Handle
        {
            get { return _handle; }
        }
    }
}

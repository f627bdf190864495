using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace DorraLor.Core.Win32
{
    /// <summary>
    /// The window services of Windows' user32, done on the Windows Forms windows of this process.
    /// Window messages between processes are Windows' own and have no counterpart here: a handle
    /// that belongs to no control of this process is treated as a window that is gone.
    /// </summary>
    public static class User32
    {
        private static readonly MethodInfo WndProcMethod = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Message).MakeByRefType() }, null);

        /// <summary>
        /// Brings the form of a window (a form, a control, or anything whose Handle is a window of
        /// this process, such as a message box) to the front and activates it. False when the
        /// handle belongs to no form of this process.
        /// </summary>
        public static bool SetForegroundWindow(IWin32Window window)
        {
            Control control = window as Control ?? Control.FromHandle(window.Handle);
            Form form = control as Form ?? (control == null ? null : control.FindForm());
            if (form == null) return false;

            form.BringToFront();
            form.Activate();
            return true;
        }

        /// <summary>
        /// Queues a message for a window of this process and returns at once: the window procedure
        /// of its control receives it on the control's own thread. False when the handle belongs
        /// to no control of this process.
        /// </summary>
        public static bool PostMessage(WindowHandle window, WindowMessage message)
        {
            Control control = Control.FromHandle(window.Handle);
            if (control == null) return false;

            Message m = Message.Create(window.Handle, message.Msg, new IntPtr((long)message.WParam), new IntPtr(message.LParam));
            control.BeginInvoke(new MethodInvoker(delegate { WndProcMethod.Invoke(control, new object[] { m }); }));
            return true;
        }

        /// <summary>
        /// Gives the id of the process that owns a window and returns the id of the thread that
        /// runs it; both are 0 when the handle belongs to no control of this process.
        /// </summary>
        public static uint GetWindowThreadProcessId(WindowHandle window, out uint processId)
        {
            Control control = Control.FromHandle(window.Handle);
            if (control == null)
            {
                processId = 0;
                return 0;
            }
            processId = (uint)Process.GetCurrentProcess().Id;
            return (uint)(int)control.Invoke(new Func<int>(AppDomain.GetCurrentThreadId));
        }
    }
}

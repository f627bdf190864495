using System;
using System.Text;
using System.Windows.Forms;

namespace DorraLor.Core.Forms
{
    /// <summary>
    /// Message boxes of the suite. Every overload takes the caption first and returns the button
    /// the user pressed. The exception overloads show the exception's message and, below it, the
    /// details: type, message and stack of the exception and of each inner exception.
    /// </summary>
    public static class FENLERENMessageBox
    {
        public static DialogResult Show(Exception ex)
        {
            return Show(null, Application.ProductName, null, ex, true);
        }

        public static DialogResult Show(string caption, Exception ex)
        {
            return Show(null, caption, null, ex, true);
        }

        public static DialogResult Show(string caption, string text, Exception ex)
        {
            return Show(null, caption, text, ex, true);
        }

        /// <summary>
        /// Shows text, then the exception's message; the details only when showDetails is true.
        /// </summary>
        public static DialogResult Show(string caption, string text, Exception ex, bool showDetails)
        {
            return Show(null, caption, text, ex, showDetails);
        }

        public static DialogResult Show(IWin32Window owner, string caption, Exception ex)
        {
            return Show(owner, caption, null, ex, true);
        }

        public static DialogResult Show(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, caption, text, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon,
                                        MessageBoxDefaultButton defaultButton)
        {
            return Show(null, caption, text, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string caption, string text, MessageBoxButtons buttons,
                                        MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (owner == null)
                return MessageBox.Show(text, caption, buttons, icon, defaultButton);
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        private static DialogResult Show(IWin32Window owner, string caption, string text, Exception ex, bool showDetails)
        {
            return Show(owner, caption, FormatException(text, ex, showDetails),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Text of an exception message box: the given text (if any), the exception's message and,
        /// when asked, the details of the exception and of its inner exceptions.
        /// </summary>
        private static string FormatException(string text, Exception ex, bool showDetails)
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(text))
                sb.AppendLine(text).AppendLine();
            if (ex == null)
                return sb.ToString().TrimEnd();
            sb.AppendLine(ex.Message);
            if (showDetails)
            {
                sb.AppendLine().AppendLine("Details:");
                for (Exception e = ex; e != null; e = e.InnerException)
                {
                    sb.AppendLine().Append(e.GetType().FullName).Append(": ").AppendLine(e.Message);
                    if (e.StackTrace != null)
                        sb.AppendLine(e.StackTrace);
                }
            }
            return sb.ToString().TrimEnd();
        }
    }
}

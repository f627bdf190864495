using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace FppUI_cs
{
    /// <summary>
    /// Numbered message table of the FP Pro dialogs. The file holds one message a line: its number,
    /// a tab (or spaces), its text; lines starting with '#' are comments. A relative file name is looked
    /// for beside the program, then in the current folder.
    /// </summary>
    public class CSLanguage
    {
        private string MsgFile;
        private Hashtable Messages = new Hashtable();

        /// <summary>The flag is passed as false by every dialog; the table does not use it.</summary>
        public CSLanguage(string msgFile, bool flag)
        {
            MsgFile = msgFile;
            if (!Path.IsPathRooted(msgFile) && File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, msgFile)))
            {
                MsgFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, msgFile);
            }
        }

        public void LoadStrings()
        {
            Messages.Clear();
            if (!File.Exists(MsgFile))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(MsgFile))
            {
                int id;
                string text;
                if (!line.StartsWith("#") && Split(line, out id, out text))
                {
                    Messages[id] = text;
                }
            }
        }

        /// <summary>"123 text" gives 123 and "text"; false when the text does not start with a number and a space.</summary>
        private static bool Split(string s, out int id, out string text)
        {
            int i = 0;
            while (i < s.Length && char.IsDigit(s[i])) ++i;
            id = 0;
            text = i < s.Length ? s.Substring(i).Trim() : "";
            return i > 0 && i < s.Length && char.IsWhiteSpace(s[i]) && int.TryParse(s.Substring(0, i), out id);
        }

        public string Message(int id)
        {
            return Messages.ContainsKey(id) ? (string)Messages[id] : "";
        }

        /// <summary>"1671 Indefinita": message 1671, or the text after the number when the table lacks it.</summary>
        public string Message(string idAndDefault)
        {
            int id;
            string text;
            if (!Split(idAndDefault, out id, out text))
            {
                return idAndDefault;
            }
            return Messages.ContainsKey(id) ? (string)Messages[id] : text;
        }

        /// <summary>Replaces every control text of the window that starts with a message number, at any depth.</summary>
        public void CompileDialogStrings(IntPtr hWnd)
        {
            Compile(Control.FromHandle(hWnd));
        }

        private void Compile(Control control)
        {
            if (control == null)
            {
                return;
            }
            control.Text = Message(control.Text);
            foreach (Control child in control.Controls)
            {
                Compile(child);
            }
        }
    }
}

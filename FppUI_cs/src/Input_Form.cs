/*
 * A one-field text dialog: the caller sets and reads Input_String around ShowDialog, and the Ok
 * and Cancel buttons added by Finish set the result.
 */
using System.Windows.Forms;

namespace FppUI_cs
{
    /// <summary>Asks for one text (a machine, parameter or file name).</summary>
    public class Input_Form : System.Windows.Forms.Form
    {
        private TextBox textBox_Input;

        public Input_Form()
        {
            textBox_Input = DialogLayout.Add<TextBox>(this, "textBox_Input", 12, 14, 296, 20);
            DialogLayout.Finish(this, 320, 48);
        }

        public string Input_String
        {
            get { return textBox_Input.Text; }
            set { textBox_Input.Text = value; }
        }
    }
}

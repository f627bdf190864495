/*
 * A two-field text dialog: the caller sets the captions and starting texts through the four
 * properties, shows it, and reads the texts back after it closes with OK; each property reads or
 * writes its control directly.
 */
using System.Windows.Forms;

namespace FppUI_cs
{
    /// <summary>Asks for two texts under the captions Label1 and Label2 (an operation's code and description).</summary>
    public class Input2_Form : System.Windows.Forms.Form
    {
        private Label label_1;
        private Label label_2;
        private TextBox textBox_Input1;
        private TextBox textBox_Input2;

        public Input2_Form()
        {
            label_1 = DialogLayout.Add<Label>(this, "label_1", 12, 12, 296, 16);
            textBox_Input1 = DialogLayout.Add<TextBox>(this, "textBox_Input1", 12, 30, 296, 20);
            label_2 = DialogLayout.Add<Label>(this, "label_2", 12, 60, 296, 16);
            textBox_Input2 = DialogLayout.Add<TextBox>(this, "textBox_Input2", 12, 78, 296, 20);
            // Finish runs inside the constructor, so only texts present now are translated;
            // captions set later through Label1 and Label2 appear exactly as given.
            DialogLayout.Finish(this, 320, 112);
        }

        public string Label1
        {
            get { return label_1.Text; }
            set { label_1.Text = value; }
        }

        public string Label2
        {
            get { return label_2.Text; }
            set { label_2.Text = value; }
        }

        public string Input1_String
        {
            get { return textBox_Input1.Text; }
            set { textBox_Input1.Text = value; }
        }

        public string Input2_String
        {
            get { return textBox_Input2.Text; }
            set { textBox_Input2.Text = value; }
        }
    }
}

/*
 * Picks a parameter name of one machine and edits its value. The caller sets SelectedMachine and
 * may preset SelectedParameterName and SelectedParameterValue. Load fills the list from
 * Parameters.txt in the machine's folder and shows the preset value. Ok writes the selection and
 * the box text back.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FppUI_cs
{
    /// <summary>Picks a parameter of the machine's Parameters.txt and asks for its value.</summary>
    public class SelectParameter_Form : System.Windows.Forms.Form
    {
        private ListBox listBox_Parameter;
        private TextBox textBox_Value;

        public string SelectedParameterName { get; set; } = "";
        public string SelectedParameterValue { get; set; } = "";
        public string SelectedMachine { get; set; } = "";

        public SelectParameter_Form()
        {
            listBox_Parameter = DialogLayout.Add<ListBox>(this, "listBox_Parameter", 12, 12, 296, 160);
            // "Valore" has no leading number, so Finish's translation leaves it unchanged.
            DialogLayout.Add<Label>(this, "label_Value", 12, 182, 296, 16).Text = "Valore";
            textBox_Value = DialogLayout.Add<TextBox>(this, "textBox_Value", 12, 200, 296, 20);
            DialogLayout.Finish(this, 320, 234).Click += button_Ok_Click;
            Load += SelectParameter_Form_Load;
        }

        private void SelectParameter_Form_Load(object sender, EventArgs e)
        {
            StringBuilder root = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(root);
            string file = Path.Combine(Path.Combine(root.ToString(), SelectedMachine), "Parameters.txt");
            ArrayList names = new ArrayList();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length > 0)
                    {
                        // Each non-blank line is one name, trimmed; duplicate lines stay as
                        // separate entries.
                        names.Add(line.Trim());
                    }
                }
            }
            names.Sort();
            listBox_Parameter.Items.AddRange(names.ToArray());
            // FindStringExact gives -1 when the preset name is not in the list, and index -1
            // leaves nothing selected; the match ignores case.
            listBox_Parameter.SelectedIndex = listBox_Parameter.FindStringExact(SelectedParameterName);
            textBox_Value.Text = SelectedParameterValue;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            if (listBox_Parameter.SelectedIndex >= 0)
            {
                SelectedParameterName = listBox_Parameter.SelectedItem.ToString();
            }
            // The value is taken even when no name is selected, so it can come back paired with
            // the name the caller preset.
            SelectedParameterValue = textBox_Value.Text;
        }
    }
}

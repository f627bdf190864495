/*
 * Picks a profile code of a series and edits its description. The list holds the names of the .DXF
 * files in the series folder under the DXF root, upper-cased and without extension. The caller
 * presets SelectedProfileSerie and may preset the code and description. Ok writes the selection
 * and the trimmed description back.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FppUI_cs
{
    /// <summary>
    /// Picks a profile code of the series (the profiles drawn in the series' folder of the DXF store)
    /// and asks for its description.
    /// </summary>
    public class SelectProfileCode_Form : System.Windows.Forms.Form
    {
        private ListBox listBox_ProfileCode;
        private TextBox textBox_Descr;

        public string SelectedProfileSerie { get; set; } = "";
        public string SelectedProfileCode { get; set; } = "";
        public string SelectedProfileDescr { get; set; } = "";

        public SelectProfileCode_Form()
        {
            listBox_ProfileCode = DialogLayout.Add<ListBox>(this, "listBox_ProfileCode", 12, 12, 296, 160);
            // This caption is message 1381, or "Descrizione" when the table lacks it; Finish
            // translates it because Finish runs after this line.
            DialogLayout.Add<Label>(this, "label_Descr", 12, 182, 296, 16).Text = "1381 Descrizione";
            textBox_Descr = DialogLayout.Add<TextBox>(this, "textBox_Descr", 12, 200, 296, 20);
            DialogLayout.Finish(this, 320, 234).Click += button_Ok_Click;
            Load += SelectProfileCode_Form_Load;
        }

        private void SelectProfileCode_Form_Load(object sender, EventArgs e)
        {
            StringBuilder root = new StringBuilder(256);
            FileMRX.DXF_GetDXFPath(root);
            string folder = Path.Combine(root.ToString(), SelectedProfileSerie);
            ArrayList codes = new ArrayList();
            if (Directory.Exists(folder))
            {
                // On Windows this pattern matches without regard to case, and a three-letter
                // extension pattern also matches longer extensions that begin with DXF.
                foreach (string file in Directory.GetFiles(folder, "*.DXF"))
                {
                    codes.Add(Path.GetFileNameWithoutExtension(file).ToUpper());
                }
            }
            codes.Sort();
            listBox_ProfileCode.Items.AddRange(codes.ToArray());
            // Codes are stored upper-cased, and the match ignores case, so a preset code in any
            // case is found.
            listBox_ProfileCode.SelectedIndex = listBox_ProfileCode.FindStringExact(SelectedProfileCode);
            textBox_Descr.Text = SelectedProfileDescr;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            if (listBox_ProfileCode.SelectedIndex >= 0)
            {
                SelectedProfileCode = listBox_ProfileCode.SelectedItem.ToString();
            }
            // The description is trimmed here, and it is taken even when no code is selected.
            SelectedProfileDescr = textBox_Descr.Text.Trim();
        }
    }
}

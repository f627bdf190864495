/*
 * Lists the operations of one machine and returns the one picked. The caller sets SelectedMachine,
 * and may set SelectedOperationName to preselect a row, before showing the dialog. Load reads
 * Operations.txt from that machine's folder under the machines root. Ok copies the selected row's
 * code and description back into the properties; with no selection, or on Cancel, they keep what
 * the caller set.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FppUI_cs
{
    /// <summary>Picks an operation ("CODE|description" lines) of the machine's Operations.txt.</summary>
    public class SelectOperation_Form : System.Windows.Forms.Form
    {
        private ListView listView_Operation;

        public string SelectedOperationName { get; set; } = "";
        public string SelectedOperationDescr { get; set; } = "";
        public string SelectedMachine { get; set; } = "";

        public SelectOperation_Form()
        {
            listView_Operation = DialogLayout.Add<ListView>(this, "listView_Operation", 12, 12, 396, 240);
            listView_Operation.View = View.Details;
            listView_Operation.FullRowSelect = true;
            listView_Operation.MultiSelect = false;
            listView_Operation.HideSelection = false;
            listView_Operation.Columns.Add("Codice", 120);
            listView_Operation.Columns.Add("Descrizione", 250);
            DialogLayout.Finish(this, 420, 264).Click += button_Ok_Click;
            Load += SelectOperation_Form_Load;
        }

        private void SelectOperation_Form_Load(object sender, EventArgs e)
        {
            StringBuilder root = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(root);
            string file = Path.Combine(Path.Combine(root.ToString(), SelectedMachine), "Operations.txt");
            ArrayList lines = new ArrayList();
            if (File.Exists(file))
            {
                lines.AddRange(File.ReadAllLines(file));
            }
            // Whole lines are sorted, before the codes are upper-cased and trimmed.
            lines.Sort();
            foreach (string line in lines)
            {
                int idx = line.IndexOf('|');
                // Example: " ab12 | Taglio " gives code "AB12" and description "Taglio"; a line
                // without '|' gives the whole line as the code and an empty description.
                string code = (idx >= 0 ? line.Substring(0, idx) : line).ToUpper().Trim();
                string descr = idx >= 0 ? line.Substring(idx + 1).Trim() : "";
                if (code.Length == 0)
                {
                    continue;
                }
                ListViewItem item = listView_Operation.Items.Add(code);
                item.SubItems.Add(descr);
                // The comparison is against the upper-cased code, so a preset name in lower case
                // selects nothing.
                if (code == SelectedOperationName)
                {
                    item.Selected = true;
                    item.EnsureVisible();
                }
            }
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // Ok closes the dialog with OK even when no row is selected, because Finish gave the
            // button that DialogResult; the earlier values then stay.
            if (listView_Operation.SelectedItems.Count > 0)
            {
                SelectedOperationName = listView_Operation.SelectedItems[0].Text;
                SelectedOperationDescr = listView_Operation.SelectedItems[0].SubItems[1].Text;
            }
        }
    }
}

/*
 * Edits per-machine setup data: a list of machines and, for the selected machine, its operations
 * and parameters, each kept in a text file. The machine list merges two name lists from FileMRX,
 * and each machine's data lives in a folder under the root path from
 * FileMRX.PVC_GetMachinesRootPath. Selecting a machine sets OperationsFile and ParametersFile and
 * reloads both list views from disk. Every add, edit or delete writes the file first and then
 * reloads the view from it, so the in-memory lists always mirror the file. Enable_Controls
 * recomputes which buttons are usable after each change of machine or row selection.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace FppUI_cs
{
    public class SetupMRX_Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Raw lines of Operations.txt, sorted after loading; index i here is the row at index i of
        /// listView_Operation, because the view is filled in this order.
        /// </summary>
        private System.Collections.ArrayList OperationsList = new System.Collections.ArrayList();
        /// <summary>
        /// Uppercased, trimmed operation codes in the same order as OperationsList, used to reject
        /// duplicate codes on add and edit.
        /// </summary>
        private System.Collections.ArrayList OperationsNameList = new System.Collections.ArrayList();
        /// <summary>
        /// Raw lines of Parameters.txt, sorted, in the same order as the rows of
        /// listView_Parameter.
        /// </summary>
        private System.Collections.ArrayList ParametersList = new System.Collections.ArrayList();
        private CSLanguage MyLanguage;
        /// <summary>
        /// Full path of the selected machine's Operations.txt; null until a machine has been
        /// selected, so the Update_listView_* methods must not run before that.
        /// </summary>
        private string OperationsFile;
        private string ParametersFile;
        /// <summary>
        /// Uppercased names from FileMRX.Conf_GetMachinesList; a machine found here gets its Edit
        /// and Delete buttons disabled in listBox_Machine_SelectedIndexChanged.
        /// </summary>
        private string[] MachinesConf;
        /// <summary>
        /// Uppercased names from FileMRX.PVC_GetMachinesList, merged with MachinesConf to fill the
        /// machine list.
        /// </summary>
        private string[] MachinesPVC;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private ListBox listBox_Machine;
        private Button button_MachineDel;
        private Button button_MachineEdit;
        private Button button_MachineNew;
        private Button button_OperationDel;
        private Button button_OperationEdit;
        private Button button_OperationNew;
        private GroupBox groupBox_Operation;
        private GroupBox groupBox_Parameter;
        private Button button_ParameterDel;
        private Button button_ParameterEdit;
        private Button button_ParameterNew;
        private ListView listView_Operation;
        private ListView listView_Parameter;
        private Button button_Ok;

        public SetupMRX_Form()
        {
            // Must run first, because every later line here uses the control fields that it
            // creates.
            InitializeComponent();
            //--------------------------------------------------------
            // Inizializzazione del linguaggio.
            MyLanguage = new CSLanguage("fp_pro.msg", false);
            MyLanguage.LoadStrings();
            // Reading this.Handle forces the window to be created, so the controls exist before
            // MyLanguage works on the dialog.
            MyLanguage.CompileDialogStrings(this.Handle);

            // The columns are added in code: the operation view gets a code column and a
            // description column, and the parameter view gets one column.
            // Update_listView_Operation fills exactly two cells per row to match.
            ColumnHeader ColumnHeaderX;
            // ------------------------------
            ColumnHeaderX = new System.Windows.Forms.ColumnHeader();
            ColumnHeaderX.Text = "Codice";
            ColumnHeaderX.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            listView_Operation.Columns.Add(ColumnHeaderX);
            // ------------------------------
            ColumnHeaderX = new System.Windows.Forms.ColumnHeader();
            ColumnHeaderX.Text = "Descrizione";
            ColumnHeaderX.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            listView_Operation.Columns.Add(ColumnHeaderX);
            // ------------------------------
            ColumnHeaderX = new System.Windows.Forms.ColumnHeader();
            ColumnHeaderX.Text = "Descrizione";
            ColumnHeaderX.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            listView_Parameter.Columns.Add(ColumnHeaderX);
            // ------------------------------
            Enable_Controls();
        }
        /// <summary>
        /// With no machine selected, turns off every machine, operation and parameter control.
        /// Otherwise it turns on both groups and their New buttons, and enables each Edit and
        /// Delete pair only when its list view has a selected row. In that branch the machine Edit
        /// and Delete buttons are left alone, because listBox_Machine_SelectedIndexChanged sets
        /// them.
        /// </summary>
        private void Enable_Controls()
        {
            bool Enable;

            if (listBox_Machine.SelectedIndex < 0)
            {
                Enable = false;
                // -----
                button_MachineEdit.Enabled = Enable;
                button_MachineDel.Enabled = Enable;
                // -----
                groupBox_Operation.Enabled = Enable;
                listView_Operation.Enabled = Enable;
                button_OperationNew.Enabled = Enable;
                button_OperationEdit.Enabled = Enable;
                button_OperationDel.Enabled = Enable;
                // -----
                groupBox_Parameter.Enabled = Enable;
                listView_Parameter.Enabled = Enable;
                button_ParameterNew.Enabled = Enable;
                button_ParameterEdit.Enabled = Enable;
                button_ParameterDel.Enabled = Enable;
            }
            else
            {
                Enable = true;
                // -----
                groupBox_Operation.Enabled = Enable;
                listView_Operation.Enabled = Enable;
                button_OperationNew.Enabled = Enable;
                // -----
                groupBox_Parameter.Enabled = Enable;
                listView_Parameter.Enabled = Enable;
                button_ParameterNew.Enabled = Enable;
                // -----
                {
                    // MultiSelect is false on both views, so the loop stops at the first selected
                    // row, which is the only one.
                    bool LineSelected = false;
                    // -----
                    for (int i = 0; i < listView_Operation.Items.Count; ++i)
                    {
                        if (listView_Operation.Items[i].Selected == true)
                        {
                            LineSelected = true;
                            break;
                        }
                    }
                    // -----
                    button_OperationEdit.Enabled = LineSelected;
                    button_OperationDel.Enabled = LineSelected;
                }
                // -----
                {
                    bool LineSelected = false;
                    // -----
                    for (int i = 0; i < listView_Parameter.Items.Count; ++i)
                    {
                        if (listView_Parameter.Items[i].Selected == true)
                        {
                            LineSelected = true;
                            break;
                        }
                    }
                    // -----
                    button_ParameterEdit.Enabled = LineSelected;
                    button_ParameterDel.Enabled = LineSelected;
                }
            }
        }
        /// <summary>
        /// Rebuilds MachinesConf, MachinesPVC and the list box. Names are uppercased before
        /// merging, so the same machine in both lists shows once. For example, conf "A|B" and PVC
        /// "b|C" give the entries A, B and C, sorted.
        /// </summary>
        private void Update_listBox_Machine()
        {
            StringBuilder sbMachinesConf = new StringBuilder(2048);
            FileMRX.Conf_GetMachinesList(sbMachinesConf);
            // The split also cuts at '\0' and drops empty pieces, so leftover nulls or a trailing
            // separator in the filled buffer add no blank machine: "M1|M2|" yields two names.
            MachinesConf = sbMachinesConf.ToString().ToUpper().Split(new char[] { '|', '\0' }, StringSplitOptions.RemoveEmptyEntries);
            // -----
            StringBuilder sbMachinesPVC = new StringBuilder(2048);
            FileMRX.PVC_GetMachinesList(sbMachinesPVC);
            MachinesPVC = sbMachinesPVC.ToString().ToUpper().Split(new char[] { '|', '\0' }, StringSplitOptions.RemoveEmptyEntries);
            // -----
            ArrayList MachinesTotal = new ArrayList();
            for (int i = 0; i < MachinesConf.Length; ++i)
            {
                // IndexOf does a linear scan, so merging costs O(n²), which is fine for short
                // machine lists.
                if (MachinesTotal.IndexOf(MachinesConf[i]) < 0)
                    MachinesTotal.Add(MachinesConf[i]);
            }
            for (int i = 0; i < MachinesPVC.Length; ++i)
            {
                if (MachinesTotal.IndexOf(MachinesPVC[i]) < 0)
                    MachinesTotal.Add(MachinesPVC[i]);
            }
            MachinesTotal.Sort();
            // -----
            listBox_Machine.Items.Clear();
            listBox_Machine.BeginUpdate();
            foreach (string Item in MachinesTotal)
            {
                listBox_Machine.Items.Add(Item);
            }
            listBox_Machine.EndUpdate();
        }
        /// <summary>
        /// Reloads every line of OperationsFile, sorts them, and splits each one at its first '|'
        /// into code and description. "ab |Foo|bar" shows code "AB" and description "Foo|bar". A
        /// line with no '|' becomes a code with an empty description. A missing file leaves both
        /// lists empty.
        /// </summary>
        private void Update_listView_Operation()
        {
            listView_Operation.Items.Clear();
            OperationsList.Clear();
            OperationsNameList.Clear();
            if (System.IO.File.Exists(OperationsFile) == true)
            {
                // -----
                string line;
                StreamReader streamFile = new StreamReader(OperationsFile);

                while ((line = streamFile.ReadLine()) != null)
                {
                    OperationsList.Add(line);
                }

                streamFile.Close();
                // Sorting whole lines sorts mostly by code, since the code comes first. This sort
                // sets the row order that the edit and delete handlers rely on to map a selected
                // row back to OperationsList.
                OperationsList.Sort();
                // -----
                {
                    string Operation;
                    string Description;
                    // -----
                    listView_Operation.BeginUpdate();
                    foreach (string line1 in OperationsList)
                    {
                        Operation = "";
                        Description = "";
                        int idx = line1.IndexOf('|');
                        if (idx >= 0)
                        {
                            Operation = line1.Substring(0, idx).ToUpper().Trim();
                            Description = line1.Substring(idx + 1).Trim();
                        }
                        else
                        {
                            Operation = line1.ToUpper().Trim();
                        }
                        // Kept parallel to OperationsList, so RemoveAt on the same index removes
                        // the same entry from both.
                        OperationsNameList.Add(Operation);
                        ListViewItem ItemX = new ListViewItem();
                        // The three trailing spaces pad the auto-sized columns. Searches with
                        // FindItemWithText must add the same padding to match the text exactly.
                        ItemX.Text = Operation + "   ";
                        // The Tag keeps the untouched file line, so the edit and delete handlers
                        // can parse it again without the padding.
                        ItemX.Tag = line1;
                        ListViewItem.ListViewSubItem subItemX = new ListViewItem.ListViewSubItem();
                        subItemX.Text = Description + "   ";
                        ItemX.SubItems.Add(subItemX);
                        listView_Operation.Items.Add(ItemX);
                    }
                    listView_Operation.EndUpdate();
                }
            }
            if (listView_Operation.Items.Count > 0)
            {
                // Columns are sized to the rows when there are any, and to the header text when
                // the list is empty, so the headers stay readable.
                listView_Operation.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            else
            {
                listView_Operation.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }
        /// <summary>
        /// Reloads Parameters.txt the same way as the operations, but each line is one whole
        /// parameter, with no splitting and no uppercasing.
        /// </summary>
        private void Update_listView_Parameter()
        {
            listView_Parameter.Items.Clear();
            ParametersList.Clear();
            if (System.IO.File.Exists(ParametersFile) == true)
            {
                // -----
                string line;
                StreamReader streamFile = new StreamReader(ParametersFile);

                while ((line = streamFile.ReadLine()) != null)
                {
                    ParametersList.Add(line);
                }

                streamFile.Close();
                ParametersList.Sort();
                // -----
                listView_Parameter.BeginUpdate();
                foreach (string line1 in ParametersList)
                {
                    ListViewItem ItemX = new ListViewItem();
                    ItemX.Text = line1 + "   ";
                    ItemX.Tag = line1;
                    listView_Parameter.Items.Add(ItemX);
                }
                listView_Parameter.EndUpdate();
            }
            if (listView_Parameter.Items.Count > 0)
            {
                listView_Parameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            else
            {
                listView_Parameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }
        /// <summary>
        /// Filling the list box and then setting SelectedIndex fires
        /// listBox_Machine_SelectedIndexChanged, and that handler loads the operation and parameter
        /// files. With no machines, nothing is selected and the controls stay disabled as the
        /// constructor left them.
        /// </summary>
        private void SetupMRX_Load(object sender, System.EventArgs e)
        {
            Update_listBox_Machine();
            //------------------
            if (listBox_Machine.Items.Count > 0)
            {
                StringBuilder sbMacchinaPresente = new StringBuilder(256);
                FileMRX.MRX_GetPresentMachine(sbMacchinaPresente);
                // FindStringExact ignores case and returns -1 when the present machine isn't
                // listed, so the code below falls back to the first machine.
                listBox_Machine.SelectedIndex = listBox_Machine.FindStringExact(sbMacchinaPresente.ToString());
                if (listBox_Machine.SelectedIndex < 0)
                {
                    listBox_Machine.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Points OperationsFile and ParametersFile at the selected machine's folder and reloads
        /// both views. For example, root "R" and machine "M1" give "R\M1\Operations.txt" and
        /// "R\M1\Parameters.txt". The folder is created if it is missing, so the files can later be
        /// written in append mode.
        /// </summary>
        private void listBox_Machine_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing the list box fires this handler with no selection; returning here keeps
            // MachinesConf from being searched against a null item.
            if (listBox_Machine.SelectedIndex < 0)
            {
                return;
            }
            // -----
            bool Enable = true;
            for (int i = 0; i < MachinesConf.Length; ++i)
            {
                // Both sides are uppercase, because the list box is filled from the uppercased
                // arrays, so this ordinal comparison is enough.
                if (MachinesConf[i].Equals(listBox_Machine.SelectedItem.ToString()) == true)
                {
                    Enable = false;
                    break;
                }
            }
            button_MachineEdit.Enabled = Enable;
            button_MachineDel.Enabled = Enable;
            // -----
            StringBuilder sbMachinesRootPath = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(sbMachinesRootPath);
            OperationsFile = System.IO.Path.Combine(sbMachinesRootPath.ToString(), listBox_Machine.SelectedItem.ToString());
            if (System.IO.Directory.Exists(OperationsFile) == false)
            {
                System.IO.Directory.CreateDirectory(OperationsFile);
            }
            // OperationsFile holds the machine folder at this point, so ParametersFile copies it
            // before OperationsFile gets its file name added.
            ParametersFile = OperationsFile;
            OperationsFile = System.IO.Path.Combine(OperationsFile, "Operations.txt");
            ParametersFile = System.IO.Path.Combine(ParametersFile, "Parameters.txt");
            // -----
            Update_listView_Operation();
            Update_listView_Parameter();
            // -----
            Enable_Controls();
        }
        /// <summary>
        /// Asks for a name, uppercases it and creates its folder under the machines root. It then
        /// refreshes the list and selects the new entry, and that selection loads its (empty)
        /// files. If the folder already exists, CreateDirectory does nothing, and the existing
        /// machine is simply selected.
        /// </summary>
        private void button_MachineNew_Click(object sender, System.EventArgs e)
        {
            Input_Form Input_FormX = new Input_Form();
            // ------------------------------
            Input_FormX.Text = "Nuova Macchina";
            Input_FormX.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Input_FormX.ShowDialog(this);
            if (Input_FormX.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // ------------------------------
            string NewMachine = Input_FormX.Input_String.ToUpper().Trim();
            if (NewMachine.Length == 0)
            {
                return;
            }
            StringBuilder sbMachinesRootPath = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(sbMachinesRootPath);
            string path = System.IO.Path.Combine(sbMachinesRootPath.ToString(), NewMachine);
            System.IO.Directory.CreateDirectory(path);
            Update_listBox_Machine();
            // FindStringExact gives -1 if the folder name is not among the names from the PVC
            // list, and then no machine stays selected.
            listBox_Machine.SelectedIndex = listBox_Machine.FindStringExact(NewMachine);
        }
        /// <summary>
        /// Renames the selected machine's folder. A blank name gives path2 equal to the root
        /// itself, which exists, so nothing happens. Renaming to the name of another existing
        /// folder is also skipped without any message.
        /// </summary>
        private void button_MachineEdit_Click(object sender, System.EventArgs e)
        {
            if (listBox_Machine.SelectedIndex < 0)
            {
                return;
            }
            Input_Form Input_FormX = new Input_Form();
            Input_FormX.Text = "Modifica Macchina";
            Input_FormX.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Input_FormX.Input_String = listBox_Machine.SelectedItem.ToString();
            Input_FormX.ShowDialog(this);
            if (Input_FormX.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string NewMachine = Input_FormX.Input_String.ToUpper().Trim();
            // -----
            StringBuilder sbMachinesRootPath = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(sbMachinesRootPath);

            // The old path is built from the current selection before Update_listBox_Machine
            // clears the list box.
            string path1 = System.IO.Path.Combine(sbMachinesRootPath.ToString(), listBox_Machine.SelectedItem.ToString());
            string path2 = System.IO.Path.Combine(sbMachinesRootPath.ToString(), NewMachine);
            if (System.IO.Directory.Exists(path2) == false)
            {
                System.IO.Directory.Move(path1, path2);
                Update_listBox_Machine();
                listBox_Machine.SelectedIndex = listBox_Machine.FindStringExact(NewMachine);
            }
        }
        /// <summary>
        /// After the user confirms, deletes the machine folder and everything in it. If machines
        /// remain, selecting the first one reloads its data and button states through the selection
        /// handler, so the method returns early. Otherwise Enable_Controls disables everything,
        /// because nothing is selected.
        /// </summary>
        private void button_MachineDel_Click(object sender, System.EventArgs e)
        {
            string Msg;
            string Title;
            MessageBoxButtons Buttons;
            DialogResult Result;
            // ------------------------------
            if (listBox_Machine.SelectedIndex < 0)
            {
                return;
            }
            Msg = string.Format("Vuoi cancellare la Macchina [{0}] e tutti i suoi dati?", listBox_Machine.SelectedItem.ToString());
            Title = "Cancella Macchina";
            Buttons = MessageBoxButtons.YesNo;
            Result = MessageBox.Show(this, Msg, Title, Buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (Result != DialogResult.Yes)
            {
                return;
            }
            // -----
            StringBuilder sbMachinesRootPath = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(sbMachinesRootPath);
            string path = System.IO.Path.Combine(sbMachinesRootPath.ToString(), listBox_Machine.SelectedItem.ToString());
            if (System.IO.Directory.Exists(path) == true)
            {
                // The true flag deletes the folder recursively, including Operations.txt and
                // Parameters.txt.
                System.IO.Directory.Delete(path, true);
                Update_listBox_Machine();
                if (listBox_Machine.Items.Count > 0)
                {
                    listBox_Machine.SelectedIndex = 0;
                    return;
                }
            }
            Enable_Controls();
        }
        /// <summary>
        /// Appends a "CODE|Description" line to OperationsFile, unless the code already exists, and
        /// then selects that code's row. Any '|' in the code becomes ':', because only the first
        /// '|' separates code from description: the input "a|b" is saved as "A:B". A '|' in the
        /// description is kept.
        /// </summary>
        private void button_OperationNew_Click(object sender, System.EventArgs e)
        {
            Input2_Form Input2_FormX = new Input2_Form();
            Input2_FormX.Text = "Nuova Operazione";
            Input2_FormX.Label1 = "Codice Operazione";
            Input2_FormX.Label2 = "Descrizione";
            Input2_FormX.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Input2_FormX.ShowDialog(this);
            if (Input2_FormX.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string Code = Input2_FormX.Input1_String.ToUpper().Trim();
            Code = Code.Replace('|', ':');
            string Description = Input2_FormX.Input2_String.Trim();
            string NewOperation = string.Format("{0}|{1}", Code, Description);
            // NewOperation is built before this check but is used only when the code is not empty.
            if (Code.Length == 0)
            {
                return;
            }
            // ------------------------------
            if (OperationsNameList.Contains(Code) == false)
            {
                StreamWriter File = new StreamWriter(OperationsFile, true);
                File.WriteLine(NewOperation);
                File.Close();
                // -----
                Update_listView_Operation();
            }
            // ------------------------------
            listView_Operation.FindItemWithText(Code + "   ", false, 0, false).Selected = true;
            listView_Operation.FindItemWithText(Code + "   ", false, 0, false).EnsureVisible();
        }
        /// <summary>
        /// Replaces the selected operation. Its index in the view is also its index in
        /// OperationsList and OperationsNameList.
        /// </summary>
        private void button_OperationEdit_Click(object sender, System.EventArgs e)
        {
            string Code;
            string Description;
            int SelectedIndex;
            // ------------------------------
            SelectedIndex = -1;
            for (int i = 0; i < listView_Operation.Items.Count; ++i)
            {
                if (listView_Operation.Items[i].Selected == true)
                {
                    SelectedIndex = i;
                    break;
                }
            }
            if (SelectedIndex < 0)
            {
                return;
            }
            Input2_Form Input2_FormX = new Input2_Form();
            string line = listView_Operation.Items[SelectedIndex].Tag.ToString();

            int idx = line.IndexOf('|');
            if (idx >= 0)
            {
                Input2_FormX.Input1_String = line.Substring(0, idx).ToUpper().Trim();
                Input2_FormX.Input2_String = line.Substring(idx + 1).Trim();
            }
            else
            {
                Input2_FormX.Input1_String = line.ToUpper().Trim();
            }
            Input2_FormX.Text = "Modifica Operazione";
            Input2_FormX.Label1 = "Codice Operazione";
            Input2_FormX.Label2 = "Descrizione";
            Input2_FormX.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Input2_FormX.ShowDialog(this);
            if (Input2_FormX.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            Code = Input2_FormX.Input1_String.ToUpper().Trim();
            Code = Code.Replace('|', ':');
            Description = Input2_FormX.Input2_String.Trim();
            string NewOperation = string.Format("{0}|{1}", Code, Description);
            {
                // The old entry is removed from the name list first, so keeping the same code
                // doesn't count as a duplicate against itself.
                OperationsList.RemoveAt(SelectedIndex);
                OperationsNameList.RemoveAt(SelectedIndex);
                // -----
                if (OperationsNameList.Contains(Code) == false)
                {
                    // Overwrites the whole file with the remaining lines and puts the edited line
                    // last. The order in the file doesn't matter, because
                    // Update_listView_Operation sorts again on load.
                    StreamWriter File = new StreamWriter(OperationsFile, false);
                    for (int i = 0; i < OperationsList.Count; ++i)
                    {
                        File.WriteLine(OperationsList[i].ToString());
                    }
                    File.WriteLine(NewOperation);
                    File.Close();
                }
                // -----
                Update_listView_Operation();
            }
            // ------------------------------
            listView_Operation.FindItemWithText(Code + "   ", false, 0, false).Selected = true;
            listView_Operation.FindItemWithText(Code + "   ", false, 0, false).EnsureVisible();
        }
        /// <summary>
        /// After confirmation, removes the selected line and rewrites OperationsFile from
        /// OperationsList. OperationsNameList is not trimmed here, because the reload rebuilds it.
        /// </summary>
        private void button_OperationDel_Click(object sender, System.EventArgs e)
        {
            string Msg;
            string Title;
            MessageBoxButtons Buttons;
            DialogResult Result;
            string OperCode;
            int SelectedIndex;
            // ------------------------------
            SelectedIndex = -1;
            for (int i = 0; i < listView_Operation.Items.Count; ++i)
            {
                if (listView_Operation.Items[i].Selected == true)
                {
                    SelectedIndex = i;
                    break;
                }
            }
            if (SelectedIndex < 0)
            {
                return;
            }
            OperCode = "";
            string line = listView_Operation.Items[SelectedIndex].Tag.ToString();

            int idx = line.IndexOf('|');
            if (idx >= 0)
            {
                OperCode = line.Substring(0, idx).ToUpper().Trim();
            }
            else
            {
                OperCode = line.ToUpper().Trim();
            }
            Msg = string.Format("Vuoi eliminare l'Operazione [{0}]?", OperCode);
            Title = "Cancella Operazione";
            Buttons = MessageBoxButtons.YesNo;
            Result = MessageBox.Show(this, Msg, Title, Buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (Result != DialogResult.Yes)
            {
                return;
            }
            // ------------------------------
            OperationsList.RemoveAt(SelectedIndex);
            StreamWriter File = new StreamWriter(OperationsFile, false);
            for (int i = 0; i < OperationsList.Count; ++i)
            {
                File.WriteLine(OperationsList[i].ToString());
            }
            File.Close();
            // -----
            Update_listView_Operation();
            // ------------------------------
            if (listView_Operation.Items.Count > 0)
            {
                // Selecting a row fires listView_Operation_SelectedIndexChanged, which calls
                // Enable_Controls.
                listView_Operation.Items[0].Selected = true;
                listView_Operation.Items[0].EnsureVisible();
            }
            else
            {
                // With no rows, nothing fires the selection handler, so the Edit and Delete
                // buttons are disabled here directly.
                Enable_Controls();
            }
        }
        /// <summary>
        /// Appends a trimmed parameter line to ParametersFile unless an identical line already
        /// exists, then selects its row. Case is kept, and the duplicate check is case-sensitive,
        /// so "Foo" and "FOO" are two parameters.
        /// </summary>
        private void button_ParameterNew_Click(object sender, System.EventArgs e)
        {
            Input_Form Input_FormX = new Input_Form();
            Input_FormX.Text = "Nuovo Parametro";
            Input_FormX.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Input_FormX.ShowDialog(this);
            if (Input_FormX.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // ------------------------------
            string NewParameter = Input_FormX.Input_String.Trim();
            if (NewParameter.Length == 0)
            {
                return;
            }
            // ------------------------------
            if (ParametersList.Contains(NewParameter) == false)
            {
                StreamWriter File = new StreamWriter(ParametersFile, true);
                File.WriteLine(NewParameter);
                File.Close();
                // -----
                Update_listView_Parameter();
            }
            // ------------------------------
            listView_Parameter.FindItemWithText(NewParameter, false, 0).Selected = true;
            listView_Parameter.FindItemWithText(NewParameter, false, 0).EnsureVisible();
        }
        /// <summary>
        /// Replaces the selected parameter. It follows the operation edit: remove the old entry,
        /// rewrite the file with the new line last if it isn't a duplicate, then reload. A
        /// duplicate leaves the file unchanged.
        /// </summary>
        private void button_ParameterEdit_Click(object sender, System.EventArgs e)
        {
            int SelectedIndex;
            // ------------------------------
            SelectedIndex = -1;
            for (int i = 0; i < listView_Parameter.Items.Count; ++i)
            {
                if (listView_Parameter.Items[i].Selected == true)
                {
                    SelectedIndex = i;
                    break;
                }
            }
            if (SelectedIndex < 0)
            {
                return;
            }
            Input_Form Input_FormX = new Input_Form();
            Input_FormX.Text = "Modifica Parametro";
            Input_FormX.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Input_FormX.Input_String = listView_Parameter.Items[SelectedIndex].Tag.ToString();
            Input_FormX.ShowDialog(this);
            if (Input_FormX.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string NewParameter = Input_FormX.Input_String.Trim();
            {
                ParametersList.RemoveAt(SelectedIndex);
                // -----
                if (ParametersList.Contains(NewParameter) == false)
                {
                    StreamWriter File = new StreamWriter(ParametersFile, false);
                    for (int i = 0; i < ParametersList.Count; ++i)
                    {
                        File.WriteLine(ParametersList[i].ToString());
                    }
                    File.WriteLine(NewParameter);
                    File.Close();
                }
                // -----
                Update_listView_Parameter();
            }
            // ------------------------------
            listView_Parameter.FindItemWithText(NewParameter, false, 0).Selected = true;
            listView_Parameter.FindItemWithText(NewParameter, false, 0).EnsureVisible();
        }
        /// <summary>
        /// After confirmation, removes the selected parameter, rewrites ParametersFile from the
        /// remaining lines and reloads the view. It then selects the first row, or disables the
        /// buttons when the list is empty.
        /// </summary>
        private void button_ParameterDel_Click(object sender, System.EventArgs e)
        {
            string Msg;
            string Title;
            MessageBoxButtons Buttons;
            DialogResult Result;
            string ParameterCode;
            int SelectedIndex;
            // ------------------------------
            SelectedIndex = -1;
            for (int i = 0; i < listView_Parameter.Items.Count; ++i)
            {
                if (listView_Parameter.Items[i].Selected == true)
                {
                    SelectedIndex = i;
                    break;
                }
            }
            if (SelectedIndex < 0)
            {
                return;
            }
            // -------
            ParameterCode = listView_Parameter.Items[SelectedIndex].Tag.ToString();
            Msg = string.Format("Vuoi eliminare il Parametro [{0}]?", ParameterCode);
            Title = "Cancella Parametro";
            Buttons = MessageBoxButtons.YesNo;
            Result = MessageBox.Show(this, Msg, Title, Buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (Result != DialogResult.Yes)
            {
                return;
            }
            // ------------------------------
            ParametersList.RemoveAt(SelectedIndex);
            StreamWriter File = new StreamWriter(ParametersFile, false);
            for (int i = 0; i < ParametersList.Count; ++i)
            {
                File.WriteLine(ParametersList[i].ToString());
            }
            File.Close();
            // -----
            Update_listView_Parameter();
            // ------------------------------
            if (listView_Parameter.Items.Count > 0)
            {
                listView_Parameter.Items[0].Selected = true;
                listView_Parameter.Items[0].EnsureVisible();
            }
            else
            {
                Enable_Controls();
            }
        }
        private void button_Ok_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. Every change has already been
            // written to disk, so there is nothing left to save.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Refreshes the buttons only when a row is selected. When the selection is cleared, this
        /// returns, and Edit and Delete keep their current state until another call to
        /// Enable_Controls.
        /// </summary>
        private void listView_Operation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool Selected = false;
            for (int i = 0; i < listView_Operation.Items.Count; ++i)
            {
                if (listView_Operation.Items[i].Selected == true)
                {
                    Selected = true;
                    break;
                }
            }
            if (Selected == false)
            {
                return;
            }
            // -----
            Enable_Controls();
        }
        /// <summary>
        /// Same rule as the operation view: the buttons are refreshed only when a parameter row is
        /// selected.
        /// </summary>
        private void listView_Parameter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool Selected = false;
            for (int i = 0; i < listView_Parameter.Items.Count; ++i)
            {
                if (listView_Parameter.Items[i].Selected == true)
                {
                    Selected = true;
                    break;
                }
            }
            if (Selected == false)
            {
                return;
            }
            // -----
            Enable_Controls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the event handlers. It must finish before
        /// any code reads a control field, and the constructor calls it first for that reason.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_MachineDel = new System.Windows.Forms.Button();
            this.button_MachineEdit = new System.Windows.Forms.Button();
            this.button_MachineNew = new System.Windows.Forms.Button();
            this.listBox_Machine = new System.Windows.Forms.ListBox();
            this.button_OperationDel = new System.Windows.Forms.Button();
            this.button_OperationEdit = new System.Windows.Forms.Button();
            this.button_OperationNew = new System.Windows.Forms.Button();
            this.groupBox_Operation = new System.Windows.Forms.GroupBox();
            this.listView_Operation = new System.Windows.Forms.ListView();
            this.groupBox_Parameter = new System.Windows.Forms.GroupBox();
            this.listView_Parameter = new System.Windows.Forms.ListView();
            this.button_ParameterDel = new System.Windows.Forms.Button();
            this.button_ParameterEdit = new System.Windows.Forms.Button();
            this.button_ParameterNew = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox_Operation.SuspendLayout();
            this.groupBox_Parameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_MachineDel);
            this.groupBox1.Controls.Add(this.button_MachineEdit);
            this.groupBox1.Controls.Add(this.button_MachineNew);
            this.groupBox1.Controls.Add(this.listBox_Machine);
            this.groupBox1.Location = new System.Drawing.Point(14, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(339, 204);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "2109 Macchina";
            // 
            // button_MachineDel
            // 
            this.button_MachineDel.Location = new System.Drawing.Point(234, 159);
            this.button_MachineDel.Name = "button_MachineDel";
            this.button_MachineDel.Size = new System.Drawing.Size(90, 30);
            this.button_MachineDel.TabIndex = 3;
            this.button_MachineDel.Text = "446 Cancella";
            this.button_MachineDel.UseVisualStyleBackColor = true;
            this.button_MachineDel.Click += new System.EventHandler(this.button_MachineDel_Click);
            // 
            // button_MachineEdit
            // 
            this.button_MachineEdit.Location = new System.Drawing.Point(120, 159);
            this.button_MachineEdit.Name = "button_MachineEdit";
            this.button_MachineEdit.Size = new System.Drawing.Size(90, 30);
            this.button_MachineEdit.TabIndex = 2;
            this.button_MachineEdit.Text = "1512 Modifica";
            this.button_MachineEdit.UseVisualStyleBackColor = true;
            this.button_MachineEdit.Click += new System.EventHandler(this.button_MachineEdit_Click);
            // 
            // button_MachineNew
            // 
            this.button_MachineNew.Location = new System.Drawing.Point(6, 159);
            this.button_MachineNew.Name = "button_MachineNew";
            this.button_MachineNew.Size = new System.Drawing.Size(90, 30);
            this.button_MachineNew.TabIndex = 1;
            this.button_MachineNew.Text = "1223 Nuovo";
            this.button_MachineNew.UseVisualStyleBackColor = true;
            this.button_MachineNew.Click += new System.EventHandler(this.button_MachineNew_Click);
            // 
            // listBox_Machine
            // 
            this.listBox_Machine.FormattingEnabled = true;
            this.listBox_Machine.Location = new System.Drawing.Point(6, 19);
            this.listBox_Machine.Name = "listBox_Machine";
            this.listBox_Machine.Size = new System.Drawing.Size(318, 134);
            this.listBox_Machine.TabIndex = 0;
            this.listBox_Machine.SelectedIndexChanged += new System.EventHandler(this.listBox_Machine_SelectedIndexChanged);
            // 
            // button_OperationDel
            // 
            this.button_OperationDel.Location = new System.Drawing.Point(234, 165);
            this.button_OperationDel.Name = "button_OperationDel";
            this.button_OperationDel.Size = new System.Drawing.Size(90, 30);
            this.button_OperationDel.TabIndex = 3;
            this.button_OperationDel.Text = "446 Cancella";
            this.button_OperationDel.UseVisualStyleBackColor = true;
            this.button_OperationDel.Click += new System.EventHandler(this.button_OperationDel_Click);
            // 
            // button_OperationEdit
            // 
            this.button_OperationEdit.Location = new System.Drawing.Point(120, 165);
            this.button_OperationEdit.Name = "button_OperationEdit";
            this.button_OperationEdit.Size = new System.Drawing.Size(90, 30);
            this.button_OperationEdit.TabIndex = 2;
            this.button_OperationEdit.Text = "1512 Modifica";
            this.button_OperationEdit.UseVisualStyleBackColor = true;
            this.button_OperationEdit.Click += new System.EventHandler(this.button_OperationEdit_Click);
            // 
            // button_OperationNew
            // 
            this.button_OperationNew.Location = new System.Drawing.Point(6, 165);
            this.button_OperationNew.Name = "button_OperationNew";
            this.button_OperationNew.Size = new System.Drawing.Size(90, 30);
            this.button_OperationNew.TabIndex = 1;
            this.button_OperationNew.Text = "1223 Nuovo";
            this.button_OperationNew.UseVisualStyleBackColor = true;
            this.button_OperationNew.Click += new System.EventHandler(this.button_OperationNew_Click);
            // 
            // groupBox_Operation
            // 
            this.groupBox_Operation.Controls.Add(this.listView_Operation);
            this.groupBox_Operation.Controls.Add(this.button_OperationDel);
            this.groupBox_Operation.Controls.Add(this.button_OperationEdit);
            this.groupBox_Operation.Controls.Add(this.button_OperationNew);
            this.groupBox_Operation.Location = new System.Drawing.Point(14, 221);
            this.groupBox_Operation.Name = "groupBox_Operation";
            this.groupBox_Operation.Size = new System.Drawing.Size(503, 208);
            this.groupBox_Operation.TabIndex = 1;
            this.groupBox_Operation.TabStop = false;
            this.groupBox_Operation.Text = "2632 Operazione";
            // 
            // listView_Operation
            // 
            this.listView_Operation.FullRowSelect = true;
            this.listView_Operation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Operation.HideSelection = false;
            this.listView_Operation.LabelWrap = false;
            this.listView_Operation.Location = new System.Drawing.Point(6, 19);
            this.listView_Operation.MultiSelect = false;
            this.listView_Operation.Name = "listView_Operation";
            this.listView_Operation.Size = new System.Drawing.Size(480, 140);
            this.listView_Operation.TabIndex = 0;
            this.listView_Operation.UseCompatibleStateImageBehavior = false;
            this.listView_Operation.View = System.Windows.Forms.View.Details;
            this.listView_Operation.SelectedIndexChanged += new System.EventHandler(this.listView_Operation_SelectedIndexChanged);
            // 
            // groupBox_Parameter
            // 
            this.groupBox_Parameter.Controls.Add(this.listView_Parameter);
            this.groupBox_Parameter.Controls.Add(this.button_ParameterDel);
            this.groupBox_Parameter.Controls.Add(this.button_ParameterEdit);
            this.groupBox_Parameter.Controls.Add(this.button_ParameterNew);
            this.groupBox_Parameter.Location = new System.Drawing.Point(14, 435);
            this.groupBox_Parameter.Name = "groupBox_Parameter";
            this.groupBox_Parameter.Size = new System.Drawing.Size(424, 211);
            this.groupBox_Parameter.TabIndex = 2;
            this.groupBox_Parameter.TabStop = false;
            this.groupBox_Parameter.Text = "2633 Parametro";
            // 
            // listView_Parameter
            // 
            this.listView_Parameter.FullRowSelect = true;
            this.listView_Parameter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Parameter.HideSelection = false;
            this.listView_Parameter.LabelWrap = false;
            this.listView_Parameter.Location = new System.Drawing.Point(6, 19);
            this.listView_Parameter.MultiSelect = false;
            this.listView_Parameter.Name = "listView_Parameter";
            this.listView_Parameter.Size = new System.Drawing.Size(400, 140);
            this.listView_Parameter.TabIndex = 0;
            this.listView_Parameter.UseCompatibleStateImageBehavior = false;
            this.listView_Parameter.View = System.Windows.Forms.View.Details;
            this.listView_Parameter.SelectedIndexChanged += new System.EventHandler(this.listView_Parameter_SelectedIndexChanged);
            // 
            // button_ParameterDel
            // 
            this.button_ParameterDel.Location = new System.Drawing.Point(234, 165);
            this.button_ParameterDel.Name = "button_ParameterDel";
            this.button_ParameterDel.Size = new System.Drawing.Size(90, 30);
            this.button_ParameterDel.TabIndex = 3;
            this.button_ParameterDel.Text = "446 Cancella";
            this.button_ParameterDel.UseVisualStyleBackColor = true;
            this.button_ParameterDel.Click += new System.EventHandler(this.button_ParameterDel_Click);
            // 
            // button_ParameterEdit
            // 
            this.button_ParameterEdit.Location = new System.Drawing.Point(120, 165);
            this.button_ParameterEdit.Name = "button_ParameterEdit";
            this.button_ParameterEdit.Size = new System.Drawing.Size(90, 30);
            this.button_ParameterEdit.TabIndex = 2;
            this.button_ParameterEdit.Text = "1512 Modifica";
            this.button_ParameterEdit.UseVisualStyleBackColor = true;
            this.button_ParameterEdit.Click += new System.EventHandler(this.button_ParameterEdit_Click);
            // 
            // button_ParameterNew
            // 
            this.button_ParameterNew.Location = new System.Drawing.Point(6, 165);
            this.button_ParameterNew.Name = "button_ParameterNew";
            this.button_ParameterNew.Size = new System.Drawing.Size(90, 30);
            this.button_ParameterNew.TabIndex = 1;
            this.button_ParameterNew.Text = "1223 Nuovo";
            this.button_ParameterNew.UseVisualStyleBackColor = true;
            this.button_ParameterNew.Click += new System.EventHandler(this.button_ParameterNew_Click);
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(215, 667);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(100, 30);
            this.button_Ok.TabIndex = 3;
            this.button_Ok.Text = "1 Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // SetupMRX_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 719);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.groupBox_Operation);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox_Parameter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupMRX_Form";
            this.Text = "Setup informazioni per MRX";
            this.Load += new System.EventHandler(this.SetupMRX_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox_Operation.ResumeLayout(false);
            this.groupBox_Parameter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

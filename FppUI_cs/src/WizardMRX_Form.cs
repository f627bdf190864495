/*
 * Runs a five-page wizard that loads, edits and saves an MRX file kept under the machines root
 * folder, in a machine folder and then a serie folder. Page one picks the machine, serie and file,
 * and creates, renames or deletes the file; choosing a file calls ReadMRX, which fills the shared
 * WizardInfo record through FileMRX. Pages two and three edit profile codes and machining
 * settings, page four edits operations and parameters once per active symmetry type, and page five
 * shows a summary. Finish asks before WriteMRX rewrites the file. Load opens the database, and
 * FormClosed closes it only when that open returned 1.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraWizard;


namespace FppUI_cs
{
    /// <summary>
    /// Every page reads and writes one WizardData record. The page-four handlers also use
    /// WizardSymmetryPage and WizardSymmetryIndex to choose which set of parallel operation lists
    /// they edit, so those two fields must be set before any page-four list is touched.
    /// </summary>
    public class WizardMRX_Form : System.Windows.Forms.Form
    {
        #region Variabili di classe

        //Languages
        private CSLanguage MyLanguage;

        //files
        private string OperationsFile;
        /// <summary>
        /// Together with OperationsFile, these hold the Operations.txt and Parameters.txt paths
        /// inside the selected machine folder. Both are recomputed each time a machine is chosen.
        /// </summary>
        private string ParametersFile;

        //machines conf
        private string[] MachinesConf;//mnemonici conf
        /// <summary>
        /// Both arrays hold uppercase names split on '|' with empty entries dropped.
        /// Update_comboBox1_Machine merges them into the machine combo.
        /// </summary>
        private string[] MachinesPVC;//mnemonici pvc


        //Data
        private StringBuilder DXFRootPath;//path completo di DXFSTORE
        /// <summary>
        /// Fetched once in the constructor. Update_listBox1_File builds folder paths from it, while
        /// the other file handlers fetch the same root again through
        /// FileMRX.PVC_GetMachinesRootPath.
        /// </summary>
        private StringBuilder MachinesRootPath;//path completo di MACHINES
        /// <summary>
        /// Copy of the selected machining type item. It is null until a type is picked, and while
        /// it is null page three keeps Next disabled.
        /// </summary>
        private ItemData TipoLav;
        /// <summary>
        /// Copy of the selected machining code item. It is reset to null whenever the type changes,
        /// so a code never outlives the type it was listed under.
        /// </summary>
        private ItemDataLav CodeLav;


        //Variabili di riepilogo risultati del Wizard
        private WizardData WizardInfo = new WizardData();
        /// <summary>
        /// Position, among the active symmetry types, of the page-four visit being shown; -1 means
        /// page four has not been reached yet. NextClick and PrevClick move it, and
        /// SelectedPageChanging keeps redirecting to page four while it lies inside the active
        /// list.
        /// </summary>
        private int WizardSymmetryPage = -1;
        /// <summary>
        /// Maps each page-four position to the slot number used to index WizardInfo's per-symmetry
        /// lists. It is filled when page four is entered and read only through GetSymmetryIndex, so
        /// it is valid only for positions already visited.
        /// </summary>
        private int[] WizardSymmetryIndex = new int[4];//0= pagina standard,1= pagina ribaltabile x,2= pagina ribaltabile v,3= pagina ribaltabile xv

        //liste combobox
        private ArrayList SerieList = new ArrayList();//serie mnemoniche presenti nel database

        //liste listbox
        private ArrayList FilesList = new ArrayList();
        /// <summary>
        /// Operation names and descriptions in list-view order, rebuilt from scratch by each
        /// Update_listView4_Operation call.
        /// </summary>
        private ArrayList OperationsNameList = new ArrayList();
        private ArrayList OperationsDescrList = new ArrayList();

        /// <summary>
        /// Set by FinishClick so that FormClosing skips its exit question.
        /// </summary>
        private bool bFinish;
        /// <summary>
        /// Result of dalOpenDatabase. It stays -1 until Load runs and when opening fails, and
        /// FormClosed closes the database only when it is 1.
        /// </summary>
        private int  OpenDbRet =-1;

        #endregion

        #region Funzioni di classe

        /// <summary>
        /// Loads the message strings and reads the two root folders. It then runs each page's
        /// enable routine while no data is loaded yet, so pages one to four start with Next
        /// disabled and page five starts with it enabled.
        /// </summary>
        public WizardMRX_Form()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //carica i message e visualizza le variabili statiche
			MyLanguage = new CSLanguage("fp_pro.msg" ,false);
			// The strings loaded here also serve the later MyLanguage.Message calls in Load and
			// Update_comboBox3_TipiLav.
			MyLanguage.LoadStrings();
			MyLanguage.CompileDialogStrings(this.Handle);

            //path completo di DXFSTORE
            DXFRootPath = new StringBuilder (256);
            FileMRX.DXF_GetDXFPath(DXFRootPath);

            //path completo di MACHINES
            MachinesRootPath = new StringBuilder (256);
            FileMRX.PVC_GetMachinesRootPath(MachinesRootPath);

            //per ogni wizardpage inizializza campi e si posiziona sul componente di default
            Enable_Controls_wizardPage1();
            Enable_Controls_wizardPage2();
            Enable_Controls_wizardPage3();
            Enable_Controls_wizardPage4();
            Enable_Controls_wizardPage5();
        }

        /// <summary>
        /// Gestisce l'evento delagato LOAD del form
        /// </summary>
        private void WizardMRX_Form_Load(object sender, System.EventArgs e)
        {
            
            // The database is opened before any combo is filled, because the serie list and the
            // machining types come from it. On -1 the method stops, leaving the combos empty and
            // the list-view columns and localized wizard button texts unset.
            OpenDbRet = Database.dalOpenDatabase("");
            if (OpenDbRet == -1)
            {
                return;
            }

            Update_comboBox1_Machine();

            // With an empty machine list nothing is selected, so the disabled state set by the
            // constructor stays in place.
            if (this.comboBox1_Machine.Items.Count > 0)
            {
                // A machine already held in WizardInfo takes priority; otherwise the machine that
                // FileMRX reports as present is looked up. FindStringExact ignores case and
                // returns -1 when the name is absent.
                if (WizardInfo.Machine.Length > 0)
                {
                    // Setting SelectedIndex raises comboBox1_Machine_SelectedIndexChanged, which
                    // creates the machine folder and clears the serie and file state.
                    this.comboBox1_Machine.SelectedIndex = 
                            this.comboBox1_Machine.FindStringExact(WizardInfo.Machine);
                }
                else
                {
                    StringBuilder m = new StringBuilder(256);
                    FileMRX.MRX_GetPresentMachine(m);
                    this.comboBox1_Machine.SelectedIndex = this.comboBox1_Machine.FindStringExact(m.ToString());
                }
                
                // Falls back to the first machine when neither name matched, for example when the
                // present machine is in neither source list.
                if (this.comboBox1_Machine.SelectedIndex < 0)
                {
                    this.comboBox1_Machine.SelectedIndex = 0;
                }
            }

            // The serie list is filled and selected after the machine because selecting a machine
            // resets the serie index to -1 and clears ProfileSerie. The reverse order would lose
            // the serie chosen here.
            Update_comboBox1_Serie();

            if (this.comboBox1_Serie.Items.Count > 0)
            {
                // Same priority as for the machine: a serie already in WizardInfo first, then the
                // one FileMRX reports as present, then the first entry.
                if (WizardInfo.ProfileSerie.Length > 0)
                {
                    // Selecting a serie raises comboBox1_Serie_SelectedIndexChanged. That handler
                    // creates the serie folder, lists its files and reselects WizardInfo.FileName,
                    // which in turn reads that file.
                    this.comboBox1_Serie.SelectedIndex =
                            this.comboBox1_Serie.FindStringExact(WizardInfo.ProfileSerie);
                }
                else
                {
                    StringBuilder s = new StringBuilder(256);
                    FileMRX.MRX_GetPresentSerie(s);
                    this.comboBox1_Serie.SelectedIndex = this.comboBox1_Serie.FindStringExact(s.ToString());
                }

                if (this.comboBox1_Serie.SelectedIndex < 0)
                {
                    this.comboBox1_Serie.SelectedIndex = 0;
                }
            }

            
            // Called only here. Update_comboBox3_TipiLav adds to the combo without clearing it, so
            // a second call would list every type twice.
            this.Update_comboBox3_TipiLav();
            
            //preelaborazioni listView2_ProfileCode
            ColumnHeader listView2_ProfileCodeHeader1;
            // Columns are created in code rather than in the designer. Their widths are set later
            // by AutoResizeColumns each time the list is rebuilt.
            listView2_ProfileCodeHeader1 = new ColumnHeader();
            listView2_ProfileCodeHeader1.Text = "Codice";
            listView2_ProfileCodeHeader1.TextAlign = HorizontalAlignment.Left ;
            this.listView2_ProfileCodeDescr.Columns.Add (listView2_ProfileCodeHeader1);

            ColumnHeader listView2_ProfileCodeHeader2;
            listView2_ProfileCodeHeader2 = new ColumnHeader();
            listView2_ProfileCodeHeader2.Text = "Descrizione";
            listView2_ProfileCodeHeader2.TextAlign = HorizontalAlignment.Left ;
            this.listView2_ProfileCodeDescr.Columns.Add (listView2_ProfileCodeHeader2);

            //preelaborazioni listView4_Operation
            ColumnHeader listView4_OperationHeader1;
            // The operation list has two columns, code and description. The parameter list below
            // has name and value, matching the item and subitem built in the Update methods.
            listView4_OperationHeader1 = new ColumnHeader();
            listView4_OperationHeader1.Text = "Codice";
            listView4_OperationHeader1.TextAlign = HorizontalAlignment.Left ;
            this.listView4_Operation.Columns.Add (listView4_OperationHeader1);

            ColumnHeader listView4_OperationHeader2;
            listView4_OperationHeader2 = new ColumnHeader();
            listView4_OperationHeader2.Text = "Descrizione";
            listView4_OperationHeader2.TextAlign = HorizontalAlignment.Left ;
            this.listView4_Operation.Columns.Add (listView4_OperationHeader2);

            //preelaborazioni listView4_Parameter
            ColumnHeader listView4_ParameterHeader1;
            listView4_ParameterHeader1 = new ColumnHeader();
            listView4_ParameterHeader1.Text = "Descrizione";
            listView4_ParameterHeader1.TextAlign = HorizontalAlignment.Left ;
            this.listView4_Parameter.Columns.Add(listView4_ParameterHeader1);

            ColumnHeader listView4_ParameterHeader2;
            listView4_ParameterHeader2 = new ColumnHeader();
            listView4_ParameterHeader2.Text = "Valore";
            listView4_ParameterHeader2.TextAlign = HorizontalAlignment.Left ;
            this.listView4_Parameter.Columns.Add(listView4_ParameterHeader2);

			//preelaborazioni wizard
			this.wizardControl1.PreviousText = MyLanguage.Message(2246);
			// Wizard button captions come from the message table loaded in the constructor.
			this.wizardControl1.NextText = MyLanguage.Message(2245);
			this.wizardControl1.CancelText = MyLanguage.Message(2);
			this.wizardControl1.FinishText = MyLanguage.Message(190);
        }

        /// <summary>
        /// Gestisce l'evento FormClosing del form
        /// </summary>
        private void WizardMRX_Form_FormClosing(object sender, 
                                    System.Windows.Forms.FormClosingEventArgs e)
        {
            // After Finish the form closes without asking again.
            if (bFinish)
            {
                return;
            }

			string sMessage = "Vuoi uscire dal wizard ?";
			string sTitle = "Uscita";
			MessageBoxButtons buttons1 = MessageBoxButtons.YesNo ;
			DialogResult result1;
			// Answering No sets e.Cancel and keeps the wizard open; Yes lets the close go ahead.
			result1 = MessageBox.Show (this, sMessage, sTitle, buttons1, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
			if (result1 == DialogResult.No)
			{
				e.Cancel = true;
			}
        }

        /// <summary>
        /// Gestisce l'evento FormClosed del form
        /// </summary>
        private void WizardMRX_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes only a database this form opened: OpenDbRet is 1 only when dalOpenDatabase
            // returned 1 in Load.
            if (OpenDbRet == 1)
            {
                Database.dalCloseDatabase();
            }
        }


        /// <summary>
        /// Runs before each page change and fills the target page from WizardInfo. Trace with two
        /// active symmetry types, once NextClick has moved the counter: Next on page three raises
        /// it from -1 to 0, so page four is shown for position 0. Next again gives 1, still inside
        /// the list, so page four is shown for position 1. A further Next gives 2, outside the
        /// list, and page five is reached.
        /// </summary>
        private void wizardControl1_SelectedPageChanging(object sender,
                                            WizardPageChangingEventArgs e)
        {
            //verifica se deve procedere con il codice della Operation precedente
            ArrayList wizardSymmetryTypeList = WizardInfo.GetSymmetryTypeList();
            // Any target is replaced by page four while the counter is a valid position. This is
            // how page four repeats once per active symmetry type, and how Prev from page five
            // lands back on it.
            if ((WizardSymmetryPage >= 0) && (WizardSymmetryPage < wizardSymmetryTypeList.Count))
            {
                e.Page = wizardPage4;
            }


            if (e.Page == wizardPage1)
            {
                // Page one shows the description kept in WizardInfo, so text committed earlier by
                // wizardPage1_PageValidating reappears.
                this.textBox1_FileDescr.Text = WizardInfo.FileDescr;

                Enable_Controls_wizardPage1();
                
                return;
            }

            
            if (e.Page == wizardPage2)
            {
                this.textBox2_Machine.Text = WizardInfo.Machine;
                this.textBox2_Serie.Text = WizardInfo.ProfileSerie;
                this.textBox2_FileName.Text = WizardInfo.FileName;
                this.textBox2_FileDescr.Text = WizardInfo.FileDescr;
                this.textBox2_ProfileSerie.Text = WizardInfo.ProfileSerie;

                // Rebuilds the code list from WizardInfo.ProfileCodeDescr, which may have been
                // loaded by ReadMRX or changed during an earlier visit.
                this.Update_listView2_ProfileCodeDescr();

                Enable_Controls_wizardPage2();
                
                return;
            }


            if (e.Page == wizardPage3) 
            {
                this.textBox3_Machine.Text = WizardInfo.Machine;
                this.textBox3_Serie.Text = WizardInfo.ProfileSerie;
                this.textBox3_FileName.Text = WizardInfo.FileName;
                this.textBox3_FileDescr.Text = WizardInfo.FileDescr;

                // Checking a radio button raises its CheckedChanged handler, which writes the same
                // MrxNeedQuote value back and refreshes the symmetry choices.
                if (WizardInfo.MrxNeedQuote == 1)
                {
                    this.radioButton3_Relativa.Checked = true;
                }
                else
                {
                    this.radioButton3_Assoluta.Checked = true;
                }

                // Restores the saved type and code. Selecting the type raises
                // comboBox3_TipiLav_SelectedIndexChanged, which clears CodeLav and refills
                // listBox3_CodeLav, so the inner search runs over the codes of that type. If the
                // combo already shows that index, no event fires and the current list is searched
                // as it stands.
                if (WizardInfo.MrxType >= 0  && this.comboBox3_TipiLav.Items.Count > 0)
                {
                    ItemData myitem;
                    for (int i = 0; i < this.comboBox3_TipiLav.Items.Count; i++)
                    {
                        myitem = (ItemData)this.comboBox3_TipiLav.Items[i];
                        if (WizardInfo.MrxType == myitem.ID)
                        {
                            this.comboBox3_TipiLav.SelectedIndex = i;

                            // An MrxCode of 0 or -1 means there is no code to restore. Selecting a
                            // match raises listBox3_CodeLav_SelectedIndexChanged, which sets
                            // CodeLav and refreshes the symmetry buttons.
                            if (WizardInfo.MrxCode > 0 && this.listBox3_CodeLav.Items.Count > 0)
                            {
                                ItemDataLav myitemcode;
                                for (int k = 0; k < this.listBox3_CodeLav.Items.Count; k++)
                                {
                                    myitemcode = (ItemDataLav)this.listBox3_CodeLav.Items[k];
                                    if (WizardInfo.MrxCode == myitemcode.Info.codLav)
                                    {
                                        this.listBox3_CodeLav.SelectedIndex = k;
                                        break;
                                    }
                                }
                            }

                            break;
                        }
                    }
                }

                Enable_Controls_wizardPage3();
            
                return;
            }


            if (e.Page == wizardPage4) 
            {
                // Clamps the counter to the range 0 to count-1 before it indexes the active list;
                // for example, with three active types a value of 5 becomes 2.
                if ((WizardSymmetryPage) > (wizardSymmetryTypeList.Count -1))
                {
                    WizardSymmetryPage = wizardSymmetryTypeList.Count -1;
                }
                if (WizardSymmetryPage < 0)
                {
                    WizardSymmetryPage = 0;
                }

                // The title names the symmetry type of the current position, and the matching slot
                // number is stored for GetSymmetryIndex. Any type name not tested here falls to
                // slot 0 and the Standard title.
                e.Page.Text = "Definizione Operazione e Parametri";
                if ((string)wizardSymmetryTypeList[WizardSymmetryPage] == "symmetry_x")
                {
                    e.Page.Text += " (Ribaltamento in X)";
                    WizardSymmetryIndex[WizardSymmetryPage] = 1;
                }
                else if ((string)wizardSymmetryTypeList[WizardSymmetryPage] == "symmetry_v")
                {
                    e.Page.Text += " (Ribaltamento in V)";
                    WizardSymmetryIndex[WizardSymmetryPage]  = 2;
                }
                else if ((string)wizardSymmetryTypeList[WizardSymmetryPage] == "symmetry_xv") 
                {
                    e.Page.Text += " (Ribaltamento in XV)";
                    WizardSymmetryIndex[WizardSymmetryPage]  = 3;
                }
                else
                {
                    e.Page.Text += " (Standard)";
                    WizardSymmetryIndex[WizardSymmetryPage]  = 0;
                }


                this.textBox4_Machine.Text = WizardInfo.Machine;
                this.textBox4_Serie.Text = WizardInfo.ProfileSerie;
                this.textBox4_FileName.Text = WizardInfo.FileName;
                this.textBox4_FileDescr.Text = WizardInfo.FileDescr;

                // Must follow the slot assignment above, because Update_listView4_Operation reads
                // the lists through GetSymmetryIndex.
                this.Update_listView4_Operation();
                if (this.listView4_Operation.Items.Count > 0)
                {
                    // Selecting the first operation raises
                    // listView4_Operation_SelectedIndexChanged, which fills the parameter list.
                    // With no operations, the parameter list is cleared directly instead.
                    this.listView4_Operation.Items[0].Selected = true;
                    this.listView4_Operation.Items[0].EnsureVisible();
                }
                else
                {
                    this.Update_listView4_Parameter();
                }

                // Copying needs a previous position, so the button is off on the first visit of
                // page four.
                if (WizardSymmetryPage == 0) 
                {
                    this.button4_CopiaPrecedente.Enabled = false;
                }
                else 
                {
                    this.button4_CopiaPrecedente.Enabled = true;
                }

                Enable_Controls_wizardPage4();
            
                return;
            }


            if (e.Page == wizardPage5) 
            {
                Color backColor= Color.White;
            
                this.textBox5_Machine.Text = WizardInfo.Machine;
                this.textBox5_Machine.BackColor = backColor;
                this.textBox5_Serie.Text = WizardInfo.ProfileSerie;
                this.textBox5_Serie.BackColor = backColor;
                this.textBox5_FileName.Text =WizardInfo.FileName;
                this.textBox5_FileName.BackColor =backColor;
                this.textBox5_FileDescr.Text = WizardInfo.FileDescr;
                this.textBox5_FileDescr.BackColor =backColor;
                this.textBox5_ProfileSerie.Text = WizardInfo.ProfileSerie;
                this.textBox5_ProfileSerie.BackColor = backColor;

                // Sorts the codes in place, which gives the same order page two shows.
                WizardInfo.ProfileCodeDescr.Sort();
                this.listBox5_ProfileCode.Items.Clear();
                if (WizardInfo.ProfileCodeDescr.Count > 0)
                {
                    string sCode = "";
                    int iPos;
                    this.listBox5_ProfileCode.BeginUpdate();
                    foreach (string str in WizardInfo.ProfileCodeDescr)
                    {
                        // Each entry has the form 'code|descr' and only the code part is listed;
                        // for example 'ab12 |Frame' becomes 'AB12'. An entry without '|' is listed
                        // whole.
                        iPos = str.IndexOf('|');
                        if (iPos >= 0)
                        {
                            sCode = str.Substring (0 ,iPos).ToUpper().Trim();
                        }
                        else
                        {
                            sCode = str.ToUpper().Trim();
                        }
                        this.listBox5_ProfileCode.Items.Add(sCode);
                    }
                    this.listBox5_ProfileCode.EndUpdate();
                }
                this.listBox5_ProfileCode.BackColor = backColor;

                // TipoLav and CodeLav are null when no type or code was chosen, and the box is
                // then left blank.
                this.textBox5_LavCode.Text = (this.CodeLav != null) ? (this.CodeLav.Text) : ("");
                this.textBox5_LavCode.BackColor = backColor;
                this.textBox5_LavTipo.Text = (this.TipoLav != null) ? (this.TipoLav.Text) : ("");
                this.textBox5_LavTipo.BackColor = backColor;
                if (WizardInfo.MrxNeedQuote == 1)
                {
                    this.textBox5_LavRelAbs.Text = this.radioButton3_Relativa.Text;
                }
                else
                {
                    this.textBox5_LavRelAbs.Text = this.radioButton3_Assoluta.Text;
                }
                this.textBox5_LavRelAbs.BackColor = backColor;
                // The stored symmetry number maps to the caption of page three's matching radio
                // button: 0 S, 1 AA, 2 X, 3 V, 4 XV. Any other value leaves the box empty.
                switch (WizardInfo.MrxSymmetry)
                {
                    case 0:
                        this.textBox5_Symmetry.Text = this.radioButton3_S.Text;
                        break;
                    case 1:
                        this.textBox5_Symmetry.Text = this.radioButton3_AA.Text;
                        break;
                    case 2:
                        this.textBox5_Symmetry.Text = this.radioButton3_X.Text;
                        break;
                    case 3:
                        this.textBox5_Symmetry.Text = this.radioButton3_V.Text;
                        break;
                    case 4:
                        this.textBox5_Symmetry.Text = this.radioButton3_XV.Text;
                        break;
                    default:
                        this.textBox5_Symmetry.Text = "";
                        break;
                }
                this.textBox5_Symmetry.BackColor = backColor;


                Enable_Controls_wizardPage5();
            
                return;
            }
        }


        /// <summary>
        /// Leaving page three or page four by Next moves to the next position; SelectedPageChanging
        /// then decides whether page four repeats.
        /// </summary>
        private void wizardControl1_NextClick(object sender,
                                        WizardCommandButtonClickEventArgs e)
        {
            //imposta la pagina di operazioni successiva
            if ((e.Page == wizardPage3) || (e.Page == wizardPage4))
            {
                WizardSymmetryPage++;
            }
        }


        /// <summary>
        /// Leaving page four or page five by Prev moves back one position. When the counter reaches
        /// -1, page three is shown again.
        /// </summary>
        private void wizardControl1_PrevClick(object sender,
                                        WizardCommandButtonClickEventArgs e)
        {
            //imposta la pagina di operazioni precedente
            if ((e.Page == wizardPage4) || (e.Page == wizardPage5))
            {
                WizardSymmetryPage--;
            }
        }


        /// <summary>
        /// Saving is optional, and answering No still finishes the wizard. bFinish is set in both
        /// cases, so the closing question is skipped.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, 
                                        System.ComponentModel.CancelEventArgs e)
        {
            //scrive il file MRX
            string sMessage = string.Format ("Vuoi salvare il File [{0}] ?", WizardInfo.FileName + ".MRX");
            string sTitle = "Salva File";
            MessageBoxButtons buttons1 = MessageBoxButtons.YesNo ;
            DialogResult result1;
            result1 = MessageBox.Show (this, sMessage, sTitle, buttons1, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
            if (result1 == DialogResult.Yes)
            {
                WriteMRX();
            }

            bFinish = true;
        }


        private void wizardControl1_CancelClick(object sender, 
                                        System.ComponentModel.CancelEventArgs e)
        {
        
        }


        /// <summary>
        /// Loads the selected file into WizardInfo through one FileMRX edit session: open,
        /// machining info, profile records, then the per-symmetry operation rows, then close.
        /// Machine, ProfileSerie and FileName must be set first because they locate the file.
        /// </summary>
        private void ReadMRX()
        {
            FileMRX.MRX_Edit_Open(WizardInfo.Machine, WizardInfo.ProfileSerie, WizardInfo.FileName);
            StringBuilder fileDescr = new StringBuilder(256);
            // The description comes back in the StringBuilder. Quote mode, type, code and symmetry
            // are written straight into WizardInfo's fields through ref.
            FileMRX.MRX_Edit_GetMachiningInfo(fileDescr, ref WizardInfo.MrxNeedQuote, ref WizardInfo.MrxType, ref WizardInfo.MrxCode, 
                            ref WizardInfo.MrxSymmetry); 
            WizardInfo.FileDescr = fileDescr.ToString();

            StringBuilder m = new StringBuilder(256);
            StringBuilder c = new StringBuilder(256);
            StringBuilder d = new StringBuilder(256);
            WizardInfo.ProfileCodeDescr.Clear();
            // Profile records are read with First and then Next until the call stops returning 1.
            // Only records whose serie equals ProfileSerie exactly, including case, are kept, each
            // stored as 'code|descr'.
            int ret1 = FileMRX.MRX_Edit_GetProfileInfo_First(m, c, d);
            while (ret1 == 1)
            {
                if (WizardInfo.ProfileSerie.Equals (m.ToString()))
                {
                    WizardInfo.ProfileCodeDescr.Add(c.ToString() + "|" + d.ToString());
                }

                ret1 = FileMRX.MRX_Edit_GetProfileInfo_Next(m, c, d);
            }


            StringBuilder opName = new StringBuilder(256);
            StringBuilder opDescr = new StringBuilder(256);
            StringBuilder paramName = new StringBuilder(256);
            StringBuilder paramValue = new StringBuilder(256);
            int start = 0;

            // All slots are cleared before reading, so slots of inactive symmetry types end up
            // empty rather than keeping rows from the file read before.
            for (int i = 0; i < WizardInfo.SymmetryType.Count; i++)
            {
                WizardInfo.OpStart[i].Clear();
                WizardInfo.OpName[i].Clear();
                WizardInfo.OpDescr[i].Clear();
                WizardInfo.ParamName[i].Clear();
                WizardInfo.ParamValue[i].Clear();
            }

            // Computed after the machining info above has been loaded into WizardInfo.
            ArrayList wizardSymmetryTypeList = WizardInfo.GetSymmetryTypeList();

            int myindex;
            foreach (string str in WizardInfo.SymmetryType)
            {
                if (wizardSymmetryTypeList.Contains (str)) 
                {
                    // The slot used is the type's position in WizardInfo.SymmetryType, the list
                    // this loop walks.
                    myindex = WizardInfo.SymmetryType.IndexOf(str);
                    ret1 = FileMRX.MRX_Edit_GetSymmetryInfo_First(str, ref start, opName, opDescr, paramName, paramValue);
                    while (ret1 == 1)
                    {
                        // Each record becomes one row across the five parallel lists. A start
                        // value of 1 is stored as "1", marking the first row of an operation; any
                        // other value is stored as "0".
                        WizardInfo.OpStart [myindex].Add(start == 1 ? "1" : "0");
                        WizardInfo.OpName[myindex].Add (opName.ToString());
                        WizardInfo.OpDescr[myindex].Add(opDescr.ToString());
                        WizardInfo.ParamName[myindex].Add(paramName.ToString());
                        WizardInfo.ParamValue[myindex].Add(paramValue.ToString());

                        ret1 = FileMRX.MRX_Edit_GetSymmetryInfo_Next(ref start, opName, opDescr, paramName, paramValue);
                    }
                }
            }

            FileMRX.MRX_Edit_Close();
        }


        /// <summary>
        /// Rebuilds the file from WizardInfo. Any existing file is deleted first, then an edit
        /// session writes the machining info, the profile records and the operation rows of each
        /// active symmetry type. MRX_Edit_Write followed by MRX_Edit_Close finishes the session.
        /// </summary>
        private void WriteMRX()
        {
            StringBuilder sRootPath = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(sRootPath);

            string str = Path.Combine(sRootPath.ToString(), WizardInfo.Machine);
            str = Path.Combine(str, WizardInfo.ProfileSerie);
            str = Path.Combine(str, WizardInfo.FileName + ".MRX");
            // The old file is removed before MRX_Edit_Open, so the saved content comes only from
            // WizardInfo.
            if (File.Exists (str))
            {
                File.Delete (str);
            }

            
            FileMRX.MRX_Edit_Open(WizardInfo.Machine, WizardInfo.ProfileSerie, WizardInfo.FileName);

            FileMRX.MRX_Edit_SetMachiningInfo(WizardInfo.FileDescr, WizardInfo.MrxNeedQuote, WizardInfo.MrxType, WizardInfo.MrxCode, WizardInfo.MrxSymmetry);

            // Profile records go out as one First call, Next calls for the rest, and a closing
            // Last call. With no codes, none of the three calls is made.
            if (WizardInfo.ProfileCodeDescr.Count >0) 
            {
                bool bFirst = true;
                string sCode = "";
                string sDescr = "";
                int iPos;

                // Splits 'code|descr' at the first '|': the code is uppercased and trimmed, and
                // the description is trimmed. An entry without '|' gives an empty description.
                foreach (string str2 in WizardInfo.ProfileCodeDescr)
                {
                    iPos = str2.IndexOf('|');
                    if (iPos >= 0)
                    {
                        sCode = str2.Substring (0,iPos).ToUpper().Trim();
                        sDescr = str2.Substring (iPos + 1).Trim();
                    }
                    else
                    {
                        sCode = str2.ToUpper().Trim();
                        sDescr = "";
                    }

                    if (bFirst) 
                    {
                        bFirst = false;
                        FileMRX.MRX_Edit_SetProfileInfo_First(WizardInfo.ProfileSerie, sCode, sDescr);
                    }
                    else
                    {
                        FileMRX.MRX_Edit_SetProfileInfo_Next(WizardInfo.ProfileSerie, sCode, sDescr);
                    }
                }

                FileMRX.MRX_Edit_SetProfileInfo_Last();
            }

            int j;
            int start;

            // Only active symmetry types are written, and a slot with no rows produces no First,
            // Next or Last call.
            ArrayList wizardSymmetryTypeList = WizardInfo.GetSymmetryTypeList(); 
            foreach (string str3 in WizardInfo.SymmetryType) 
            {
                if (wizardSymmetryTypeList.Contains (str3))
                {
                    j = WizardInfo.SymmetryType.IndexOf(str3);
                    if (WizardInfo.OpStart[j].Count > 0) 
                    {
                        for (int i = 0; i < WizardInfo.OpStart[j].Count; i++)
                        {
                            // Row 0 opens the type's block through SetSymmetryInfo_First, which
                            // names the type. Later rows use Next and carry their own start flag.
                            start = ((string)WizardInfo.OpStart[j][i]).Equals ("1") ? 1 : 0;
                            if (i == 0) 
                            {
                                FileMRX.MRX_Edit_SetSymmetryInfo_First (str3, start, 
                                    (string)WizardInfo.OpName[j][i],
                                    (string)WizardInfo.OpDescr[j][i],
                                    (string)WizardInfo.ParamName[j][i],
                                    (string)WizardInfo.ParamValue[j][i]);
                            }
                            else 
                            {
                                FileMRX.MRX_Edit_SetSymmetryInfo_Next (start, 
                                    (string)WizardInfo.OpName[j][i],
                                    (string)WizardInfo.OpDescr[j][i],
                                    (string)WizardInfo.ParamName[j][i],
                                    (string)WizardInfo.ParamValue[j][i]);
                            }
                        }
                        FileMRX.MRX_Edit_SetSymmetryInfo_Last ();
                    }
                }
            }

            FileMRX.MRX_Edit_Write();

            FileMRX.MRX_Edit_Close();
        }

        /// <summary>
        /// Valid only after page four has stored a slot for the current position. Every page-four
        /// handler goes through this method to reach the operation lists.
        /// </summary>
        private int GetSymmetryIndex()
        {
            return WizardSymmetryIndex[WizardSymmetryPage];
        }

        #endregion

        #region Wizardpage1

        /// <summary>
        /// Abilita o disabilita i Controls di WizardPage1
        /// </summary>
        private void Enable_Controls_wizardPage1()
        {
            // Enables controls in a cascade. With no machine, everything below it is disabled;
            // with no serie, the file group is disabled; with no file, Edit, Delete and Next stay
            // off. The last three assignments run for every branch and override the Edit and
            // Delete settings made inside each branch.
            bool aBool = true;
            if (this.comboBox1_Machine.SelectedIndex < 0)
            {
                aBool = false;
                this.groupBox1_Serie.Enabled = aBool;
                this.comboBox1_Serie.Enabled = aBool;
                this.groupBox1_File.Enabled = aBool;
                this.listBox1_File.Enabled = aBool;
                this.button1_FileNew.Enabled = aBool;
                this.button1_FileEdit.Enabled = aBool;
                this.button1_FileDel.Enabled = aBool;
                this.label1_FileDescr.Enabled = aBool;
                this.textBox1_FileDescr.Enabled = aBool;
            }
            else
            {
                aBool = true;
                this.groupBox1_Serie.Enabled = aBool;
                this.comboBox1_Serie.Enabled = aBool;
                if (this.comboBox1_Serie.SelectedIndex < 0)
                {
                    aBool = false;
                    this.groupBox1_File.Enabled = aBool;
                    this.listBox1_File.Enabled = aBool;
                    this.button1_FileNew.Enabled = aBool;
                    this.button1_FileEdit.Enabled = aBool;
                    this.button1_FileDel.Enabled = aBool;
                    this.label1_FileDescr.Enabled = aBool;
                    this.textBox1_FileDescr.Enabled = aBool;
                }
                else
                {
                    aBool = true;
                    this.groupBox1_File.Enabled = aBool;
                    this.listBox1_File.Enabled = aBool;
                    this.button1_FileNew.Enabled = aBool;
                    this.button1_FileEdit.Enabled = aBool;
                    this.button1_FileDel.Enabled = aBool;
                    this.label1_FileDescr.Enabled = aBool;
                    this.textBox1_FileDescr.Enabled = aBool;

                    if (this.listBox1_File.SelectedIndex < 0)
                    {
                        aBool = false;
                    }
                    else
                    {
                        aBool = true;
                    }
                }
            }

            this.button1_FileEdit.Enabled = aBool;
            this.button1_FileDel.Enabled = aBool;
            wizardPage1.AllowNext = aBool;
        }


        #region Codice relativo ai controlli di Machine

        /// <summary>
        /// Elenco mnemonici delle macchine disponibili
        /// </summary>
        private void Update_comboBox1_Machine()
        {
            // Machine names come from two FileMRX lists, each '|' separated; the 2048-character
            // buffers bound their total length.
            StringBuilder m = new StringBuilder(2048);
            FileMRX.Conf_GetMachinesList(m);
            this.MachinesConf = m.ToString().ToUpper().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries); 

            m = new StringBuilder(2048);
            FileMRX.PVC_GetMachinesList(m);
            this.MachinesPVC = m.ToString().ToUpper().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            ArrayList myList = new ArrayList();
            // Merges the two lists without duplicates and sorts the result; for example,
            // configured 'M1|M2' and PVC 'm2|M3' give M1, M2, M3.
            for (int i = 0; i < this.MachinesConf.Length; i++)
            {
                if (myList.IndexOf( this.MachinesConf[i]) < 0)
                {
                    myList.Add( this.MachinesConf[i]);
                }
            }
            for (int i = 0; i < this.MachinesPVC.Length; i++)
            {
                if (myList.IndexOf( this.MachinesPVC[i]) < 0)
                {
                    myList.Add( this.MachinesPVC[i]);
                }
            }
            myList.Sort();

            // Clearing the items drops the selection; the selection handler ignores the resulting
            // -1.
            this.comboBox1_Machine.Items.Clear();
            this.comboBox1_Machine.BeginUpdate();
            foreach (string str in myList)
            {
                this.comboBox1_Machine.Items.Add(str);
            }
            this.comboBox1_Machine.EndUpdate();
        }


        /// <summary>
        /// Gestisce l'evento SelectedIndexChanged del controllo ComboBox comboBox1_Machine
        /// </summary>
        private void comboBox1_Machine_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBox1_Machine.SelectedIndex < 0)
            {
                return;
            }

            // Creates the machine folder under the machines root when it is missing, and derives
            // the Operations.txt and Parameters.txt paths from it.
            WizardInfo.Machine = this.comboBox1_Machine.SelectedItem.ToString();
            StringBuilder rootpath = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(rootpath);
            OperationsFile = Path.Combine(rootpath.ToString(), WizardInfo.Machine);
            if (!Directory.Exists(OperationsFile))
            {
                Directory.CreateDirectory(OperationsFile);
            }
            ParametersFile = OperationsFile;
            OperationsFile = Path.Combine(OperationsFile, "Operations.txt");
            ParametersFile = Path.Combine(ParametersFile, "Parameters.txt");

            // Serie and file state is cleared because it belonged to the previous machine. The -1
            // index raises comboBox1_Serie_SelectedIndexChanged, which returns at once.
            // WizardInfo.FileName is kept, so a later serie choice can reselect a file of the same
            // name.
            this.comboBox1_Serie.SelectedIndex = -1;
            WizardInfo.ProfileSerie = "";
            WizardInfo.ProfileCodeDescr.Clear();
            this.listBox1_File.Items.Clear();
            this.textBox1_FileDescr.Text = "";

            Enable_Controls_wizardPage1();
        }

        #endregion

        #region Codice relativo ai controlli di Serie

        /// <summary>
        /// Elenco delle serie di profili disponibili
        /// </summary>
        private void Update_comboBox1_Serie()
        {
            StringBuilder m = new StringBuilder(256);
            this.SerieList.Clear();
            // Reads serie names with First and then Next, using a 256-character buffer, until the
            // call returns 0 or less.
            int ret = Database.dalGet_serie_prof_first(m, 256);
            while (ret > 0)
            {
                this.SerieList.Add(m.ToString());

                ret = Database.dalGet_serie_prof_next(m, 256, 0);
            }
            // SerieList is sorted before the combo is filled, and the combo receives the items in
            // that same order, so a combo index is also a SerieList index. The combo shows
            // uppercase text while SerieList keeps the database spelling.
            this.SerieList.Sort();

            this.comboBox1_Serie.Items.Clear();
            this.comboBox1_Serie.BeginUpdate();
            foreach (string str in this.SerieList)
            {
                this.comboBox1_Serie.Items.Add(str.ToUpper());
            }
            this.comboBox1_Serie.EndUpdate();
        }


        /// <summary>
        /// Gestisce l'evento SelectedIndexChanged del controllo ComboBox comboBox1_Serie
        /// </summary>
        private void comboBox1_Serie_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBox1_Serie.SelectedIndex < 0)
            {
                return;
            }

            // ProfileSerie takes the database spelling from SerieList, not the uppercase combo
            // text.
            WizardInfo.ProfileSerie = this.SerieList[this.comboBox1_Serie.SelectedIndex].ToString();
            StringBuilder rootpath = new StringBuilder(256);
            FileMRX.PVC_GetMachinesRootPath(rootpath);
            string sMyPath = Path.Combine(rootpath.ToString(), WizardInfo.Machine);
            sMyPath = Path.Combine(sMyPath, WizardInfo.ProfileSerie);
            // The folder is created before Update_listBox1_File runs, since Directory.GetFiles
            // throws DirectoryNotFoundException for a missing folder.
            if (!Directory.Exists(sMyPath))
            {
                Directory.CreateDirectory(sMyPath);
            }

            Update_listBox1_File();
            // A remembered file name is reselected, which raises
            // listBox1_File_SelectedIndexChanged and reads that file. FindStringExact returns -1
            // when this serie has no such file, and nothing is then selected.
            if (WizardInfo.FileName.Length > 0)
            {
                this.listBox1_File.SelectedIndex = this.listBox1_File.FindStringExact(WizardInfo.FileName);
            }

            Enable_Controls_wizardPage1();
        }

        #endregion

        #region Codice relativo ai controlli di File

        /// <summary>
        /// Lists the *.MRX files of the current machine and serie folder, sorted by full path and
        /// shown as uppercase names without extension. Clearing the items drops the selection, so
        /// the description box is emptied to match.
        /// </summary>
        private void Update_listBox1_File()
        {
            this.listBox1_File.Items.Clear();

            string sMyPath = Path.Combine(MachinesRootPath.ToString(), WizardInfo.Machine);
            sMyPath = Path.Combine(sMyPath, WizardInfo.ProfileSerie);

            this.FilesList.Clear();
            this.FilesList.AddRange(Directory.GetFiles(sMyPath, "*.MRX"));
            this.FilesList.Sort();
            this.listBox1_File.BeginUpdate();
            foreach (string str in this.FilesList)
            {
                this.listBox1_File.Items.Add(Path.GetFileNameWithoutExtension(str).ToUpper());
            }
            this.listBox1_File.EndUpdate();

            this.textBox1_FileDescr.Text = "";
        }


        /// <summary>
        /// Gestisce l'evento SelectedIndexChanged del controllo ListBox listBox1_File
        /// </summary>
        private void listBox1_File_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listBox1_File.SelectedIndex < 0)
            {
                return;
            }

            // The file name is the uppercase list text. ReadMRX then replaces WizardInfo's
            // description, machining settings, profile codes and operation rows with the content
            // of that file.
            WizardInfo.FileName = this.listBox1_File.SelectedItem.ToString();
            ReadMRX();
            this.textBox1_FileDescr.Text = WizardInfo.FileDescr;

            Enable_Controls_wizardPage1();
        }


        private void button1_FileNew_Click(object sender, System.EventArgs e)
        {
            Input_Form input_Form = new Input_Form();

            input_Form.Text = "Nuovo File";//Nome file
            input_Form.StartPosition = FormStartPosition.CenterParent;
			input_Form.ShowDialog(this);

            if (input_Form.DialogResult == DialogResult.OK)
            {
                // Name cleanup: the text is uppercased and trimmed, dots and commas become
                // underscores, and '.MRX' is appended. For example ' pro.1,a ' becomes
                // 'PRO_1_A.MRX'. Path.GetFileNameWithoutExtension also drops any folder part typed
                // in.
                string sFile = input_Form.Input_String.ToUpper().Trim();

                sFile = sFile.Replace('.', '_');
                sFile = sFile.Replace(',', '_');
                sFile = Path.GetFileNameWithoutExtension(sFile) + ".MRX";

                StringBuilder m = new StringBuilder(256);
                FileMRX.PVC_GetMachinesRootPath(m);
                string str = Path.Combine(m.ToString(), WizardInfo.Machine);
                str = Path.Combine(str, WizardInfo.ProfileSerie);
                str = Path.Combine(str, sFile);

                // An empty file is created only when none exists. In both cases the file is then
                // selected, which reads it through ReadMRX.
                if (File.Exists(str) == false)
                {
                    StreamWriter aStreamWriter = new StreamWriter(str, true);
                    aStreamWriter.Close();

                    this.Update_listBox1_File();
                }

                this.listBox1_File.SelectedIndex = this.listBox1_File.FindStringExact(Path.GetFileNameWithoutExtension(str).ToUpper());
            }
        }


        /// <summary>
        /// Renames the selected file, using the same name cleanup as button1_FileNew. The move
        /// happens only when no file has the new name, so typing the current name changes nothing.
        /// </summary>
        private void button1_FileEdit_Click(object sender, System.EventArgs e)
        {
            if (this.listBox1_File.SelectedIndex < 0)
            {
                return;
            }

            Input_Form input_Form = new Input_Form();

            input_Form.Text = "Modifica File";
            input_Form.StartPosition = FormStartPosition.CenterParent;
            input_Form.Input_String = this.listBox1_File.SelectedItem.ToString();
			input_Form.ShowDialog(this);

            if (input_Form.DialogResult == DialogResult.OK)
            {
                string sFile = input_Form.Input_String.ToUpper().Trim();

                sFile = sFile.Replace('.', '_');
                sFile = sFile.Replace(',', '_');
                sFile = Path.GetFileNameWithoutExtension(sFile) + ".MRX";

                StringBuilder m = new StringBuilder (256);
                FileMRX.PVC_GetMachinesRootPath(m);
                string str = Path.Combine(m.ToString(), WizardInfo.Machine);
                str = Path.Combine(str, WizardInfo.ProfileSerie);
                str = Path.Combine(str, this.listBox1_File.SelectedItem.ToString() + ".MRX");

                string str2 = Path.Combine(m.ToString(), WizardInfo.Machine);
                str2 = Path.Combine(str2, WizardInfo.ProfileSerie);
                str2 = Path.Combine(str2, sFile);

                if (File.Exists(str2) == false)
                {
                    File.Move(str, str2);

                    this.Update_listBox1_File();
                    // Reselecting the renamed file reads it again and updates FileName to the new
                    // name.
                    this.listBox1_File.SelectedIndex = this.listBox1_File.FindStringExact(Path.GetFileNameWithoutExtension(str2).ToUpper());
                }
            }
        }


        /// <summary>
        /// Deletes the selected file after confirmation. The first remaining file is then selected
        /// and read; when none is left, only the enable state is refreshed.
        /// </summary>
        private void button1_FileDel_Click(object sender, System.EventArgs e)
        {
            if (this.listBox1_File.SelectedIndex < 0)
            {
                return;
            }

            string sMessage = string.Format ("Vuoi cancellare il File [{0}] ?", this.listBox1_File.SelectedItem.ToString() + ".MRX");
			string sTitle = "Cancella File";
			MessageBoxButtons buttons1 = MessageBoxButtons.YesNo ;
			DialogResult result1;
			result1 = MessageBox.Show (this, sMessage, sTitle, buttons1, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
			if (result1 == DialogResult.Yes) 
			{
				StringBuilder m = new StringBuilder(256);
                FileMRX.PVC_GetMachinesRootPath(m);
                string str = Path.Combine(m.ToString(), WizardInfo.Machine);
                str = Path.Combine(str, WizardInfo.ProfileSerie);
                str = Path.Combine(str, this.listBox1_File.SelectedItem.ToString() + ".MRX");

                if (File.Exists(str) == true)
                {
                    File.Delete(str);

                    this.Update_listBox1_File();
                    if (this.listBox1_File.Items.Count > 0)
                    {
                        this.listBox1_File.SelectedIndex = 0;
                    }
                    else 
                    {
                        Enable_Controls_wizardPage1();
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Gestisce l'evento PageCommit della wizardpage1
        /// </summary>
        private void wizardPage1_PageCommit(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Gestisce l'evento PageRollback della wizardpage1
        /// </summary>
        private void wizardPage1_PageRollback(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Gestisce l'evento PageValidating della wizardpage1
        /// </summary>
        private void wizardPage1_PageValidating(object sender, 
                                    DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            // Commits the description typed on page one; WriteMRX later saves it through
            // MRX_Edit_SetMachiningInfo.
            WizardInfo.FileDescr = this.textBox1_FileDescr.Text;
        }
		
		#endregion

        #region Wizardpage2

        /// <summary>
        /// Abilita o disabilita il pulsante Next di WizardPage2 e
        /// impostale proprietà dei controlli sul WizardPage2
        /// </summary>
		private void Enable_Controls_wizardPage2()
		{
			// Profile controls follow page one's serie combo. Delete and the DXF preview need a
			// selected row, and the preview image is dropped whenever the preview is disabled.
			// Next needs at least one profile code.
			bool aBool = true;
            if (this.comboBox1_Serie.SelectedIndex < 0)
            {
                //serie non selezionata
                aBool = false;
                this.groupBox2_ProfileCode.Enabled = aBool;
                this.listView2_ProfileCodeDescr.Enabled = aBool;
                this.button2_ProfileCodeAdd.Enabled = aBool;
            }
            else
            {
                //serie selezionata
                aBool = true;
                this.groupBox2_ProfileCode.Enabled = aBool;
                this.listView2_ProfileCodeDescr.Enabled = aBool;
                this.button2_ProfileCodeAdd.Enabled = aBool;

                aBool = false;
                for (int i = 0; i < this.listView2_ProfileCodeDescr.Items.Count; i++)
                {
                    if (this.listView2_ProfileCodeDescr.Items[i].Selected)
                    {
                        aBool = true;
                        break;
                    }
                }
            }

            this.button2_ProfileCodeDel.Enabled = aBool;
            this.pictureBox2_ProfileDXF.Enabled = aBool;
            if (this.pictureBox2_ProfileDXF.Enabled == false)
            {
                this.pictureBox2_ProfileDXF.Image = null;
            }
	
            if (this.listView2_ProfileCodeDescr.Items.Count > 0)
            {
                wizardPage2.AllowNext = true;
            }
            else
            {
                wizardPage2.AllowNext = false;
            }
		}


        #region Codice relativo ai controlli di wizardpage2

        /// <summary>
        /// Rebuilds the list from WizardInfo.ProfileCodeDescr after sorting it in place, so row i
        /// always shows entry i; the add and delete handlers rely on this to index the list by row.
        /// The code goes into Tag for the DXF lookup, and trailing spaces widen the columns when
        /// they are sized to their content.
        /// </summary>
        private void Update_listView2_ProfileCodeDescr()
        {
            this.listView2_ProfileCodeDescr.Items.Clear();
            if (WizardInfo.ProfileCodeDescr.Count > 0)
            {
                WizardInfo.ProfileCodeDescr.Sort();

                this.listView2_ProfileCodeDescr.BeginUpdate();
                ListViewItem listView2_ProfileCodeDescrItem;
                ListViewItem.ListViewSubItem Descr;

                string sCode = "";
                string sDescr = "";
                int iPos;
                foreach (string str in WizardInfo.ProfileCodeDescr)
                {
                    iPos = str.IndexOf('|');
                    if (iPos >= 0)
                    {
                        sCode = str.Substring (0 ,iPos).ToUpper().Trim();
                        sDescr = str.Substring (iPos + 1).Trim();
                    }
                    else
                    {
                        sCode = str.ToUpper().Trim();
                        sDescr = "";
                    }

                    listView2_ProfileCodeDescrItem = new ListViewItem();
                    listView2_ProfileCodeDescrItem.Text = sCode + "   ";
                    listView2_ProfileCodeDescrItem.Tag = sCode;

                    Descr = new ListViewItem.ListViewSubItem();
                    Descr.Text = sDescr + "                ";
                    listView2_ProfileCodeDescrItem.SubItems.Add(Descr);

                    this.listView2_ProfileCodeDescr.Items.Add(listView2_ProfileCodeDescrItem);
                }       
                this.listView2_ProfileCodeDescr.EndUpdate();
            }

            if (this.listView2_ProfileCodeDescr.Items.Count > 0)
            {
                this.listView2_ProfileCodeDescr.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            else
            {
                // With no rows, the columns are sized to their headers instead.
                this.listView2_ProfileCodeDescr.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }


        /// <summary>
        /// Shows the drawing of the selected code: DXFRootPath\serie\CODE.DXF, rendered at the
        /// picture box's size. With no selection the method returns without touching the image.
        /// </summary>
        private void listView2_ProfileCodeDescr_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string sMyProfileCode = "";
            for (int i = 0; i < this.listView2_ProfileCodeDescr.Items.Count; i++)
            {
                if (this.listView2_ProfileCodeDescr.Items[i].Selected)
                {
                    sMyProfileCode = this.listView2_ProfileCodeDescr.Items[i].Tag.ToString();
                    break;
                }
            }
            if (sMyProfileCode.Length == 0)
            {
                return;
            }


            string sDXFFile = Path.Combine (DXFRootPath.ToString(), WizardInfo.ProfileSerie);
            sDXFFile = Path.Combine (sDXFFile, sMyProfileCode + ".DXF");

            pictureBox2_ProfileDXF.Image = FPProDXFFile.CreateImageFromFile (sDXFFile, 
                                                pictureBox2_ProfileDXF.Width, pictureBox2_ProfileDXF.Height, 
                                                true, false, false, 0.0);


            Enable_Controls_wizardPage2();
        }


        /// <summary>
        /// Opens the code picker, preset to the selected code. The returned code is added as
        /// 'code|descr' only when that exact pair is not already present. Either way its row is
        /// then selected, which shows its drawing.
        /// </summary>
        private void button2_ProfileCodeAdd_Click(object sender, System.EventArgs e)
        {

            string sMyProfileCode = "";
            for (int i = 0; i < this.listView2_ProfileCodeDescr.Items.Count; i++)
            {
                if (this.listView2_ProfileCodeDescr.Items[i].Selected)
                {
                    sMyProfileCode = this.listView2_ProfileCodeDescr.Items[i].Tag.ToString();
                    break;
                }
            }

            SelectProfileCode_Form selectProfileCode_Form = new SelectProfileCode_Form();

            selectProfileCode_Form.Text = "Aggiungi Codice Profilo";
            selectProfileCode_Form.StartPosition = FormStartPosition.CenterParent;
            selectProfileCode_Form.SelectedProfileSerie = WizardInfo.ProfileSerie;
            selectProfileCode_Form.SelectedProfileCode = sMyProfileCode;
            selectProfileCode_Form.SelectedProfileDescr = "";
			selectProfileCode_Form.ShowDialog(this);

            if (selectProfileCode_Form.DialogResult == DialogResult.OK)
            {
                // A blank code or a cancelled dialog adds nothing.
                if ((selectProfileCode_Form.SelectedProfileCode.Length > 0) &&
                     !WizardInfo.ProfileCodeDescr.Contains (selectProfileCode_Form.SelectedProfileCode))
                {
                    
                    string sCodeDescr = selectProfileCode_Form.SelectedProfileCode + "|" +
                                        selectProfileCode_Form.SelectedProfileDescr;

                    if (WizardInfo.ProfileCodeDescr.IndexOf (sCodeDescr) < 0)
                    {
                        WizardInfo.ProfileCodeDescr.Add(sCodeDescr);
                        Update_listView2_ProfileCodeDescr();
                    }

                    // After Update_listView2_ProfileCodeDescr has re-sorted the list, the entry's
                    // index is also its row; for example, adding 'B|x' to ['A|y','C|z'] gives
                    // index 1.
                    int i = WizardInfo.ProfileCodeDescr.IndexOf(sCodeDescr);
                    this.listView2_ProfileCodeDescr.Items[i].Selected = true;
                    this.listView2_ProfileCodeDescr.Items[i].EnsureVisible();
                }
            }
        }


        /// <summary>
        /// Reads the entry at the selected row's index directly, which relies on the list and the
        /// view sharing one order. After removal the first row is selected, refreshing the preview
        /// and buttons; an empty list only refreshes the buttons, leaving Next disabled.
        /// </summary>
        private void button2_ProfileCodeDel_Click(object sender, System.EventArgs e)
        {
            string sMyProfileCode = "";
            string sMyProfileCodeDescr = "";
            for (int i = 0; i < this.listView2_ProfileCodeDescr.Items.Count; i++)
            {
                if (this.listView2_ProfileCodeDescr.Items[i].Selected)
                {
                    sMyProfileCode = this.listView2_ProfileCodeDescr.Items[i].Tag.ToString();
                    sMyProfileCodeDescr = (string)WizardInfo.ProfileCodeDescr[i];
                    break;
                }
            }
            if (sMyProfileCode.Length == 0)
            {
                return;
            }

            string sMessage = string.Format ("Vuoi cancellare il Codice Profilo [{0}] ?", sMyProfileCode);
			string sTitle = "Cancella Codice Profilo";
			MessageBoxButtons buttons1 = MessageBoxButtons.YesNo ;
			DialogResult result1;
			result1 = MessageBox.Show (this, sMessage, sTitle, buttons1, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
			if (result1 == DialogResult.Yes)
            {
                // The entry is found again by value before removal; IndexOf returns the first
                // equal entry.
                int ind = WizardInfo.ProfileCodeDescr.IndexOf(sMyProfileCodeDescr);
                if (ind >= 0)
                {
                    WizardInfo.ProfileCodeDescr.RemoveAt(ind);
                    this.Update_listView2_ProfileCodeDescr();
                    if (this.listView2_ProfileCodeDescr.Items.Count > 0)
                    {
                        this.listView2_ProfileCodeDescr.Items[0].Selected = true;
                        this.listView2_ProfileCodeDescr.Items[0].EnsureVisible();
                    }
                    else
                    {
                        Enable_Controls_wizardPage2();
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Gestisce l'evento PageValidating della wizardpage2
        /// </summary>
        private void wizardPage2_PageValidating(object sender, 
                                    DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
        }
        #endregion

        #region Wizardpage3

        /// <summary>
        /// Abilita o disabilita il pulsante Next di WizardPage3
        /// </summary>
        private void Enable_Controls_wizardPage3()
        {
            // Next needs a type. A type with an ID above 0 also needs a code, while type 0, the
            // first combo entry, passes without one.
            bool aBool = true;
            if ((this.TipoLav == null) || 
                ((this.TipoLav != null) && (this.TipoLav.ID > 0) && (this.CodeLav == null)))
            {
                aBool = false;
            }

            wizardPage3.AllowNext = aBool;
        }


        #region Codice relativo ai controlli di wizardpage3

        /// <summary>
        /// Tipi di lavorazione disponibili
        /// </summary>
        private void Update_comboBox3_TipiLav()
        {
            // The first entry has ID 0 and a text taken from the message table. Database types
            // follow, and only types with a code below 100 are listed.
            this.comboBox3_TipiLav.Items.Add(new ItemData(0, MyLanguage.Message("1671 Indefinita")));

            int iCode = 0;
            StringBuilder m = new StringBuilder(256);
            int ret = Database.dalGetMachTypeAll_first(ref iCode, m);
            while (ret > 0)
            {
                if (iCode < 100) 
                { 
                    this.comboBox3_TipiLav.Items.Add(new ItemData(iCode, m.ToString()));
                }

                ret = Database.dalGetMachTypeAll_next(ref iCode, m);
            }
        }


        /// <summary>
        /// Stores a copy of the chosen type and drops any code. It then refreshes the symmetry
        /// choices, where only S stays enabled because no code is set, and loads the codes of this
        /// type.
        /// </summary>
        private void comboBox3_TipiLav_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBox3_TipiLav.SelectedIndex < 0)
            {
                return;
            }
           
            this.TipoLav = new ItemData((ItemData)this.comboBox3_TipiLav.SelectedItem);
            this.CodeLav = null;
            this.Update_radioButton3_Symmetry();
            this.Update_listBox3_CodeLav();

            Enable_Controls_wizardPage3();
        }


        /// <summary>
        /// Enables S always, and the other buttons only for relative quotes with both a type and a
        /// code chosen, according to the code's mano. A mano of 1 or 2 enables X; 3 or 4 enables V;
        /// 5 or 6 enables X, V and XV; 0 or less enables AA; other values enable nothing more.
        /// </summary>
        private void Update_radioButton3_Symmetry()
        {
            this.radioButton3_S.Enabled = true;
            this.radioButton3_AA.Enabled = false;
            this.radioButton3_X.Enabled = false;
            this.radioButton3_V.Enabled = false;
            this.radioButton3_XV.Enabled = false;

            Database.TIPOLAV lavinfo;
            if (this.radioButton3_Relativa.Checked && TipoLav != null && CodeLav != null)
            {
                lavinfo = this.CodeLav.Info;
                if (lavinfo.mano > 0) 
                {
                    if (lavinfo.mano == 1 || lavinfo.mano == 2)
                    {
                        this.radioButton3_X.Enabled = true;
                    }
                    else if (lavinfo.mano == 3 || lavinfo.mano == 4) 
                    {
                        this.radioButton3_V.Enabled = true;
                    }
                    else if (lavinfo.mano == 5 || lavinfo.mano == 6) 
                    {
                        this.radioButton3_X.Enabled = true;
                        this.radioButton3_V.Enabled = true;
                        this.radioButton3_XV.Enabled = true;
                    }
                }
                else
                {
                    this.radioButton3_AA.Enabled = true;
                }   
            }

            // Restores the saved MrxSymmetry when its button is enabled and otherwise falls back
            // to S. For example, mano 3 with a saved value of 2 (X) ends on S, because X stays
            // disabled.
            bool allConditionsFalse = true;
            switch (WizardInfo.MrxSymmetry)
            {
                case 0://GENERAL
                    if (this.radioButton3_S.Enabled == true)
                    {
                        this.radioButton3_S.Checked = true;
                        allConditionsFalse = false;
                    }
                    break;
                case 1://AA
                    if (this.radioButton3_AA.Enabled == true)
                    {
                        this.radioButton3_AA.Checked = true;
                        allConditionsFalse = false;
                    }
                    break;
                case 2://X
                    if (this.radioButton3_X.Enabled == true)
                    {
                        this.radioButton3_X.Checked = true;
                        allConditionsFalse = false;
                    }
                    break;
                case 3://V
                     if (this.radioButton3_V.Enabled == true)
                    {
                        this.radioButton3_V.Checked = true;
                        allConditionsFalse = false;
                    }
                    break;
                case 4://XV
                     if (this.radioButton3_XV.Enabled == true)
                    {
                        this.radioButton3_XV.Checked = true;
                        allConditionsFalse = false;
                    }
                    break;
            }
            if (allConditionsFalse)
            {
                this.radioButton3_S.Checked = true; //SINGLE
            }
        }


        /// <summary>
        /// Lists the codes of the current type, each labelled with the code padded to four digits;
        /// for example, code 12 with text 'Foro' shows '0012 : Foro'. Type 0 leaves the list empty.
        /// TipoLav must be set first, since its ID is read here.
        /// </summary>
        private void Update_listBox3_CodeLav()
        {
            this.listBox3_CodeLav.Items.Clear();

            int iCode = this.TipoLav.ID;
            if (iCode > 0) 
            {
                Database.TIPOLAV tLav;
                tLav = new Database.TIPOLAV();
                int ret = Database.dalGetMachInfoByType_first ( iCode, ref tLav);
                while (ret > 0)
                {
                    string sDescr = string.Format ("{0:D4} : {1}",  tLav.codLav, tLav.descr);
                    this.listBox3_CodeLav.Items.Add( new ItemDataLav (tLav, sDescr));

                    ret = Database.dalGetMachInfoByType_next ( ref tLav);
                }
            }
            
        }


        private void listBox3_CodeLav_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listBox3_CodeLav.SelectedIndex < 0)
            {
                return;
            }

            // Stores a copy of the selected code, then refreshes the symmetry buttons, which
            // depend on its mano.
            this.CodeLav = new ItemDataLav((ItemDataLav)this.listBox3_CodeLav.SelectedItem);
            this.Update_radioButton3_Symmetry();

            Enable_Controls_wizardPage3();
        }


        /// <summary>
        /// Only the button that becomes checked acts. The symmetry refresh reads
        /// radioButton3_Relativa.Checked directly, so running it before MrxNeedQuote is set does
        /// not change its result.
        /// </summary>
        private void radioButton3_Relativa_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton r = (RadioButton)sender;
            if (r.Checked)
            {
                this.Update_radioButton3_Symmetry();
                WizardInfo.MrxNeedQuote = 1;
            }
        }

        private void radioButton3_Assoluta_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton r = (RadioButton)sender;
            if (r.Checked)
            {
                this.Update_radioButton3_Symmetry();
                WizardInfo.MrxNeedQuote = 0;
            }
        }

        #endregion


        /// <summary>
        /// Gestisce l'evento PageValidating della wizardpage3
        /// </summary>
        private void wizardPage3_PageValidating(object sender, 
                                    DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
            // Stores -1 for a type or code that was not chosen.
            WizardInfo.MrxType = (this.TipoLav == null) ? (-1) : (this.TipoLav.ID);

            WizardInfo.MrxCode = (this.CodeLav == null) ? (-1) : (this.CodeLav.Info.codLav);

            // Converts the checked button into the stored number: AA 1, X 2, V 3, XV 4, anything
            // else 0.
            if (this.radioButton3_AA.Checked)
            {
                WizardInfo.MrxSymmetry = 1;//AA 
            }
            else if (this.radioButton3_X.Checked)
            {
                WizardInfo.MrxSymmetry = 2;//X
            }
            else if (this.radioButton3_V.Checked)
            {
                WizardInfo.MrxSymmetry = 3;//V
            }
            else if (this.radioButton3_XV.Checked)
            {
                WizardInfo.MrxSymmetry = 4;//XV
            }
            else
            {
                WizardInfo.MrxSymmetry = 0;//SINGLE
            }


            // Once MrxSymmetry is stored, the slots of symmetry types outside the active list are
            // emptied, so rows of a type turned off here are not kept.
            ArrayList wizardSymmetryTypeList = WizardInfo.GetSymmetryTypeList();
            int myindex;
            foreach (string str in WizardInfo.SymmetryType) 
            {
                if (!wizardSymmetryTypeList.Contains (str)) 
                {
                    myindex = WizardInfo.SymmetryType.IndexOf(str);

                    WizardInfo.OpStart[myindex].Clear();
                    WizardInfo.OpName[myindex].Clear();
                    WizardInfo.OpDescr[myindex].Clear();
                    WizardInfo.ParamName[myindex].Clear();
                    WizardInfo.ParamValue[myindex].Clear();
                }
            }
        }
        #endregion

        #region Wizardpage4

        /// <summary>
        /// Abilita o disabilita il pulsante Next di WizardPage4 e
        /// impostale proprietà dei controlli sul WizardPage4
        /// </summary>
        private void Enable_Controls_wizardPage4()
        {
            // Next needs at least one operation. Deleting an operation or adding a parameter needs
            // a selected operation. Editing or deleting a parameter also needs a selected
            // parameter, which is looked for only under a selected operation.
            bool aBool = true;
            if (this.listView4_Operation.Items.Count == 0)
            {
                aBool = false;

                this.button4_OperationDel.Enabled = aBool;
                this.button4_ParameterAdd.Enabled = aBool;
                this.button4_ParameterEdit.Enabled = aBool;
                this.button4_ParameterDel.Enabled = aBool;
            }
            else
            {
                bool operationSelected = false;
                bool parameterSelected = false;
                for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
                {
                    if (this.listView4_Operation.Items[i].Selected)
                    {
                        operationSelected = true;
                        for (int j = 0; j < this.listView4_Parameter.Items.Count; j++)
                        {
                            if (this.listView4_Parameter.Items[j].Selected)
                            {
                                parameterSelected = true;
                                break;
                            }
                        }
                        
                        break;
                    }
                }

                this.button4_OperationDel.Enabled = operationSelected;
                this.button4_ParameterAdd.Enabled = operationSelected;
                this.button4_ParameterEdit.Enabled = parameterSelected;
                this.button4_ParameterDel.Enabled = parameterSelected;
            }

            wizardPage4.AllowNext = aBool;
        }


        #region Codice relativo ai controlli di wizardpage4

        /// <summary>
        /// Shows one item per operation of the current slot. The five lists hold one row per
        /// parameter: a row whose OpStart is "1" opens an operation, and the following "0" rows
        /// repeat its name. Each item's Tag is the index of its opening row; for example, OpStart
        /// ["1","0","1"] gives two items tagged "0" and "2".
        /// </summary>
        private void Update_listView4_Operation()
        {
            this.listView4_Operation.Items.Clear();
            this.OperationsNameList.Clear();
            this.OperationsDescrList.Clear();

            this.listView4_Operation.BeginUpdate();
            {
                string sClass;
                string sDescr;
                ListViewItem listView4_OperationItem;
                ListViewItem.ListViewSubItem Descr;

                for (int i = 0;  i < WizardInfo.OpStart [this.GetSymmetryIndex()].Count; i++)
                {
                    // Only opening rows become items; continuation rows are reached through the
                    // parameter list.
                    if (((string)WizardInfo.OpStart [this.GetSymmetryIndex()][i]).Equals("1")) //nuova operazione
                    {
                        sClass = ((string)WizardInfo.OpName [this.GetSymmetryIndex()][i]).ToUpper().Trim();
                        sDescr = ((string)WizardInfo.OpDescr [this.GetSymmetryIndex()][i]).Trim();

                        this.OperationsNameList.Add(sClass);
                        this.OperationsDescrList.Add(sDescr);

                        listView4_OperationItem = new ListViewItem();
                        listView4_OperationItem.Text = sClass + "   ";
                        listView4_OperationItem.Tag = string.Format ("{0:D}" ,i);

                        Descr = new ListViewItem.ListViewSubItem();
                        Descr.Text = sDescr + "   ";
                        listView4_OperationItem.SubItems.Add(Descr);

                        this.listView4_Operation.Items.Add(listView4_OperationItem);
                    }
                }
            }
            this.listView4_Operation.EndUpdate();

            if (this.listView4_Operation.Items.Count > 0)
            {
                this.listView4_Operation.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            else
            {
                this.listView4_Operation.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }


        /// <summary>
        /// The selected operation only presets the dialog. A non-empty result is appended as a new
        /// opening row with an empty parameter name and value, a placeholder that the parameter
        /// list hides. Selecting the last item afterwards picks the new operation, since items
        /// follow row order.
        /// </summary>
        private void button4_OperationAdd_Click(object sender, System.EventArgs e)
        {
            string sMySelectedOperationName;
            string sMySelectedOperationDescr;

            int iMyIndex = -1; 
            sMySelectedOperationName = "";
            sMySelectedOperationDescr = "";
            for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
            {
                if (this.listView4_Operation.Items[i].Selected)
                {
                    // Tags hold row indices as decimal text, and Convert.ToInt16 limits them to
                    // 32767.
                    iMyIndex = Convert.ToInt16(this.listView4_Operation.Items[i].Tag.ToString());
                    sMySelectedOperationName = ((string)WizardInfo.OpName [this.GetSymmetryIndex()][iMyIndex]).ToUpper().Trim();
                    sMySelectedOperationDescr = ((string)WizardInfo.OpDescr [this.GetSymmetryIndex()][iMyIndex]).Trim();
                    break;
                }
            }

            SelectOperation_Form selectOperation_Form = new SelectOperation_Form();

            selectOperation_Form.Text = "Aggiungi Operazione";
            selectOperation_Form.StartPosition = FormStartPosition.CenterParent;
            selectOperation_Form.SelectedOperationName = sMySelectedOperationName;
            selectOperation_Form.SelectedOperationDescr = sMySelectedOperationDescr;
            selectOperation_Form.SelectedMachine = WizardInfo.Machine;
            selectOperation_Form.ShowDialog(this);

            if (selectOperation_Form.DialogResult == DialogResult.OK)
            {
                sMySelectedOperationName = selectOperation_Form.SelectedOperationName.ToUpper().Trim();
                sMySelectedOperationDescr = selectOperation_Form.SelectedOperationDescr.Trim();

                
                // A blank operation name or a cancelled dialog adds nothing.
                if (sMySelectedOperationName.Length > 0)
                {
                    WizardInfo.OpStart [this.GetSymmetryIndex()].Add ("1");
                    WizardInfo.OpName [this.GetSymmetryIndex()].Add (sMySelectedOperationName);
                    WizardInfo.OpDescr [this.GetSymmetryIndex()].Add (sMySelectedOperationDescr);

                    WizardInfo.ParamName [this.GetSymmetryIndex()].Add ("");
                    WizardInfo.ParamValue [this.GetSymmetryIndex()].Add ("");

                    this.Update_listView4_Operation();
                    int i = this.listView4_Operation.Items.Count - 1;
                    this.listView4_Operation.Items[i].Selected = true;
                    this.listView4_Operation.Items[i].EnsureVisible();
                }
            }
        }


        /// <summary>
        /// Deletes the selected operation together with all its parameter rows. Rows from the
        /// opening row up to the next "1" are collected, then removed from last to first so the
        /// earlier indices stay valid. For example, OpStart ["1","0","1"] with tag 0 removes rows 1
        /// and then 0, leaving ["1"].
        /// </summary>
        private void button4_OperationDel_Click(object sender, System.EventArgs e)
        {
            string sMySelectedOperationName;
            string sMySelectedOperationDescr;

            int iMyIndex = -1; 
            sMySelectedOperationName = "";
            sMySelectedOperationDescr = "";
            for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
            {
                if (this.listView4_Operation.Items[i].Selected)
                {
                    iMyIndex = Convert.ToInt16(this.listView4_Operation.Items[i].Tag.ToString());
                    sMySelectedOperationName = ((string)WizardInfo.OpName[this.GetSymmetryIndex()][iMyIndex]).ToUpper().Trim();
                    sMySelectedOperationDescr = ((string)WizardInfo.OpDescr[this.GetSymmetryIndex()][iMyIndex]).Trim();
                    break;
                }
            }
            if (iMyIndex < 0)
            {
                return;
            }

            string sMessage = string.Format ("Vuoi eliminare l'Operazione [{0}] ?", sMySelectedOperationName);

            string sTitle = "Cancella Operazione";
            MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
            DialogResult result1;
            result1 = MessageBox.Show (this, sMessage, sTitle, buttons1, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
            if (result1 == DialogResult.Yes)
            {
                ArrayList myindexlist = new ArrayList ();
                for (int i =  iMyIndex; i < WizardInfo.OpStart [this.GetSymmetryIndex()].Count; i++)
                {
                    if (i != iMyIndex) 
                    {
                        if (((string)WizardInfo.OpStart [this.GetSymmetryIndex()][i]).Equals("1")) //nuova operazione
                        {
                            break;
                        }
                    }
                    myindexlist.Add (i);
                }

                int k = 0;
                for (int i = myindexlist.Count - 1; i >=0 ; i--)
                {
                    k = Convert.ToInt16 (myindexlist[i].ToString()); 
                    WizardInfo.OpStart [this.GetSymmetryIndex()].RemoveAt(k);
                    WizardInfo.OpName [this.GetSymmetryIndex()].RemoveAt(k);
                    WizardInfo.OpDescr [this.GetSymmetryIndex()].RemoveAt(k);
                    WizardInfo.ParamName [this.GetSymmetryIndex()].RemoveAt(k);
                    WizardInfo.ParamValue [this.GetSymmetryIndex()].RemoveAt(k);
                }

                this.Update_listView4_Operation();
                // Selecting the first remaining operation refreshes the parameters through the
                // selection handler. With none left, the parameter list and buttons are refreshed
                // directly.
                if (this.listView4_Operation.Items.Count > 0)
                {
                    this.listView4_Operation.Items[0].Selected = true;
                    this.listView4_Operation.Items[0].EnsureVisible();
                }
                else 
                {
                    this.Update_listView4_Parameter();

                    Enable_Controls_wizardPage4();
                }
            }
        }


        /// <summary>
        /// SelectedIndexChanged also fires when a selection is cleared; only an actual selection
        /// refreshes the parameters and buttons.
        /// </summary>
        private void listView4_Operation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool aBool = false;
            for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
            {
                if (this.listView4_Operation.Items[i].Selected)
                {
                    aBool = true;
                    break;
                }
            }
            if (!aBool)
            {
                return;
            }

            this.Update_listView4_Parameter();
            Enable_Controls_wizardPage4();
        }


        /// <summary>
        /// Lists the parameters of the selected operation: the rows from its opening row up to, but
        /// not including, the next "1". Rows with an empty name or value are skipped, so a
        /// placeholder row shows no item. Each item's Tag is its row index, and the value is shown
        /// in uppercase.
        /// </summary>
        private void Update_listView4_Parameter()
        {
            this.listView4_Parameter.Items.Clear();

            int iMyIndex = -1; 
            for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
            {
                if (this.listView4_Operation.Items[i].Selected)
                {
                    iMyIndex = Convert.ToInt16(this.listView4_Operation.Items[i].Tag.ToString());
                    break;
                }
            }

            if (iMyIndex >= 0) //se selezionata una operazione
            {
                this.listView4_Parameter.BeginUpdate();
                {
                    string sParameter;
                    string sValue;
                    ListViewItem listView4_ParameterItem;
                    ListViewItem.ListViewSubItem Value;

                    for (int i=  iMyIndex; i < WizardInfo.OpStart [this.GetSymmetryIndex()].Count; i++)
                    {
                        if (i != iMyIndex)
                        {
                            if (((string)WizardInfo.OpStart [this.GetSymmetryIndex()][i]).Equals("1")) //nuova operazione
                            {
                                break;
                            }
                        }

                        sParameter = ((string)WizardInfo.ParamName [this.GetSymmetryIndex()][i]).Trim();
                        sValue = ((string)WizardInfo.ParamValue [this.GetSymmetryIndex()][i]).ToUpper().Trim();
                        if (sParameter.Length > 0 && sValue.Length > 0)
                        {
                            listView4_ParameterItem = new ListViewItem();
                            listView4_ParameterItem.Text = sParameter + "   ";
                            listView4_ParameterItem.Tag = string.Format("{0:D}" ,i);

                            Value = new ListViewItem.ListViewSubItem();
                            Value.Text = sValue + "                ";
                            listView4_ParameterItem.SubItems.Add(Value);

                            this.listView4_Parameter.Items.Add(listView4_ParameterItem);
                        }
                    }
                }
                this.listView4_Parameter.EndUpdate();
            }

            if (this.listView4_Parameter.Items.Count > 0)
            {
                this.listView4_Parameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            else
            {
                this.listView4_Parameter.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }


        /// <summary>
        /// Adds a parameter to the selected operation. If the opening row still holds the
        /// placeholder, it is overwritten. Otherwise a "0" row that copies the operation's name and
        /// description is inserted at the end of the operation's block.
        /// </summary>
        private void button4_ParameterAdd_Click(object sender, System.EventArgs e)
        {
            int iMyIndex = -1; 
            for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
            {
                if (this.listView4_Operation.Items[i].Selected)
                {
                    iMyIndex = Convert.ToInt16(this.listView4_Operation.Items[i].Tag.ToString());
                    break;
                }
            }
            if (iMyIndex < 0)
            {
                return;
            }

            string sMySelectedParameter;
            string sMySelectedValue;

            int iMyIndex2 = -1; 
            sMySelectedParameter = "";
            sMySelectedValue = "";
            for (int i = 0; i < this.listView4_Parameter.Items.Count; i++)
            {
                if (this.listView4_Parameter.Items[i].Selected)
                {
                    iMyIndex2 = Convert.ToInt16(this.listView4_Parameter.Items[i].Tag.ToString());
                    sMySelectedParameter = ((string)WizardInfo.ParamName [this.GetSymmetryIndex()][iMyIndex2]).Trim();
                    sMySelectedValue = ((string)WizardInfo.ParamValue [this.GetSymmetryIndex()][iMyIndex2]).ToUpper().Trim();
                    break;
                }
            }

            SelectParameter_Form selectParameter_Form = new SelectParameter_Form();

            selectParameter_Form.Text = "Aggiungi Parametro";
            selectParameter_Form.StartPosition = FormStartPosition.CenterParent;
            selectParameter_Form.SelectedParameterName = sMySelectedParameter;
            // The dialog starts with the selected parameter's name and an empty value.
            selectParameter_Form.SelectedParameterValue = "";
            selectParameter_Form.SelectedMachine = WizardInfo.Machine;
            selectParameter_Form.ShowDialog(this);

            if (selectParameter_Form.DialogResult == DialogResult.OK)
            {

                sMySelectedParameter = selectParameter_Form.SelectedParameterName;
                sMySelectedValue = selectParameter_Form.SelectedParameterValue.ToUpper().Trim();

                if (sMySelectedParameter.Length > 0 && sMySelectedValue.Length > 0)
                {
                    // An empty name on the opening row marks the placeholder left by
                    // button4_OperationAdd or by deleting the last parameter.
                    if (((string)WizardInfo.ParamName [this.GetSymmetryIndex()][iMyIndex]).Length == 0) 
                    {
                        //Aggiungo il primo parametro siemdo il valore presente = ""
                        WizardInfo.ParamName [this.GetSymmetryIndex()].RemoveAt(iMyIndex);
                        WizardInfo.ParamName [this.GetSymmetryIndex()].Insert(iMyIndex, sMySelectedParameter);
                        WizardInfo.ParamValue [this.GetSymmetryIndex()].RemoveAt(iMyIndex);
                        WizardInfo.ParamValue [this.GetSymmetryIndex()].Insert(iMyIndex, sMySelectedValue);
                    }
                    else 
                    {
                        string sMyOpName = (string)WizardInfo.OpName [this.GetSymmetryIndex()][iMyIndex];
                        string sMyOpDescr = (string)WizardInfo.OpDescr [this.GetSymmetryIndex()][iMyIndex];
                        // Finds the end of the block. For example, OpStart ["1","0","1"] with
                        // iMyIndex 0 gives 2, so the new row goes in just before the next
                        // operation. Reaching the end of the lists appends the row instead.
                        int iMyIndexStart = iMyIndex + 1;
                        for (int i = iMyIndexStart; i < WizardInfo.OpStart [this.GetSymmetryIndex()].Count; i++)
                        {
                            if (((string)WizardInfo.OpStart [this.GetSymmetryIndex()][i]).Equals("1")) //nuova operazione
                            {
                                break;
                            }
                            iMyIndexStart++;

                        }
                        if (iMyIndexStart < WizardInfo.OpStart [this.GetSymmetryIndex()].Count)
                        {
                            WizardInfo.OpStart [this.GetSymmetryIndex()].Insert(iMyIndexStart, "0");
                            WizardInfo.OpName [this.GetSymmetryIndex()].Insert(iMyIndexStart, sMyOpName);
                            WizardInfo.OpDescr [this.GetSymmetryIndex()].Insert(iMyIndexStart, sMyOpDescr);
                            WizardInfo.ParamName [this.GetSymmetryIndex()].Insert(iMyIndexStart, sMySelectedParameter);
                            WizardInfo.ParamValue [this.GetSymmetryIndex()].Insert(iMyIndexStart, sMySelectedValue);
                        }
                        else 
                        {
                            WizardInfo.OpStart [this.GetSymmetryIndex()].Add ("0");
                            WizardInfo.OpName [this.GetSymmetryIndex()].Add (sMyOpName);
                            WizardInfo.OpDescr [this.GetSymmetryIndex()].Add (sMyOpDescr);
                            WizardInfo.ParamName [this.GetSymmetryIndex()].Add (sMySelectedParameter);
                            WizardInfo.ParamValue [this.GetSymmetryIndex()].Add (sMySelectedValue);
                        }
                    }

                    // Refreshing the operations clears the selection. Reselecting the item tagged
                    // iMyIndex, which is unchanged because rows were only added after it, raises
                    // the selection handler and refills the parameter list that the last lines
                    // read. The new parameter is the last item of its block.
                    this.Update_listView4_Operation();
                    for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
                    {
                        if (iMyIndex == Convert.ToInt16(this.listView4_Operation.Items[i].Tag.ToString()))
                        {
                            this.listView4_Operation.Items[i].Selected = true;
                            this.listView4_Operation.Items[i].EnsureVisible();
                            
                            break;
                        }
                    }

                    int j = this.listView4_Parameter.Items.Count - 1;
                    this.listView4_Parameter.Items[j].Selected = true;
                    this.listView4_Parameter.Items[j].EnsureVisible();
                }
            }
        }


        /// <summary>
        /// Replaces the name and value of the selected parameter row in place. iMyIndex2 keeps the
        /// item's position in the view and iMyIndexEdit its row index. The same position is
        /// selected again after the refresh, since row order does not change.
        /// </summary>
        private void button4_ParameterEdit_Click(object sender, System.EventArgs e)
        {
            int iMyIndex = -1; 
            for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
            {
                if (this.listView4_Operation.Items[i].Selected)
                {
                    iMyIndex = Convert.ToInt16(this.listView4_Operation.Items[i].Tag.ToString());
                    break;
                }
            }
            if (iMyIndex < 0)
            {
                return;
            }


            string sMySelectedParameter;
            string sMySelectedValue;

            int iMyIndex2 = -1; 
            int iMyIndexEdit = -1;
            sMySelectedParameter = "";
            sMySelectedValue = "";
            for (int i = 0; i < this.listView4_Parameter.Items.Count; i++)
            {
                if (this.listView4_Parameter.Items[i].Selected)
                {
                    iMyIndex2 = i;
                    iMyIndexEdit = Convert.ToInt16(this.listView4_Parameter.Items[i].Tag.ToString());
                    sMySelectedParameter = ((string)WizardInfo.ParamName [this.GetSymmetryIndex()][iMyIndexEdit]).Trim();
                    sMySelectedValue = ((string)WizardInfo.ParamValue [this.GetSymmetryIndex()][iMyIndexEdit]).ToUpper().Trim();
                    break;
                }
            }
            // With no parameter selected, both strings stay empty and the method ends here.
            if (sMySelectedParameter.Length == 0 || sMySelectedValue.Length == 0)
            {
                return;
            }

            SelectParameter_Form selectParameter_Form = new SelectParameter_Form();

            selectParameter_Form.Text = "Modifica Parametro";
            selectParameter_Form.StartPosition = FormStartPosition.CenterParent;
            selectParameter_Form.SelectedParameterName = sMySelectedParameter;
            selectParameter_Form.SelectedParameterValue = sMySelectedValue;
            selectParameter_Form.SelectedMachine = WizardInfo.Machine;
            selectParameter_Form.ShowDialog(this);

            if (selectParameter_Form.DialogResult == DialogResult.OK)
            {
                sMySelectedParameter = selectParameter_Form.SelectedParameterName;
                sMySelectedValue = selectParameter_Form.SelectedParameterValue.ToUpper().Trim();

                if (sMySelectedParameter.Length > 0 && sMySelectedValue.Length > 0)
                {
                    WizardInfo.ParamName [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);
                    WizardInfo.ParamName [this.GetSymmetryIndex()].Insert(iMyIndexEdit, sMySelectedParameter);
                    WizardInfo.ParamValue [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);
                    WizardInfo.ParamValue [this.GetSymmetryIndex()].Insert(iMyIndexEdit, sMySelectedValue);

                    this.Update_listView4_Parameter();
                    this.listView4_Parameter.Items[iMyIndex2].Selected = true;
                    this.listView4_Parameter.Items[iMyIndex2].EnsureVisible();
                }
            }
        }


        /// <summary>
        /// Removes the selected parameter. When it is the only one shown, its row is blanked
        /// instead, so the operation survives as a placeholder. Otherwise the row is removed, and
        /// if it was the opening row, the next row moves into its index and is marked "1"; for
        /// example, rows ["1" P1, "0" P2] with P1 deleted leave ["1" P2].
        /// </summary>
        private void button4_ParameterDel_Click(object sender, System.EventArgs e)
        {
            int iMyIndex = -1; 
            for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
            {
                if (this.listView4_Operation.Items[i].Selected)
                {
                    iMyIndex = Convert.ToInt16(this.listView4_Operation.Items[i].Tag.ToString());
                    break;
                }
            }
            if (iMyIndex < 0)
            {
                return;
            }

            string sMySelectedParameter;
            string sMySelectedValue;

            int iMyIndexEdit = -1;
            sMySelectedParameter = "";
            sMySelectedValue = "";
            for (int i = 0; i < this.listView4_Parameter.Items.Count; i++)
            {
                if (this.listView4_Parameter.Items[i].Selected)
                {
                    iMyIndexEdit = Convert.ToInt16(this.listView4_Parameter.Items[i].Tag.ToString());
                    sMySelectedParameter = ((string)WizardInfo.ParamName [this.GetSymmetryIndex()][iMyIndexEdit]).Trim();
                    sMySelectedValue = ((string)WizardInfo.ParamValue [this.GetSymmetryIndex()][iMyIndexEdit]).ToUpper().Trim();
                    break;
                }
            }

            if (sMySelectedParameter.Length == 0 || sMySelectedValue.Length == 0)
            {
                return;
            }

            string sMessage = string.Format ("Vuoi eliminare il Parametro [{0}] Valore [{1}] ?", sMySelectedParameter, sMySelectedValue);
            string sTitle = "Cancella Parametro";
            MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
            DialogResult result1;
            result1 = MessageBox.Show (this, sMessage, sTitle, buttons1, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
            if (result1 == DialogResult.Yes)
            {
                if (this.listView4_Parameter.Items.Count == 1) 
                {
                    WizardInfo.ParamName [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);
                    WizardInfo.ParamName [this.GetSymmetryIndex()].Insert(iMyIndexEdit, "");
                    WizardInfo.ParamValue [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);
                    WizardInfo.ParamValue [this.GetSymmetryIndex()].Insert(iMyIndexEdit, "");
                }
                else 
                {
                    WizardInfo.OpStart [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);
                    WizardInfo.OpName [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);
                    WizardInfo.OpDescr [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);
                    WizardInfo.ParamName [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);
                    WizardInfo.ParamValue [this.GetSymmetryIndex()].RemoveAt(iMyIndexEdit);

                    if (iMyIndexEdit == iMyIndex)
                    {
                        WizardInfo.OpStart [this.GetSymmetryIndex()].RemoveAt(iMyIndex);
                        WizardInfo.OpStart [this.GetSymmetryIndex()].Insert(iMyIndex, "1");
                    }
                }

                // The operation keeps its tag, because rows were removed only at or after it.
                // Reselecting it refills the parameters before the first one is selected.
                this.Update_listView4_Operation();
                for (int i = 0; i < this.listView4_Operation.Items.Count; i++)
                {
                    if (iMyIndex == Convert.ToInt16(this.listView4_Operation.Items[i].Tag.ToString()))
                    {
                        this.listView4_Operation.Items[i].Selected = true;
                        this.listView4_Operation.Items[i].EnsureVisible();

                        break;
                    }
                }

                if (this.listView4_Parameter.Items.Count > 0)
                {
                    this.listView4_Parameter.Items[0].Selected = true;
                    this.listView4_Parameter.Items[0].EnsureVisible();
                }
                else
                {
                    Enable_Controls_wizardPage4();
                }
            }
        }


        /// <summary>
        /// Ignores the event fired when the selection is cleared, and refreshes the buttons only
        /// for an actual selection.
        /// </summary>
        private void listView4_Parameter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool aBool = false;
            for (int i = 0; i < this.listView4_Parameter.Items.Count; i++)
            {
                if (this.listView4_Parameter.Items[i].Selected)
                {
                    aBool = true;
                    break;
                }
            }
            if (!aBool)
            {
                return;
            }

            Enable_Controls_wizardPage4();
        }

        #endregion


        /// <summary>
        /// Gestisce l'evento PageValidating della wizardpage4
        /// </summary>
        private void wizardPage4_PageValidating(object sender, 
                                    DevExpress.XtraWizard.WizardPageValidatingEventArgs e)
        {
        }


        /// <summary>
        /// Replaces the current slot's rows with those of the previous position. The button is
        /// disabled on the first position, so WizardSymmetryPage - 1 is at least 0 here.
        /// </summary>
        private void button4_CopiaPrecedente_Click(object sender, System.EventArgs e)
        {
            string sMessage = "Vuoi copiare le Operazioni dalla pagina precedente?";
            string sTitle = "Copia Operazioni";
            MessageBoxButtons buttons1 = MessageBoxButtons.YesNo ;
            DialogResult result1;
            result1 = MessageBox.Show (this, sMessage, sTitle, buttons1, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
            if (result1 == DialogResult.Yes) 
            {
                // The current slot is cleared first, so the copy replaces its rows rather than
                // adding to them.
                WizardInfo.OpStart [this.GetSymmetryIndex()].Clear();
                WizardInfo.OpName [this.GetSymmetryIndex()].Clear();
                WizardInfo.OpDescr [this.GetSymmetryIndex()].Clear();
                WizardInfo.ParamName [this.GetSymmetryIndex()].Clear();
                WizardInfo.ParamValue [this.GetSymmetryIndex()].Clear();

                // Slot of the previous position, looked up in WizardSymmetryIndex. InsertRange
                // copies the elements, and strings are immutable, so later edits in this slot
                // leave the source slot unchanged.
                int i = WizardSymmetryIndex[this.WizardSymmetryPage - 1];
                WizardInfo.OpStart [this.GetSymmetryIndex()].InsertRange(0, WizardInfo.OpStart [i]);
                WizardInfo.OpName [this.GetSymmetryIndex()].InsertRange(0, WizardInfo.OpName [i]);
                WizardInfo.OpDescr [this.GetSymmetryIndex()].InsertRange(0, WizardInfo.OpDescr [i]);
                WizardInfo.ParamName [this.GetSymmetryIndex()].InsertRange(0, WizardInfo.ParamName [i]);
                WizardInfo.ParamValue [this.GetSymmetryIndex()].InsertRange(0, WizardInfo.ParamValue [i]);

                this.Update_listView4_Operation();
                // Selecting the first copied operation fills the parameter list through the
                // selection handler.
                if (this.listView4_Operation.Items.Count > 0)
                {
                    this.listView4_Operation.Items[0].Selected = true;
                    this.listView4_Operation.Items[0].EnsureVisible();
                }
            }
        }

        #endregion

        #region Wizardpage5

        /// <summary>
        /// Abilita o disabilita il pulsante Next di WizardPage5 e
        /// impostale proprietà dei controlli sul WizardPage5
        /// </summary>
        private void Enable_Controls_wizardPage5()
        {
            // The summary page never blocks Next.
            wizardPage5.AllowNext = true;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraWizard.WizardPage wizardPage3;
        private DevExpress.XtraWizard.WizardPage wizardPage4;
        private DevExpress.XtraWizard.WizardPage wizardPage5;
        private System.Windows.Forms.GroupBox groupBox1_Machine;
        private System.Windows.Forms.ComboBox comboBox1_Machine;
        private System.Windows.Forms.GroupBox groupBox1_File;
        private System.Windows.Forms.TextBox textBox1_FileDescr;
        private System.Windows.Forms.Button button1_FileDel;
        private System.Windows.Forms.Label label1_FileDescr;
        private System.Windows.Forms.Button button1_FileEdit;
        private System.Windows.Forms.Button button1_FileNew;
        private System.Windows.Forms.ListBox listBox1_File;
        private System.Windows.Forms.GroupBox groupBox2_Profile;
        private System.Windows.Forms.PictureBox pictureBox2_ProfileDXF;
        private System.Windows.Forms.GroupBox groupBox2_ProfileCode;
        private System.Windows.Forms.Button button2_ProfileCodeDel;
        private System.Windows.Forms.Button button2_ProfileCodeAdd;
        private System.Windows.Forms.Label label2_ProfileSerie;
        private System.Windows.Forms.TextBox textBox2_FileName;
        private System.Windows.Forms.TextBox textBox2_FileDescr;
        private System.Windows.Forms.GroupBox groupBox2_Machine;
        private System.Windows.Forms.TextBox textBox2_Machine;
        private System.Windows.Forms.RadioButton radioButton3_Assoluta;
        private System.Windows.Forms.GroupBox groupBox3_Lav;
        private System.Windows.Forms.RadioButton radioButton3_Relativa;
        private System.Windows.Forms.ListBox listBox3_CodeLav;
        private System.Windows.Forms.Label label3_TipiLav;
        private System.Windows.Forms.GroupBox groupBox3_Symmetry;
        private System.Windows.Forms.RadioButton radioButton3_XV;
        private System.Windows.Forms.RadioButton radioButton3_V;
        private System.Windows.Forms.RadioButton radioButton3_X;
        private System.Windows.Forms.RadioButton radioButton3_AA;
        private System.Windows.Forms.RadioButton radioButton3_S;
        private System.Windows.Forms.ComboBox comboBox3_TipiLav;
        private System.Windows.Forms.GroupBox groupBox3_Machine;
        private System.Windows.Forms.TextBox textBox3_Machine;
        private System.Windows.Forms.TextBox textBox3_FileName;
        private System.Windows.Forms.TextBox textBox3_FileDescr;
        private System.Windows.Forms.TextBox textBox4_FileName;
        private System.Windows.Forms.TextBox textBox4_FileDescr;
        private System.Windows.Forms.GroupBox groupBox4_Machine;
        private System.Windows.Forms.TextBox textBox4_Machine;
        private System.Windows.Forms.TextBox textBox5_FileName;
        private System.Windows.Forms.TextBox textBox5_FileDescr;
        private System.Windows.Forms.GroupBox groupBox5_Machine;
        private System.Windows.Forms.TextBox textBox5_Machine;
        private System.Windows.Forms.GroupBox groupBox5_File;
        private System.Windows.Forms.GroupBox groupBox4_Operation;
        private System.Windows.Forms.Button button4_OperationDel;
        private System.Windows.Forms.Button button4_OperationAdd;
        private System.Windows.Forms.GroupBox groupBox4_Parameter;
        private System.Windows.Forms.Button button4_ParameterDel;
        private System.Windows.Forms.Button button4_ParameterAdd;
        private System.Windows.Forms.ListView listView4_Operation;
        private System.Windows.Forms.ListView listView4_Parameter;
        private System.Windows.Forms.Button button4_ParameterEdit;
        private System.Windows.Forms.Button button4_CopiaPrecedente;
        private System.Windows.Forms.GroupBox groupBox5_Lav;
        private System.Windows.Forms.GroupBox groupBox5_LavSymmetry;
        private System.Windows.Forms.TextBox textBox5_LavCode;
        private System.Windows.Forms.TextBox textBox5_LavTipo;
        private System.Windows.Forms.TextBox textBox5_LavRelAbs;
        private System.Windows.Forms.TextBox textBox5_Symmetry;
        private System.Windows.Forms.GroupBox groupBox5_Profile;
        private System.Windows.Forms.GroupBox groupBox5_ProfileCode;
        private System.Windows.Forms.Label label5_ProfileSerie;
        private System.Windows.Forms.ListBox listBox5_ProfileCode;
        private System.Windows.Forms.TextBox textBox5_ProfileSerie;
        /// <summary>
        /// Drives the five pages. Pages.AddRange in InitializeComponent sets their order as 1, 2,
        /// 3, 4, 5, and its navigation events are wired there to the handlers above.
        /// </summary>
        private MyWizardControl wizardControl1;
        private System.Windows.Forms.GroupBox groupBox1_Serie;
        private System.Windows.Forms.ComboBox comboBox1_Serie;
        private System.Windows.Forms.TextBox textBox3_Serie;
        private System.Windows.Forms.TextBox textBox2_ProfileSerie;
        private System.Windows.Forms.TextBox textBox4_Serie;
        private System.Windows.Forms.TextBox textBox5_Serie;
        private System.Windows.Forms.TextBox textBox2_Serie;
        private System.Windows.Forms.ListView listView2_ProfileCodeDescr;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base Form then
            // disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox3_File;
            System.Windows.Forms.GroupBox groupBox4_File;
            System.Windows.Forms.GroupBox groupBox2_File;
            this.textBox3_FileName = new System.Windows.Forms.TextBox();
            this.textBox3_FileDescr = new System.Windows.Forms.TextBox();
            this.textBox4_FileName = new System.Windows.Forms.TextBox();
            this.textBox4_FileDescr = new System.Windows.Forms.TextBox();
            this.textBox2_FileName = new System.Windows.Forms.TextBox();
            this.textBox2_FileDescr = new System.Windows.Forms.TextBox();
            this.wizardControl1 = new MyWizardControl();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox1_Serie = new System.Windows.Forms.GroupBox();
            this.comboBox1_Serie = new System.Windows.Forms.ComboBox();
            this.groupBox1_Machine = new System.Windows.Forms.GroupBox();
            this.comboBox1_Machine = new System.Windows.Forms.ComboBox();
            this.groupBox1_File = new System.Windows.Forms.GroupBox();
            this.textBox1_FileDescr = new System.Windows.Forms.TextBox();
            this.button1_FileDel = new System.Windows.Forms.Button();
            this.label1_FileDescr = new System.Windows.Forms.Label();
            this.button1_FileEdit = new System.Windows.Forms.Button();
            this.button1_FileNew = new System.Windows.Forms.Button();
            this.listBox1_File = new System.Windows.Forms.ListBox();
            this.wizardPage3 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox3_Machine = new System.Windows.Forms.GroupBox();
            this.textBox3_Serie = new System.Windows.Forms.TextBox();
            this.textBox3_Machine = new System.Windows.Forms.TextBox();
            this.groupBox3_Lav = new System.Windows.Forms.GroupBox();
            this.listBox3_CodeLav = new System.Windows.Forms.ListBox();
            this.radioButton3_Assoluta = new System.Windows.Forms.RadioButton();
            this.label3_TipiLav = new System.Windows.Forms.Label();
            this.radioButton3_Relativa = new System.Windows.Forms.RadioButton();
            this.groupBox3_Symmetry = new System.Windows.Forms.GroupBox();
            this.radioButton3_XV = new System.Windows.Forms.RadioButton();
            this.radioButton3_V = new System.Windows.Forms.RadioButton();
            this.radioButton3_X = new System.Windows.Forms.RadioButton();
            this.radioButton3_AA = new System.Windows.Forms.RadioButton();
            this.radioButton3_S = new System.Windows.Forms.RadioButton();
            this.comboBox3_TipiLav = new System.Windows.Forms.ComboBox();
            this.wizardPage4 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox4_Parameter = new System.Windows.Forms.GroupBox();
            this.button4_ParameterEdit = new System.Windows.Forms.Button();
            this.listView4_Parameter = new System.Windows.Forms.ListView();
            this.button4_ParameterDel = new System.Windows.Forms.Button();
            this.button4_ParameterAdd = new System.Windows.Forms.Button();
            this.groupBox4_Operation = new System.Windows.Forms.GroupBox();
            this.button4_CopiaPrecedente = new System.Windows.Forms.Button();
            this.listView4_Operation = new System.Windows.Forms.ListView();
            this.button4_OperationDel = new System.Windows.Forms.Button();
            this.button4_OperationAdd = new System.Windows.Forms.Button();
            this.groupBox4_Machine = new System.Windows.Forms.GroupBox();
            this.textBox4_Serie = new System.Windows.Forms.TextBox();
            this.textBox4_Machine = new System.Windows.Forms.TextBox();
            this.wizardPage5 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox5_Profile = new System.Windows.Forms.GroupBox();
            this.textBox5_ProfileSerie = new System.Windows.Forms.TextBox();
            this.groupBox5_ProfileCode = new System.Windows.Forms.GroupBox();
            this.listBox5_ProfileCode = new System.Windows.Forms.ListBox();
            this.label5_ProfileSerie = new System.Windows.Forms.Label();
            this.groupBox5_Lav = new System.Windows.Forms.GroupBox();
            this.textBox5_LavCode = new System.Windows.Forms.TextBox();
            this.textBox5_LavTipo = new System.Windows.Forms.TextBox();
            this.textBox5_LavRelAbs = new System.Windows.Forms.TextBox();
            this.groupBox5_LavSymmetry = new System.Windows.Forms.GroupBox();
            this.textBox5_Symmetry = new System.Windows.Forms.TextBox();
            this.groupBox5_File = new System.Windows.Forms.GroupBox();
            this.textBox5_FileName = new System.Windows.Forms.TextBox();
            this.textBox5_FileDescr = new System.Windows.Forms.TextBox();
            this.groupBox5_Machine = new System.Windows.Forms.GroupBox();
            this.textBox5_Serie = new System.Windows.Forms.TextBox();
            this.textBox5_Machine = new System.Windows.Forms.TextBox();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox2_Profile = new System.Windows.Forms.GroupBox();
            this.textBox2_ProfileSerie = new System.Windows.Forms.TextBox();
            this.pictureBox2_ProfileDXF = new System.Windows.Forms.PictureBox();
            this.groupBox2_ProfileCode = new System.Windows.Forms.GroupBox();
            this.listView2_ProfileCodeDescr = new System.Windows.Forms.ListView();
            this.button2_ProfileCodeDel = new System.Windows.Forms.Button();
            this.button2_ProfileCodeAdd = new System.Windows.Forms.Button();
            this.label2_ProfileSerie = new System.Windows.Forms.Label();
            this.groupBox2_Machine = new System.Windows.Forms.GroupBox();
            this.textBox2_Serie = new System.Windows.Forms.TextBox();
            this.textBox2_Machine = new System.Windows.Forms.TextBox();
            groupBox3_File = new System.Windows.Forms.GroupBox();
            groupBox4_File = new System.Windows.Forms.GroupBox();
            groupBox2_File = new System.Windows.Forms.GroupBox();
            groupBox3_File.SuspendLayout();
            groupBox4_File.SuspendLayout();
            groupBox2_File.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.groupBox1_Serie.SuspendLayout();
            this.groupBox1_Machine.SuspendLayout();
            this.groupBox1_File.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.groupBox3_Machine.SuspendLayout();
            this.groupBox3_Lav.SuspendLayout();
            this.groupBox3_Symmetry.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.groupBox4_Parameter.SuspendLayout();
            this.groupBox4_Operation.SuspendLayout();
            this.groupBox4_Machine.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.groupBox5_Profile.SuspendLayout();
            this.groupBox5_ProfileCode.SuspendLayout();
            this.groupBox5_Lav.SuspendLayout();
            this.groupBox5_LavSymmetry.SuspendLayout();
            this.groupBox5_File.SuspendLayout();
            this.groupBox5_Machine.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.groupBox2_Profile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_ProfileDXF)).BeginInit();
            this.groupBox2_ProfileCode.SuspendLayout();
            this.groupBox2_Machine.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3_File
            // 
            groupBox3_File.Controls.Add(this.textBox3_FileName);
            groupBox3_File.Controls.Add(this.textBox3_FileDescr);
            groupBox3_File.Location = new System.Drawing.Point(215, 0);
            groupBox3_File.Name = "groupBox3_File";
            groupBox3_File.Size = new System.Drawing.Size(379, 85);
            groupBox3_File.TabIndex = 1;
            groupBox3_File.TabStop = false;
            groupBox3_File.Text = "2629 Nome MRX";
            // 
            // textBox3_FileName
            // 
            this.textBox3_FileName.Enabled = false;
            this.textBox3_FileName.Location = new System.Drawing.Point(6, 25);
            this.textBox3_FileName.Name = "textBox3_FileName";
            this.textBox3_FileName.Size = new System.Drawing.Size(132, 20);
            this.textBox3_FileName.TabIndex = 0;
            // 
            // textBox3_FileDescr
            // 
            this.textBox3_FileDescr.Enabled = false;
            this.textBox3_FileDescr.Location = new System.Drawing.Point(6, 51);
            this.textBox3_FileDescr.Name = "textBox3_FileDescr";
            this.textBox3_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox3_FileDescr.TabIndex = 1;
            // 
            // groupBox4_File
            // 
            groupBox4_File.Controls.Add(this.textBox4_FileName);
            groupBox4_File.Controls.Add(this.textBox4_FileDescr);
            groupBox4_File.Location = new System.Drawing.Point(215, 0);
            groupBox4_File.Name = "groupBox4_File";
            groupBox4_File.Size = new System.Drawing.Size(379, 85);
            groupBox4_File.TabIndex = 1;
            groupBox4_File.TabStop = false;
            groupBox4_File.Text = "2629 Nome MRX";
            // 
            // textBox4_FileName
            // 
            this.textBox4_FileName.Enabled = false;
            this.textBox4_FileName.Location = new System.Drawing.Point(6, 25);
            this.textBox4_FileName.Name = "textBox4_FileName";
            this.textBox4_FileName.Size = new System.Drawing.Size(132, 20);
            this.textBox4_FileName.TabIndex = 0;
            // 
            // textBox4_FileDescr
            // 
            this.textBox4_FileDescr.Enabled = false;
            this.textBox4_FileDescr.Location = new System.Drawing.Point(6, 51);
            this.textBox4_FileDescr.Name = "textBox4_FileDescr";
            this.textBox4_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox4_FileDescr.TabIndex = 1;
            // 
            // groupBox2_File
            // 
            groupBox2_File.Controls.Add(this.textBox2_FileName);
            groupBox2_File.Controls.Add(this.textBox2_FileDescr);
            groupBox2_File.Location = new System.Drawing.Point(215, 0);
            groupBox2_File.Name = "groupBox2_File";
            groupBox2_File.Size = new System.Drawing.Size(379, 85);
            groupBox2_File.TabIndex = 1;
            groupBox2_File.TabStop = false;
            groupBox2_File.Text = "2629 Nome MRX";
            // 
            // textBox2_FileName
            // 
            this.textBox2_FileName.Enabled = false;
            this.textBox2_FileName.Location = new System.Drawing.Point(6, 25);
            this.textBox2_FileName.Name = "textBox2_FileName";
            this.textBox2_FileName.Size = new System.Drawing.Size(132, 20);
            this.textBox2_FileName.TabIndex = 0;
            // 
            // textBox2_FileDescr
            // 
            this.textBox2_FileDescr.Enabled = false;
            this.textBox2_FileDescr.Location = new System.Drawing.Point(6, 51);
            this.textBox2_FileDescr.Name = "textBox2_FileDescr";
            this.textBox2_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox2_FileDescr.TabIndex = 1;
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage3);
            this.wizardControl1.Controls.Add(this.wizardPage4);
            this.wizardControl1.Controls.Add(this.wizardPage5);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.wizardControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.wizardControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage4,
            this.wizardPage5});
            this.wizardControl1.Text = "Definizione Profili";
            this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.groupBox1_Serie);
            this.wizardPage1.Controls.Add(this.groupBox1_Machine);
            this.wizardPage1.Controls.Add(this.groupBox1_File);
            this.wizardPage1.DescriptionText = "";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(594, 525);
            this.wizardPage1.Text = "Definizione Macchina e Nome MRX";
            this.wizardPage1.PageRollback += new System.EventHandler(this.wizardPage1_PageRollback);
            this.wizardPage1.PageCommit += new System.EventHandler(this.wizardPage1_PageCommit);
            this.wizardPage1.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage1_PageValidating);
            // 
            // groupBox1_Serie
            // 
            this.groupBox1_Serie.Controls.Add(this.comboBox1_Serie);
            this.groupBox1_Serie.Location = new System.Drawing.Point(0, 69);
            this.groupBox1_Serie.Name = "groupBox1_Serie";
            this.groupBox1_Serie.Size = new System.Drawing.Size(268, 60);
            this.groupBox1_Serie.TabIndex = 1;
            this.groupBox1_Serie.TabStop = false;
            this.groupBox1_Serie.Text = "2630 Serie";
            // 
            // comboBox1_Serie
            // 
            this.comboBox1_Serie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1_Serie.FormattingEnabled = true;
            this.comboBox1_Serie.Location = new System.Drawing.Point(9, 25);
            this.comboBox1_Serie.Name = "comboBox1_Serie";
            this.comboBox1_Serie.Size = new System.Drawing.Size(254, 21);
            this.comboBox1_Serie.TabIndex = 0;
            this.comboBox1_Serie.SelectedIndexChanged += new System.EventHandler(this.comboBox1_Serie_SelectedIndexChanged);
            // 
            // groupBox1_Machine
            // 
            this.groupBox1_Machine.Controls.Add(this.comboBox1_Machine);
            this.groupBox1_Machine.Location = new System.Drawing.Point(0, 3);
            this.groupBox1_Machine.Name = "groupBox1_Machine";
            this.groupBox1_Machine.Size = new System.Drawing.Size(268, 60);
            this.groupBox1_Machine.TabIndex = 0;
            this.groupBox1_Machine.TabStop = false;
            this.groupBox1_Machine.Text = "2109 Macchina";
            // 
            // comboBox1_Machine
            // 
            this.comboBox1_Machine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1_Machine.FormattingEnabled = true;
            this.comboBox1_Machine.Location = new System.Drawing.Point(9, 25);
            this.comboBox1_Machine.Name = "comboBox1_Machine";
            this.comboBox1_Machine.Size = new System.Drawing.Size(254, 21);
            this.comboBox1_Machine.TabIndex = 0;
            this.comboBox1_Machine.SelectedIndexChanged += new System.EventHandler(this.comboBox1_Machine_SelectedIndexChanged);
            // 
            // groupBox1_File
            // 
            this.groupBox1_File.Controls.Add(this.textBox1_FileDescr);
            this.groupBox1_File.Controls.Add(this.button1_FileDel);
            this.groupBox1_File.Controls.Add(this.label1_FileDescr);
            this.groupBox1_File.Controls.Add(this.button1_FileEdit);
            this.groupBox1_File.Controls.Add(this.button1_FileNew);
            this.groupBox1_File.Controls.Add(this.listBox1_File);
            this.groupBox1_File.Location = new System.Drawing.Point(0, 135);
            this.groupBox1_File.Name = "groupBox1_File";
            this.groupBox1_File.Size = new System.Drawing.Size(389, 280);
            this.groupBox1_File.TabIndex = 2;
            this.groupBox1_File.TabStop = false;
            this.groupBox1_File.Text = "2629 Nome MRX";
            // 
            // textBox1_FileDescr
            // 
            this.textBox1_FileDescr.Location = new System.Drawing.Point(9, 235);
            this.textBox1_FileDescr.Name = "textBox1_FileDescr";
            this.textBox1_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox1_FileDescr.TabIndex = 5;
            // 
            // button1_FileDel
            // 
            this.button1_FileDel.Location = new System.Drawing.Point(237, 159);
            this.button1_FileDel.Name = "button1_FileDel";
            this.button1_FileDel.Size = new System.Drawing.Size(90, 30);
            this.button1_FileDel.TabIndex = 3;
            this.button1_FileDel.Text = "446 Cancella";
            this.button1_FileDel.UseVisualStyleBackColor = true;
            this.button1_FileDel.Click += new System.EventHandler(this.button1_FileDel_Click);
            // 
            // label1_FileDescr
            // 
            this.label1_FileDescr.Location = new System.Drawing.Point(6, 212);
            this.label1_FileDescr.Name = "label1_FileDescr";
            this.label1_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.label1_FileDescr.TabIndex = 4;
            this.label1_FileDescr.Text = "1381 Descrizione";
            this.label1_FileDescr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1_FileEdit
            // 
            this.button1_FileEdit.Location = new System.Drawing.Point(122, 159);
            this.button1_FileEdit.Name = "button1_FileEdit";
            this.button1_FileEdit.Size = new System.Drawing.Size(90, 30);
            this.button1_FileEdit.TabIndex = 2;
            this.button1_FileEdit.Text = "1512 Modifica";
            this.button1_FileEdit.UseVisualStyleBackColor = true;
            this.button1_FileEdit.Click += new System.EventHandler(this.button1_FileEdit_Click);
            // 
            // button1_FileNew
            // 
            this.button1_FileNew.Location = new System.Drawing.Point(9, 159);
            this.button1_FileNew.Name = "button1_FileNew";
            this.button1_FileNew.Size = new System.Drawing.Size(90, 30);
            this.button1_FileNew.TabIndex = 1;
            this.button1_FileNew.Text = "1223 Nuovo";
            this.button1_FileNew.UseVisualStyleBackColor = true;
            this.button1_FileNew.Click += new System.EventHandler(this.button1_FileNew_Click);
            // 
            // listBox1_File
            // 
            this.listBox1_File.FormattingEnabled = true;
            this.listBox1_File.Location = new System.Drawing.Point(9, 19);
            this.listBox1_File.Name = "listBox1_File";
            this.listBox1_File.Size = new System.Drawing.Size(318, 134);
            this.listBox1_File.TabIndex = 0;
            this.listBox1_File.SelectedIndexChanged += new System.EventHandler(this.listBox1_File_SelectedIndexChanged);
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(groupBox3_File);
            this.wizardPage3.Controls.Add(this.groupBox3_Machine);
            this.wizardPage3.Controls.Add(this.groupBox3_Lav);
            this.wizardPage3.DescriptionText = "";
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(594, 525);
            this.wizardPage3.Text = "Definizione tipo di Lavorazione";
            this.wizardPage3.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage3_PageValidating);
            // 
            // groupBox3_Machine
            // 
            this.groupBox3_Machine.Controls.Add(this.textBox3_Serie);
            this.groupBox3_Machine.Controls.Add(this.textBox3_Machine);
            this.groupBox3_Machine.Location = new System.Drawing.Point(0, 0);
            this.groupBox3_Machine.Name = "groupBox3_Machine";
            this.groupBox3_Machine.Size = new System.Drawing.Size(209, 85);
            this.groupBox3_Machine.TabIndex = 0;
            this.groupBox3_Machine.TabStop = false;
            this.groupBox3_Machine.Text = "2109 Macchina";
            // 
            // textBox3_Serie
            // 
            this.textBox3_Serie.Enabled = false;
            this.textBox3_Serie.Location = new System.Drawing.Point(6, 51);
            this.textBox3_Serie.Name = "textBox3_Serie";
            this.textBox3_Serie.Size = new System.Drawing.Size(197, 20);
            this.textBox3_Serie.TabIndex = 1;
            // 
            // textBox3_Machine
            // 
            this.textBox3_Machine.Enabled = false;
            this.textBox3_Machine.Location = new System.Drawing.Point(6, 25);
            this.textBox3_Machine.Name = "textBox3_Machine";
            this.textBox3_Machine.Size = new System.Drawing.Size(197, 20);
            this.textBox3_Machine.TabIndex = 0;
            // 
            // groupBox3_Lav
            // 
            this.groupBox3_Lav.Controls.Add(this.listBox3_CodeLav);
            this.groupBox3_Lav.Controls.Add(this.radioButton3_Assoluta);
            this.groupBox3_Lav.Controls.Add(this.label3_TipiLav);
            this.groupBox3_Lav.Controls.Add(this.radioButton3_Relativa);
            this.groupBox3_Lav.Controls.Add(this.groupBox3_Symmetry);
            this.groupBox3_Lav.Controls.Add(this.comboBox3_TipiLav);
            this.groupBox3_Lav.Location = new System.Drawing.Point(0, 91);
            this.groupBox3_Lav.Name = "groupBox3_Lav";
            this.groupBox3_Lav.Size = new System.Drawing.Size(594, 266);
            this.groupBox3_Lav.TabIndex = 2;
            this.groupBox3_Lav.TabStop = false;
            this.groupBox3_Lav.Text = "1952 Lavorazione";
            // 
            // listBox3_CodeLav
            // 
            this.listBox3_CodeLav.FormattingEnabled = true;
            this.listBox3_CodeLav.Location = new System.Drawing.Point(14, 109);
            this.listBox3_CodeLav.Name = "listBox3_CodeLav";
            this.listBox3_CodeLav.Size = new System.Drawing.Size(320, 134);
            this.listBox3_CodeLav.TabIndex = 4;
            this.listBox3_CodeLav.SelectedIndexChanged += new System.EventHandler(this.listBox3_CodeLav_SelectedIndexChanged);
            // 
            // radioButton3_Assoluta
            // 
            this.radioButton3_Assoluta.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3_Assoluta.Location = new System.Drawing.Point(14, 52);
            this.radioButton3_Assoluta.Name = "radioButton3_Assoluta";
            this.radioButton3_Assoluta.Size = new System.Drawing.Size(132, 16);
            this.radioButton3_Assoluta.TabIndex = 1;
            this.radioButton3_Assoluta.TabStop = true;
            this.radioButton3_Assoluta.Text = "1669 Assoluta";
            this.radioButton3_Assoluta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3_Assoluta.UseVisualStyleBackColor = true;
            this.radioButton3_Assoluta.CheckedChanged += new System.EventHandler(this.radioButton3_Assoluta_CheckedChanged);
            // 
            // label3_TipiLav
            // 
            this.label3_TipiLav.Location = new System.Drawing.Point(347, 81);
            this.label3_TipiLav.Name = "label3_TipiLav";
            this.label3_TipiLav.Size = new System.Drawing.Size(225, 21);
            this.label3_TipiLav.TabIndex = 3;
            this.label3_TipiLav.Text = "892 Tipi Lavorazioni";
            this.label3_TipiLav.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButton3_Relativa
            // 
            this.radioButton3_Relativa.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3_Relativa.Location = new System.Drawing.Point(14, 29);
            this.radioButton3_Relativa.Name = "radioButton3_Relativa";
            this.radioButton3_Relativa.Size = new System.Drawing.Size(132, 16);
            this.radioButton3_Relativa.TabIndex = 0;
            this.radioButton3_Relativa.TabStop = true;
            this.radioButton3_Relativa.Text = "1670 Relativa";
            this.radioButton3_Relativa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3_Relativa.UseVisualStyleBackColor = true;
            this.radioButton3_Relativa.CheckedChanged += new System.EventHandler(this.radioButton3_Relativa_CheckedChanged);
            // 
            // groupBox3_Symmetry
            // 
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_XV);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_V);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_X);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_AA);
            this.groupBox3_Symmetry.Controls.Add(this.radioButton3_S);
            this.groupBox3_Symmetry.Location = new System.Drawing.Point(350, 109);
            this.groupBox3_Symmetry.Name = "groupBox3_Symmetry";
            this.groupBox3_Symmetry.Size = new System.Drawing.Size(225, 134);
            this.groupBox3_Symmetry.TabIndex = 5;
            this.groupBox3_Symmetry.TabStop = false;
            this.groupBox3_Symmetry.Text = "2636 Gestione simmetrie";
            // 
            // radioButton3_XV
            // 
            this.radioButton3_XV.Location = new System.Drawing.Point(12, 112);
            this.radioButton3_XV.Name = "radioButton3_XV";
            this.radioButton3_XV.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_XV.TabIndex = 4;
            this.radioButton3_XV.TabStop = true;
            this.radioButton3_XV.Text = "2641 Lav.ribaltabile XV";
            this.radioButton3_XV.UseVisualStyleBackColor = true;
            // 
            // radioButton3_V
            // 
            this.radioButton3_V.Location = new System.Drawing.Point(12, 89);
            this.radioButton3_V.Name = "radioButton3_V";
            this.radioButton3_V.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_V.TabIndex = 3;
            this.radioButton3_V.TabStop = true;
            this.radioButton3_V.Text = "2640 Lav.ribaltabile V";
            this.radioButton3_V.UseVisualStyleBackColor = true;
            // 
            // radioButton3_X
            // 
            this.radioButton3_X.Location = new System.Drawing.Point(12, 66);
            this.radioButton3_X.Name = "radioButton3_X";
            this.radioButton3_X.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_X.TabIndex = 2;
            this.radioButton3_X.TabStop = true;
            this.radioButton3_X.Text = "2639 Lav.ribaltabile X";
            this.radioButton3_X.UseVisualStyleBackColor = true;
            // 
            // radioButton3_AA
            // 
            this.radioButton3_AA.Location = new System.Drawing.Point(12, 43);
            this.radioButton3_AA.Name = "radioButton3_AA";
            this.radioButton3_AA.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_AA.TabIndex = 1;
            this.radioButton3_AA.TabStop = true;
            this.radioButton3_AA.Text = "2638 Automatica";
            this.radioButton3_AA.UseVisualStyleBackColor = true;
            // 
            // radioButton3_S
            // 
            this.radioButton3_S.Location = new System.Drawing.Point(12, 20);
            this.radioButton3_S.Name = "radioButton3_S";
            this.radioButton3_S.Size = new System.Drawing.Size(200, 17);
            this.radioButton3_S.TabIndex = 0;
            this.radioButton3_S.TabStop = true;
            this.radioButton3_S.Text = "2637 Non gestita";
            this.radioButton3_S.UseVisualStyleBackColor = true;
            // 
            // comboBox3_TipiLav
            // 
            this.comboBox3_TipiLav.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3_TipiLav.FormattingEnabled = true;
            this.comboBox3_TipiLav.Location = new System.Drawing.Point(14, 81);
            this.comboBox3_TipiLav.Name = "comboBox3_TipiLav";
            this.comboBox3_TipiLav.Size = new System.Drawing.Size(320, 21);
            this.comboBox3_TipiLav.TabIndex = 2;
            this.comboBox3_TipiLav.SelectedIndexChanged += new System.EventHandler(this.comboBox3_TipiLav_SelectedIndexChanged);
            // 
            // wizardPage4
            // 
            this.wizardPage4.Controls.Add(this.groupBox4_Parameter);
            this.wizardPage4.Controls.Add(this.groupBox4_Operation);
            this.wizardPage4.Controls.Add(groupBox4_File);
            this.wizardPage4.Controls.Add(this.groupBox4_Machine);
            this.wizardPage4.DescriptionText = "";
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Size = new System.Drawing.Size(594, 525);
            this.wizardPage4.Text = "Definizione Operazioni e Parametri";
            this.wizardPage4.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage4_PageValidating);
            // 
            // groupBox4_Parameter
            // 
            this.groupBox4_Parameter.Controls.Add(this.button4_ParameterEdit);
            this.groupBox4_Parameter.Controls.Add(this.listView4_Parameter);
            this.groupBox4_Parameter.Controls.Add(this.button4_ParameterDel);
            this.groupBox4_Parameter.Controls.Add(this.button4_ParameterAdd);
            this.groupBox4_Parameter.Location = new System.Drawing.Point(0, 311);
            this.groupBox4_Parameter.Name = "groupBox4_Parameter";
            this.groupBox4_Parameter.Size = new System.Drawing.Size(501, 214);
            this.groupBox4_Parameter.TabIndex = 3;
            this.groupBox4_Parameter.TabStop = false;
            this.groupBox4_Parameter.Text = "2633 Parametro";
            // 
            // button4_ParameterEdit
            // 
            this.button4_ParameterEdit.Location = new System.Drawing.Point(120, 167);
            this.button4_ParameterEdit.Name = "button4_ParameterEdit";
            this.button4_ParameterEdit.Size = new System.Drawing.Size(90, 30);
            this.button4_ParameterEdit.TabIndex = 2;
            this.button4_ParameterEdit.Text = "1512 Modifica";
            this.button4_ParameterEdit.UseVisualStyleBackColor = true;
            this.button4_ParameterEdit.Click += new System.EventHandler(this.button4_ParameterEdit_Click);
            // 
            // listView4_Parameter
            // 
            this.listView4_Parameter.FullRowSelect = true;
            this.listView4_Parameter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView4_Parameter.HideSelection = false;
            this.listView4_Parameter.LabelWrap = false;
            this.listView4_Parameter.Location = new System.Drawing.Point(6, 21);
            this.listView4_Parameter.MultiSelect = false;
            this.listView4_Parameter.Name = "listView4_Parameter";
            this.listView4_Parameter.Size = new System.Drawing.Size(480, 140);
            this.listView4_Parameter.TabIndex = 0;
            this.listView4_Parameter.UseCompatibleStateImageBehavior = false;
            this.listView4_Parameter.View = System.Windows.Forms.View.Details;
            this.listView4_Parameter.SelectedIndexChanged += new System.EventHandler(this.listView4_Parameter_SelectedIndexChanged);
            // 
            // button4_ParameterDel
            // 
            this.button4_ParameterDel.Location = new System.Drawing.Point(233, 167);
            this.button4_ParameterDel.Name = "button4_ParameterDel";
            this.button4_ParameterDel.Size = new System.Drawing.Size(90, 30);
            this.button4_ParameterDel.TabIndex = 3;
            this.button4_ParameterDel.Text = "446 Cancella";
            this.button4_ParameterDel.UseVisualStyleBackColor = true;
            this.button4_ParameterDel.Click += new System.EventHandler(this.button4_ParameterDel_Click);
            // 
            // button4_ParameterAdd
            // 
            this.button4_ParameterAdd.Location = new System.Drawing.Point(6, 167);
            this.button4_ParameterAdd.Name = "button4_ParameterAdd";
            this.button4_ParameterAdd.Size = new System.Drawing.Size(90, 30);
            this.button4_ParameterAdd.TabIndex = 1;
            this.button4_ParameterAdd.Text = "880 Aggiungi";
            this.button4_ParameterAdd.UseVisualStyleBackColor = true;
            this.button4_ParameterAdd.Click += new System.EventHandler(this.button4_ParameterAdd_Click);
            // 
            // groupBox4_Operation
            // 
            this.groupBox4_Operation.Controls.Add(this.button4_CopiaPrecedente);
            this.groupBox4_Operation.Controls.Add(this.listView4_Operation);
            this.groupBox4_Operation.Controls.Add(this.button4_OperationDel);
            this.groupBox4_Operation.Controls.Add(this.button4_OperationAdd);
            this.groupBox4_Operation.Location = new System.Drawing.Point(0, 91);
            this.groupBox4_Operation.Name = "groupBox4_Operation";
            this.groupBox4_Operation.Size = new System.Drawing.Size(498, 214);
            this.groupBox4_Operation.TabIndex = 2;
            this.groupBox4_Operation.TabStop = false;
            this.groupBox4_Operation.Text = "2632 Operazione";
            // 
            // button4_CopiaPrecedente
            // 
            this.button4_CopiaPrecedente.Location = new System.Drawing.Point(286, 165);
            this.button4_CopiaPrecedente.Name = "button4_CopiaPrecedente";
            this.button4_CopiaPrecedente.Size = new System.Drawing.Size(200, 30);
            this.button4_CopiaPrecedente.TabIndex = 3;
            this.button4_CopiaPrecedente.Text = "Copia dalla pagina precedente";
            this.button4_CopiaPrecedente.UseVisualStyleBackColor = true;
            this.button4_CopiaPrecedente.Click += new System.EventHandler(this.button4_CopiaPrecedente_Click);
            // 
            // listView4_Operation
            // 
            this.listView4_Operation.FullRowSelect = true;
            this.listView4_Operation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView4_Operation.HideSelection = false;
            this.listView4_Operation.LabelWrap = false;
            this.listView4_Operation.Location = new System.Drawing.Point(6, 19);
            this.listView4_Operation.MultiSelect = false;
            this.listView4_Operation.Name = "listView4_Operation";
            this.listView4_Operation.Size = new System.Drawing.Size(480, 140);
            this.listView4_Operation.TabIndex = 0;
            this.listView4_Operation.UseCompatibleStateImageBehavior = false;
            this.listView4_Operation.View = System.Windows.Forms.View.Details;
            this.listView4_Operation.SelectedIndexChanged += new System.EventHandler(this.listView4_Operation_SelectedIndexChanged);
            // 
            // button4_OperationDel
            // 
            this.button4_OperationDel.Location = new System.Drawing.Point(120, 165);
            this.button4_OperationDel.Name = "button4_OperationDel";
            this.button4_OperationDel.Size = new System.Drawing.Size(90, 30);
            this.button4_OperationDel.TabIndex = 2;
            this.button4_OperationDel.Text = "446 Cancella";
            this.button4_OperationDel.UseVisualStyleBackColor = true;
            this.button4_OperationDel.Click += new System.EventHandler(this.button4_OperationDel_Click);
            // 
            // button4_OperationAdd
            // 
            this.button4_OperationAdd.Location = new System.Drawing.Point(6, 165);
            this.button4_OperationAdd.Name = "button4_OperationAdd";
            this.button4_OperationAdd.Size = new System.Drawing.Size(90, 30);
            this.button4_OperationAdd.TabIndex = 1;
            this.button4_OperationAdd.Text = "880 Aggiungi";
            this.button4_OperationAdd.UseVisualStyleBackColor = true;
            this.button4_OperationAdd.Click += new System.EventHandler(this.button4_OperationAdd_Click);
            // 
            // groupBox4_Machine
            // 
            this.groupBox4_Machine.Controls.Add(this.textBox4_Serie);
            this.groupBox4_Machine.Controls.Add(this.textBox4_Machine);
            this.groupBox4_Machine.Location = new System.Drawing.Point(0, 0);
            this.groupBox4_Machine.Name = "groupBox4_Machine";
            this.groupBox4_Machine.Size = new System.Drawing.Size(209, 85);
            this.groupBox4_Machine.TabIndex = 0;
            this.groupBox4_Machine.TabStop = false;
            this.groupBox4_Machine.Text = "2109 Macchina";
            // 
            // textBox4_Serie
            // 
            this.textBox4_Serie.Enabled = false;
            this.textBox4_Serie.Location = new System.Drawing.Point(6, 51);
            this.textBox4_Serie.Name = "textBox4_Serie";
            this.textBox4_Serie.Size = new System.Drawing.Size(197, 20);
            this.textBox4_Serie.TabIndex = 1;
            // 
            // textBox4_Machine
            // 
            this.textBox4_Machine.Enabled = false;
            this.textBox4_Machine.Location = new System.Drawing.Point(6, 25);
            this.textBox4_Machine.Name = "textBox4_Machine";
            this.textBox4_Machine.Size = new System.Drawing.Size(197, 20);
            this.textBox4_Machine.TabIndex = 0;
            // 
            // wizardPage5
            // 
            this.wizardPage5.Controls.Add(this.groupBox5_Profile);
            this.wizardPage5.Controls.Add(this.groupBox5_Lav);
            this.wizardPage5.Controls.Add(this.groupBox5_File);
            this.wizardPage5.Controls.Add(this.groupBox5_Machine);
            this.wizardPage5.DescriptionText = "";
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Size = new System.Drawing.Size(594, 525);
            this.wizardPage5.Text = "Riepilogo informazioni";
            // 
            // groupBox5_Profile
            // 
            this.groupBox5_Profile.Controls.Add(this.textBox5_ProfileSerie);
            this.groupBox5_Profile.Controls.Add(this.groupBox5_ProfileCode);
            this.groupBox5_Profile.Controls.Add(this.label5_ProfileSerie);
            this.groupBox5_Profile.Location = new System.Drawing.Point(0, 91);
            this.groupBox5_Profile.Name = "groupBox5_Profile";
            this.groupBox5_Profile.Size = new System.Drawing.Size(594, 130);
            this.groupBox5_Profile.TabIndex = 2;
            this.groupBox5_Profile.TabStop = false;
            this.groupBox5_Profile.Text = "1951 Profilo";
            // 
            // textBox5_ProfileSerie
            // 
            this.textBox5_ProfileSerie.Enabled = false;
            this.textBox5_ProfileSerie.Location = new System.Drawing.Point(6, 49);
            this.textBox5_ProfileSerie.Name = "textBox5_ProfileSerie";
            this.textBox5_ProfileSerie.Size = new System.Drawing.Size(197, 20);
            this.textBox5_ProfileSerie.TabIndex = 1;
            // 
            // groupBox5_ProfileCode
            // 
            this.groupBox5_ProfileCode.Controls.Add(this.listBox5_ProfileCode);
            this.groupBox5_ProfileCode.Location = new System.Drawing.Point(212, 19);
            this.groupBox5_ProfileCode.Name = "groupBox5_ProfileCode";
            this.groupBox5_ProfileCode.Size = new System.Drawing.Size(376, 95);
            this.groupBox5_ProfileCode.TabIndex = 2;
            this.groupBox5_ProfileCode.TabStop = false;
            this.groupBox5_ProfileCode.Text = "2631 Codice";
            // 
            // listBox5_ProfileCode
            // 
            this.listBox5_ProfileCode.Enabled = false;
            this.listBox5_ProfileCode.FormattingEnabled = true;
            this.listBox5_ProfileCode.Location = new System.Drawing.Point(9, 19);
            this.listBox5_ProfileCode.MultiColumn = true;
            this.listBox5_ProfileCode.Name = "listBox5_ProfileCode";
            this.listBox5_ProfileCode.Size = new System.Drawing.Size(360, 56);
            this.listBox5_ProfileCode.TabIndex = 0;
            // 
            // label5_ProfileSerie
            // 
            this.label5_ProfileSerie.Location = new System.Drawing.Point(6, 25);
            this.label5_ProfileSerie.Name = "label5_ProfileSerie";
            this.label5_ProfileSerie.Size = new System.Drawing.Size(197, 21);
            this.label5_ProfileSerie.TabIndex = 0;
            this.label5_ProfileSerie.Text = "2630 Serie";
            this.label5_ProfileSerie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox5_Lav
            // 
            this.groupBox5_Lav.Controls.Add(this.textBox5_LavCode);
            this.groupBox5_Lav.Controls.Add(this.textBox5_LavTipo);
            this.groupBox5_Lav.Controls.Add(this.textBox5_LavRelAbs);
            this.groupBox5_Lav.Controls.Add(this.groupBox5_LavSymmetry);
            this.groupBox5_Lav.Location = new System.Drawing.Point(0, 227);
            this.groupBox5_Lav.Name = "groupBox5_Lav";
            this.groupBox5_Lav.Size = new System.Drawing.Size(594, 140);
            this.groupBox5_Lav.TabIndex = 3;
            this.groupBox5_Lav.TabStop = false;
            this.groupBox5_Lav.Text = "1952 Lavorazione";
            // 
            // textBox5_LavCode
            // 
            this.textBox5_LavCode.Enabled = false;
            this.textBox5_LavCode.Location = new System.Drawing.Point(20, 107);
            this.textBox5_LavCode.Name = "textBox5_LavCode";
            this.textBox5_LavCode.Size = new System.Drawing.Size(414, 20);
            this.textBox5_LavCode.TabIndex = 3;
            // 
            // textBox5_LavTipo
            // 
            this.textBox5_LavTipo.Enabled = false;
            this.textBox5_LavTipo.Location = new System.Drawing.Point(20, 81);
            this.textBox5_LavTipo.Name = "textBox5_LavTipo";
            this.textBox5_LavTipo.Size = new System.Drawing.Size(414, 20);
            this.textBox5_LavTipo.TabIndex = 2;
            // 
            // textBox5_LavRelAbs
            // 
            this.textBox5_LavRelAbs.Enabled = false;
            this.textBox5_LavRelAbs.Location = new System.Drawing.Point(20, 38);
            this.textBox5_LavRelAbs.Name = "textBox5_LavRelAbs";
            this.textBox5_LavRelAbs.Size = new System.Drawing.Size(132, 20);
            this.textBox5_LavRelAbs.TabIndex = 0;
            // 
            // groupBox5_LavSymmetry
            // 
            this.groupBox5_LavSymmetry.Controls.Add(this.textBox5_Symmetry);
            this.groupBox5_LavSymmetry.Location = new System.Drawing.Point(212, 19);
            this.groupBox5_LavSymmetry.Name = "groupBox5_LavSymmetry";
            this.groupBox5_LavSymmetry.Size = new System.Drawing.Size(222, 47);
            this.groupBox5_LavSymmetry.TabIndex = 1;
            this.groupBox5_LavSymmetry.TabStop = false;
            this.groupBox5_LavSymmetry.Text = "2636 Gestione simmetrie";
            // 
            // textBox5_Symmetry
            // 
            this.textBox5_Symmetry.Enabled = false;
            this.textBox5_Symmetry.Location = new System.Drawing.Point(9, 19);
            this.textBox5_Symmetry.Name = "textBox5_Symmetry";
            this.textBox5_Symmetry.Size = new System.Drawing.Size(200, 20);
            this.textBox5_Symmetry.TabIndex = 0;
            // 
            // groupBox5_File
            // 
            this.groupBox5_File.Controls.Add(this.textBox5_FileName);
            this.groupBox5_File.Controls.Add(this.textBox5_FileDescr);
            this.groupBox5_File.Location = new System.Drawing.Point(215, 0);
            this.groupBox5_File.Name = "groupBox5_File";
            this.groupBox5_File.Size = new System.Drawing.Size(379, 85);
            this.groupBox5_File.TabIndex = 1;
            this.groupBox5_File.TabStop = false;
            this.groupBox5_File.Text = "2629 Nome MRX";
            // 
            // textBox5_FileName
            // 
            this.textBox5_FileName.Enabled = false;
            this.textBox5_FileName.Location = new System.Drawing.Point(6, 25);
            this.textBox5_FileName.Name = "textBox5_FileName";
            this.textBox5_FileName.Size = new System.Drawing.Size(132, 20);
            this.textBox5_FileName.TabIndex = 0;
            // 
            // textBox5_FileDescr
            // 
            this.textBox5_FileDescr.Enabled = false;
            this.textBox5_FileDescr.Location = new System.Drawing.Point(6, 51);
            this.textBox5_FileDescr.Name = "textBox5_FileDescr";
            this.textBox5_FileDescr.Size = new System.Drawing.Size(360, 20);
            this.textBox5_FileDescr.TabIndex = 1;
            // 
            // groupBox5_Machine
            // 
            this.groupBox5_Machine.Controls.Add(this.textBox5_Serie);
            this.groupBox5_Machine.Controls.Add(this.textBox5_Machine);
            this.groupBox5_Machine.Location = new System.Drawing.Point(0, 0);
            this.groupBox5_Machine.Name = "groupBox5_Machine";
            this.groupBox5_Machine.Size = new System.Drawing.Size(209, 85);
            this.groupBox5_Machine.TabIndex = 0;
            this.groupBox5_Machine.TabStop = false;
            this.groupBox5_Machine.Text = "2109 Macchina";
            // 
            // textBox5_Serie
            // 
            this.textBox5_Serie.Enabled = false;
            this.textBox5_Serie.Location = new System.Drawing.Point(6, 51);
            this.textBox5_Serie.Name = "textBox5_Serie";
            this.textBox5_Serie.Size = new System.Drawing.Size(197, 20);
            this.textBox5_Serie.TabIndex = 1;
            // 
            // textBox5_Machine
            // 
            this.textBox5_Machine.Enabled = false;
            this.textBox5_Machine.Location = new System.Drawing.Point(6, 25);
            this.textBox5_Machine.Name = "textBox5_Machine";
            this.textBox5_Machine.Size = new System.Drawing.Size(197, 20);
            this.textBox5_Machine.TabIndex = 0;
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.groupBox2_Profile);
            this.wizardPage2.Controls.Add(groupBox2_File);
            this.wizardPage2.Controls.Add(this.groupBox2_Machine);
            this.wizardPage2.DescriptionText = "";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(594, 525);
            this.wizardPage2.Text = "Definizione Profili";
            this.wizardPage2.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPage2_PageValidating);
            // 
            // groupBox2_Profile
            // 
            this.groupBox2_Profile.Controls.Add(this.textBox2_ProfileSerie);
            this.groupBox2_Profile.Controls.Add(this.pictureBox2_ProfileDXF);
            this.groupBox2_Profile.Controls.Add(this.groupBox2_ProfileCode);
            this.groupBox2_Profile.Controls.Add(this.label2_ProfileSerie);
            this.groupBox2_Profile.Location = new System.Drawing.Point(0, 91);
            this.groupBox2_Profile.Name = "groupBox2_Profile";
            this.groupBox2_Profile.Size = new System.Drawing.Size(594, 300);
            this.groupBox2_Profile.TabIndex = 2;
            this.groupBox2_Profile.TabStop = false;
            this.groupBox2_Profile.Text = "1951 Profilo";
            // 
            // textBox2_ProfileSerie
            // 
            this.textBox2_ProfileSerie.Enabled = false;
            this.textBox2_ProfileSerie.Location = new System.Drawing.Point(29, 50);
            this.textBox2_ProfileSerie.Name = "textBox2_ProfileSerie";
            this.textBox2_ProfileSerie.Size = new System.Drawing.Size(200, 20);
            this.textBox2_ProfileSerie.TabIndex = 1;
            // 
            // pictureBox2_ProfileDXF
            // 
            this.pictureBox2_ProfileDXF.Location = new System.Drawing.Point(329, 23);
            this.pictureBox2_ProfileDXF.Name = "pictureBox2_ProfileDXF";
            this.pictureBox2_ProfileDXF.Size = new System.Drawing.Size(255, 252);
            this.pictureBox2_ProfileDXF.TabIndex = 8;
            this.pictureBox2_ProfileDXF.TabStop = false;
            // 
            // groupBox2_ProfileCode
            // 
            this.groupBox2_ProfileCode.Controls.Add(this.listView2_ProfileCodeDescr);
            this.groupBox2_ProfileCode.Controls.Add(this.button2_ProfileCodeDel);
            this.groupBox2_ProfileCode.Controls.Add(this.button2_ProfileCodeAdd);
            this.groupBox2_ProfileCode.Location = new System.Drawing.Point(23, 85);
            this.groupBox2_ProfileCode.Name = "groupBox2_ProfileCode";
            this.groupBox2_ProfileCode.Size = new System.Drawing.Size(297, 193);
            this.groupBox2_ProfileCode.TabIndex = 2;
            this.groupBox2_ProfileCode.TabStop = false;
            this.groupBox2_ProfileCode.Text = "2631 Codice";
            // 
            // listView2_ProfileCodeDescr
            // 
            this.listView2_ProfileCodeDescr.FullRowSelect = true;
            this.listView2_ProfileCodeDescr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView2_ProfileCodeDescr.HideSelection = false;
            this.listView2_ProfileCodeDescr.LabelWrap = false;
            this.listView2_ProfileCodeDescr.Location = new System.Drawing.Point(8, 22);
            this.listView2_ProfileCodeDescr.MultiSelect = false;
            this.listView2_ProfileCodeDescr.Name = "listView2_ProfileCodeDescr";
            this.listView2_ProfileCodeDescr.Size = new System.Drawing.Size(283, 120);
            this.listView2_ProfileCodeDescr.TabIndex = 0;
            this.listView2_ProfileCodeDescr.UseCompatibleStateImageBehavior = false;
            this.listView2_ProfileCodeDescr.View = System.Windows.Forms.View.Details;
            this.listView2_ProfileCodeDescr.SelectedIndexChanged += new System.EventHandler(this.listView2_ProfileCodeDescr_SelectedIndexChanged);
            // 
            // button2_ProfileCodeDel
            // 
            this.button2_ProfileCodeDel.Location = new System.Drawing.Point(126, 151);
            this.button2_ProfileCodeDel.Name = "button2_ProfileCodeDel";
            this.button2_ProfileCodeDel.Size = new System.Drawing.Size(90, 30);
            this.button2_ProfileCodeDel.TabIndex = 2;
            this.button2_ProfileCodeDel.Text = "446 Cancella";
            this.button2_ProfileCodeDel.UseVisualStyleBackColor = true;
            this.button2_ProfileCodeDel.Click += new System.EventHandler(this.button2_ProfileCodeDel_Click);
            // 
            // button2_ProfileCodeAdd
            // 
            this.button2_ProfileCodeAdd.Location = new System.Drawing.Point(6, 151);
            this.button2_ProfileCodeAdd.Name = "button2_ProfileCodeAdd";
            this.button2_ProfileCodeAdd.Size = new System.Drawing.Size(90, 30);
            this.button2_ProfileCodeAdd.TabIndex = 1;
            this.button2_ProfileCodeAdd.Text = "880 Aggiungi";
            this.button2_ProfileCodeAdd.UseVisualStyleBackColor = true;
            this.button2_ProfileCodeAdd.Click += new System.EventHandler(this.button2_ProfileCodeAdd_Click);
            // 
            // label2_ProfileSerie
            // 
            this.label2_ProfileSerie.Location = new System.Drawing.Point(29, 26);
            this.label2_ProfileSerie.Name = "label2_ProfileSerie";
            this.label2_ProfileSerie.Size = new System.Drawing.Size(200, 21);
            this.label2_ProfileSerie.TabIndex = 0;
            this.label2_ProfileSerie.Text = "2630 Serie";
            this.label2_ProfileSerie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2_Machine
            // 
            this.groupBox2_Machine.Controls.Add(this.textBox2_Serie);
            this.groupBox2_Machine.Controls.Add(this.textBox2_Machine);
            this.groupBox2_Machine.Location = new System.Drawing.Point(0, 0);
            this.groupBox2_Machine.Name = "groupBox2_Machine";
            this.groupBox2_Machine.Size = new System.Drawing.Size(209, 85);
            this.groupBox2_Machine.TabIndex = 0;
            this.groupBox2_Machine.TabStop = false;
            this.groupBox2_Machine.Text = "2109 Macchina";
            // 
            // textBox2_Serie
            // 
            this.textBox2_Serie.Enabled = false;
            this.textBox2_Serie.Location = new System.Drawing.Point(6, 51);
            this.textBox2_Serie.Name = "textBox2_Serie";
            this.textBox2_Serie.Size = new System.Drawing.Size(197, 20);
            this.textBox2_Serie.TabIndex = 1;
            // 
            // textBox2_Machine
            // 
            this.textBox2_Machine.Enabled = false;
            this.textBox2_Machine.Location = new System.Drawing.Point(6, 25);
            this.textBox2_Machine.Name = "textBox2_Machine";
            this.textBox2_Machine.Size = new System.Drawing.Size(197, 20);
            this.textBox2_Machine.TabIndex = 0;
            // 
            // WizardMRX_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(626, 650);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "WizardMRX_Form";
            this.Text = "Creazione File MRX";
            this.Load += new System.EventHandler(this.WizardMRX_Form_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizardMRX_Form_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardMRX_Form_FormClosing);
            groupBox3_File.ResumeLayout(false);
            groupBox3_File.PerformLayout();
            groupBox4_File.ResumeLayout(false);
            groupBox4_File.PerformLayout();
            groupBox2_File.ResumeLayout(false);
            groupBox2_File.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.groupBox1_Serie.ResumeLayout(false);
            this.groupBox1_Machine.ResumeLayout(false);
            this.groupBox1_File.ResumeLayout(false);
            this.groupBox1_File.PerformLayout();
            this.wizardPage3.ResumeLayout(false);
            this.groupBox3_Machine.ResumeLayout(false);
            this.groupBox3_Machine.PerformLayout();
            this.groupBox3_Lav.ResumeLayout(false);
            this.groupBox3_Symmetry.ResumeLayout(false);
            this.wizardPage4.ResumeLayout(false);
            this.groupBox4_Parameter.ResumeLayout(false);
            this.groupBox4_Operation.ResumeLayout(false);
            this.groupBox4_Machine.ResumeLayout(false);
            this.groupBox4_Machine.PerformLayout();
            this.wizardPage5.ResumeLayout(false);
            this.groupBox5_Profile.ResumeLayout(false);
            this.groupBox5_Profile.PerformLayout();
            this.groupBox5_ProfileCode.ResumeLayout(false);
            this.groupBox5_Lav.ResumeLayout(false);
            this.groupBox5_Lav.PerformLayout();
            this.groupBox5_LavSymmetry.ResumeLayout(false);
            this.groupBox5_LavSymmetry.PerformLayout();
            this.groupBox5_File.ResumeLayout(false);
            this.groupBox5_File.PerformLayout();
            this.groupBox5_Machine.ResumeLayout(false);
            this.groupBox5_Machine.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.groupBox2_Profile.ResumeLayout(false);
            this.groupBox2_Profile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_ProfileDXF)).EndInit();
            this.groupBox2_ProfileCode.ResumeLayout(false);
            this.groupBox2_Machine.ResumeLayout(false);
            this.groupBox2_Machine.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}

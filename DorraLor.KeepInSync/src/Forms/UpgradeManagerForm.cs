/*
 * Provides an abstract dialog that lists upgrades in a grid bound to an upgrade collection, lets
 * the user tick which ones to install, and shows the total size of the ticked entries. Derived
 * forms supply the title and button text and image through protected properties and the abstract
 * Translate, which the constructor calls once after binding. Ticking a checkbox commits the edit
 * and recalculates the size label, and selecting a row shows that row's notes. The caller reads
 * DialogResult: OK, Retry with every entry re-ticked, or any other close only after the user
 * confirms it.
 */
namespace DorraLor.KeepInSync.Forms
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    public abstract class UpgradeManagerForm : Form
    {
        private IContainer components = null;
        private Label _lblTitle;
        private DataGridView _dgvUpgrades;
        private Label _lblUpgradesSize;
        private Button _btnUpgrades;
        private TextBox _txbUpgradeDescription;
        /// <summary>
        /// This is the grid's only link to the data. SetUpgradesSelectedSize and the Retry handler
        /// read the collection back through its DataSource and skip their work unless it is an
        /// ApplicationUpgradeEntryDataSourceCollection.
        /// </summary>
        private BindingSource bsUpgrades;
        private Button _btnRetry;
        private Button _btnCancel;
        private DataGridViewCheckBoxColumn toUpgradeDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;

        #region Protected Properties

        /// <summary>
        /// These properties expose designer controls whose text the designer leaves empty, so a
        /// derived Translate can fill them in.
        /// </summary>
        protected string TitleText
        {
            get { return _lblTitle.Text; }
            set { _lblTitle.Text = value; }
        }
        protected string UpgradeButtonText
        {
            get { return _btnUpgrades.Text; }
            set { _btnUpgrades.Text = value; }
        }
        protected Image UpgradeButtonImage
        {
            get { return _btnUpgrades.Image; }
            set { _btnUpgrades.Image = value; }
        }
        protected string UpgradeSizeText
        {
            get { return _lblUpgradesSize.Text; }
            set { _lblUpgradesSize.Text = value; }
        }

        #endregion

        #region Constructor

        public UpgradeManagerForm(Data.ApplicationUpgradeEntryDataSourceCollection upgrades)
        {
            InitializeComponent();
            // Replaces the design-time type set in InitializeComponent with the real collection.
            // Translate and the first size calculation run after this line so that they see the
            // data.
            this.bsUpgrades.DataSource = upgrades;
            Translate(upgrades.Count, upgrades.TotalUpgradeSize);
            SetUpgradesSelectedSize();

            // Handlers are attached only after binding and the first size calculation, so grid
            // events raised while binding do not reach them.
            _dgvUpgrades.SelectionChanged += new EventHandler(OnDgvUpgradesSelectionChanged);
            _dgvUpgrades.CellContentClick += new DataGridViewCellEventHandler(OnDgvUpgradesCellContentClick);

            _btnUpgrades.Click += new EventHandler(OnBtnUpgradesClick);
            _btnRetry.Click += new EventHandler(OnBtnRetryClick);
            _btnCancel.Click += new EventHandler(OnBtnCancelClick);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds up SetupFileSize, read as kilobytes, over ticked entries only. From 1024 upward the
        /// label shows megabytes with two decimals, so 1536 becomes 1.50 MB while 900 stays 900 KB.
        /// With nothing ticked it shows 0 KB.
        /// </summary>
        private void SetUpgradesSelectedSize()
        {
            int sizeInKiloBytes = 0;
            Data.ApplicationUpgradeEntryDataSourceCollection coll = bsUpgrades.DataSource as Data.ApplicationUpgradeEntryDataSourceCollection;
            if (coll != null)
            {
                foreach (Data.ApplicationUpgradeEntryDataSource entry in coll)
                {
                    if (entry.ToUpgrade)
                    {
                        sizeInKiloBytes += entry.Source.SetupFileSize;
                    }
                }
            }
            if (sizeInKiloBytes >= 1024)
            {
                UpgradeSizeText = Globalization.Translator.Translate("UPGRADEMANAGERFORM_LBLSIZE", new Core.Globalization.FENLERENTranslator.Argument("SIZE", (sizeInKiloBytes / 1024.0).ToString("F2")), new Core.Globalization.FENLERENTranslator.Argument("UM", "MB"));
            }
            else
            {
                UpgradeSizeText = Globalization.Translator.Translate("UPGRADEMANAGERFORM_LBLSIZE", new Core.Globalization.FENLERENTranslator.Argument("SIZE", sizeInKiloBytes), new Core.Globalization.FENLERENTranslator.Argument("UM", "KB"));
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called from the base constructor, so it runs before any derived constructor body and
        /// cannot rely on fields that body sets.
        /// </summary>
        protected abstract void Translate(int upgradesCount, long upgradesSize);

        #endregion

        #region Protected Override Methods

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // OK and Retry close without asking. Cancel, the close box or any other result opens a
            // Yes/No confirmation first.
            if (this.DialogResult != DialogResult.OK && this.DialogResult != DialogResult.Retry)
            {
                try
                {
                    Utils.MessageBoxExLib.MessageBoxEx messageBox = Utils.MessageBoxExLib.MessageBoxExManager.CreateMessageBox("CANCELUPGRADE");
                    messageBox.Caption = Globalization.Translator.TranslateMessageBoxCaptionOnCancelUpgrade();
                    messageBox.Text = Globalization.Translator.TranslateMessageBoxTextOnCancelUpgrade();
                    messageBox.Icon = Utils.MessageBoxExLib.MessageBoxExIcon.Question;
                    Utils.MessageBoxExLib.MessageBoxExButton button;
                    button = new Utils.MessageBoxExLib.MessageBoxExButton();
                    button.Text = Globalization.Translator.TranslateMessageBoxButtonOnYes();
                    button.Value = "YES";
                    messageBox.AddButton(button);
                    button = new Utils.MessageBoxExLib.MessageBoxExButton();
                    button.Text = Globalization.Translator.TranslateMessageBoxButtonOnNo();
                    button.Value = "NO";
                    button.IsCancelButton = true;
                    button.IsDefaultButton = true;
                    messageBox.AddButton(button);
                    // Only an explicit YES lets the form close. NO, which is also the cancel and
                    // default button, or any other returned value keeps the form open.
                    switch (messageBox.Show(this))
                    {
                        case "NO":
                            {
                                e.Cancel = true;
                                break;
                            }
                        case "YES":
                            {
                                e.Cancel = false;
                                break;
                            }
                        default:
                            {
                                e.Cancel = true;
                                break;
                            }
                    }
                }
                finally
                {
                    // The named box is removed even if showing it failed, and any error from
                    // removing it is swallowed so that closing continues.
                    try { Utils.MessageBoxExLib.MessageBoxExManager.DeleteMessageBox("CANCELUPGRADE"); }
                    catch { }
                }
            }
            base.OnFormClosing(e);
        }

        #endregion

        #region Event Handlers Methods

        private void OnDgvUpgradesSelectionChanged(Object sender, EventArgs e)
        {
            Data.ApplicationUpgradeEntryDataSource upgrade = bsUpgrades.Current as Data.ApplicationUpgradeEntryDataSource;
            if (upgrade != null)
                _txbUpgradeDescription.Text = upgrade.Source.Notes;
        }

        private void OnDgvUpgradesCellContentClick(Object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox change stays pending in the cell until it is committed. Committing here
            // pushes it into ToUpgrade at once, so the size label updates without the user leaving
            // the cell.
            if (_dgvUpgrades.IsCurrentRowDirty)
            {
                _dgvUpgrades.CommitEdit(DataGridViewDataErrorContexts.Commit);
                SetUpgradesSelectedSize();
            }
        }

        private void OnBtnUpgradesClick(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnBtnCancelClick(Object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Every entry is marked for upgrade before closing, so a caller reading the collection
        /// after Retry finds all of them ticked. Retry also skips the cancel prompt.
        /// </summary>
        private void OnBtnRetryClick(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            Data.ApplicationUpgradeEntryDataSourceCollection coll = bsUpgrades.DataSource as Data.ApplicationUpgradeEntryDataSourceCollection;
            if (coll != null)
            {
                foreach (Data.ApplicationUpgradeEntryDataSource entry in coll)
                {
                    entry.ToUpgrade = true;
                }
            }
            Close();
        }

        #endregion

        #region IDispose Pattern Methods

        protected override void Dispose(bool disposing)
        {
            // components holds the BindingSource created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        #region Private Methods

        /// <summary>
        /// The grid's fixed columns are bound by the names ToUpgrade and Description, and
        /// auto-generation is off, so the entry type must keep those property names. The
        /// description column is read-only, which leaves only the checkbox editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeManagerForm));
            this._lblTitle = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox pbxNetwork = new System.Windows.Forms.PictureBox();
            this._dgvUpgrades = new System.Windows.Forms.DataGridView();
            this.toUpgradeDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsUpgrades = new System.Windows.Forms.BindingSource(this.components);
            this._lblUpgradesSize = new System.Windows.Forms.Label();
            this._btnUpgrades = new System.Windows.Forms.Button();
            System.Windows.Forms.Label lblUpgradeDescription = new System.Windows.Forms.Label();
            this._txbUpgradeDescription = new System.Windows.Forms.TextBox();
            this._btnRetry = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(pbxNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvUpgrades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUpgrades)).BeginInit();
            this.SuspendLayout();
            // 
            // _pbxNetwork
            // 
            pbxNetwork.ErrorImage = null;
            pbxNetwork.Image = global::DorraLor.KeepInSync.Properties.Resources.earth_network;
            pbxNetwork.InitialImage = null;
            pbxNetwork.Location = new System.Drawing.Point(10, 10);
            pbxNetwork.Name = "_pbxNetwork";
            pbxNetwork.Size = new System.Drawing.Size(35, 35);
            pbxNetwork.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbxNetwork.TabIndex = 0;
            pbxNetwork.TabStop = false;
            // 
            // _lblUpgradeDescription
            // 
            lblUpgradeDescription.Location = new System.Drawing.Point(10, 300);
            lblUpgradeDescription.Name = "_lblUpgradeDescription";
            lblUpgradeDescription.Size = new System.Drawing.Size(475, 13);
            lblUpgradeDescription.TabIndex = 4;
            lblUpgradeDescription.Text = "LBLUPGRADEDESCRIPTION";
            // 
            // _lblTitle
            // 
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(50, 10);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(435, 35);
            this._lblTitle.TabIndex = 0;
            this._lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _dgvUpgrades
            // 
            this._dgvUpgrades.AllowUserToAddRows = false;
            this._dgvUpgrades.AllowUserToDeleteRows = false;
            this._dgvUpgrades.AllowUserToResizeColumns = false;
            this._dgvUpgrades.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            this._dgvUpgrades.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._dgvUpgrades.AutoGenerateColumns = false;
            this._dgvUpgrades.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._dgvUpgrades.BackgroundColor = System.Drawing.SystemColors.Control;
            this._dgvUpgrades.CausesValidation = false;
            this._dgvUpgrades.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this._dgvUpgrades.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this._dgvUpgrades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvUpgrades.ColumnHeadersVisible = false;
            this._dgvUpgrades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.toUpgradeDataGridViewCheckBoxColumn,
            this.descriptionDataGridViewTextBoxColumn});
            this._dgvUpgrades.DataSource = this.bsUpgrades;
            this._dgvUpgrades.Location = new System.Drawing.Point(10, 50);
            this._dgvUpgrades.MultiSelect = false;
            this._dgvUpgrades.Name = "_dgvUpgrades";
            this._dgvUpgrades.RowHeadersVisible = false;
            this._dgvUpgrades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvUpgrades.ShowCellErrors = false;
            this._dgvUpgrades.ShowCellToolTips = false;
            this._dgvUpgrades.ShowEditingIcon = false;
            this._dgvUpgrades.ShowRowErrors = false;
            this._dgvUpgrades.Size = new System.Drawing.Size(475, 200);
            this._dgvUpgrades.TabIndex = 1;
            // 
            // toUpgradeDataGridViewCheckBoxColumn
            // 
            this.toUpgradeDataGridViewCheckBoxColumn.DataPropertyName = "ToUpgrade";
            this.toUpgradeDataGridViewCheckBoxColumn.HeaderText = "";
            this.toUpgradeDataGridViewCheckBoxColumn.Name = "toUpgradeDataGridViewCheckBoxColumn";
            this.toUpgradeDataGridViewCheckBoxColumn.Width = 25;
            // 
            // descriptionDataGridViewTextBoxColumn
            // 
            this.descriptionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            this.descriptionDataGridViewTextBoxColumn.HeaderText = "";
            this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bsUpgrades
            // 
            this.bsUpgrades.DataSource = typeof(Data.ApplicationUpgradeEntryDataSource);
            // 
            // _lblUpgradesSize
            // 
            this._lblUpgradesSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblUpgradesSize.Location = new System.Drawing.Point(10, 255);
            this._lblUpgradesSize.Name = "_lblUpgradesSize";
            this._lblUpgradesSize.Size = new System.Drawing.Size(270, 40);
            this._lblUpgradesSize.TabIndex = 2;
            this._lblUpgradesSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnUpgrades
            // 
            this._btnUpgrades.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnUpgrades.Location = new System.Drawing.Point(285, 255);
            this._btnUpgrades.Name = "_btnUpgrades";
            this._btnUpgrades.Size = new System.Drawing.Size(200, 40);
            this._btnUpgrades.TabIndex = 3;
            this._btnUpgrades.UseVisualStyleBackColor = true;
            // 
            // _txbUpgradeDescription
            // 
            this._txbUpgradeDescription.Location = new System.Drawing.Point(10, 315);
            this._txbUpgradeDescription.Multiline = true;
            this._txbUpgradeDescription.Name = "_txbUpgradeDescription";
            this._txbUpgradeDescription.ReadOnly = true;
            this._txbUpgradeDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txbUpgradeDescription.Size = new System.Drawing.Size(475, 100);
            this._txbUpgradeDescription.TabIndex = 5;
            // 
            // _btnRetry
            // 
            this._btnRetry.Location = new System.Drawing.Point(70, 440);
            this._btnRetry.Name = "_btnRetry";
            this._btnRetry.Size = new System.Drawing.Size(150, 23);
            this._btnRetry.TabIndex = 6;
            this._btnRetry.Text = "BTNRETRY";
            this._btnRetry.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(275, 440);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(150, 23);
            this._btnCancel.TabIndex = 7;
            this._btnCancel.Text = "BTNCANCEL";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // UpgradeManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 474);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnRetry);
            this.Controls.Add(this._txbUpgradeDescription);
            this.Controls.Add(lblUpgradeDescription);
            this.Controls.Add(this._btnUpgrades);
            this.Controls.Add(this._lblUpgradesSize);
            this.Controls.Add(this._dgvUpgrades);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(pbxNetwork);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(pbxNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvUpgrades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUpgrades)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.KeepInSync.Data;
namespace DorraLor.KeepInSync.Forms
{
    partial class UpgradeResultForm
    {
        private IContainer components;
        private Label _lblTitle;
        private PictureBox _pbxUpgradesSuccess;
        private Label _lblUpgradesSuccess;
        private PictureBox _pbxUpgradesFailure;
        private Label _lblUpgradesFailure;
        private DataGridView _dgvUpgrades;
        private Button _btnClose;
        private BindingSource bsUpgrades;
        private DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
        private DataGridViewImageColumn downloadImageDataGridViewImageColumn;
        private DataGridViewImageColumn distributeImageDataGridViewImageColumn;
        private DataGridViewImageColumn installImageDataGridViewImageColumn;
        private PictureBox _pbxUpgradesNotDone;
        private Label _lblUpgradesNotDone;
        #region Properties
        private readonly DateTime _resultTimestamp = DateTime.MinValue;
        public DateTime ResultTimestamp
        {
            get
            {
                return _resultTimestamp;
            }
        }
        #endregion

        #region Constructor
        public UpgradeResultForm(ApplicationUpgradeResultDataSourceCollection upgrades, DateTime timestamp)
        {
            InitializeComponent();

            _resultTimestamp = timestamp;

            Globalization.Translator.Translate("UPGRADERESULTFORM_", this, true);

            Globalization.Translator.Translate("UPGRADERESULTFORM_", _dgvUpgrades);

            _lblTitle.Text = Globalization.Translator.Translate("UPGRADERESULTFORM_LBLTEXT",
                new Core.Globalization.FENLERENTranslator.Argument("DATE", _resultTimestamp.ToShortDateString()),
                new Core.Globalization.FENLERENTranslator.Argument("TIME", _resultTimestamp.ToShortTimeString()));

            bsUpgrades.DataSource = upgrades;

            _dgvUpgrades.CellMouseDoubleClick += OnDgvUpgradesCellMouseDoubleClick;

            _btnClose.Click += OnBtnCloseClick;
        }
        #endregion

        #region Event handlers
        private void OnDgvUpgradesCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < bsUpgrades.Count)
            {
                ApplicationUpgradeResultDataSource source = bsUpgrades[e.RowIndex] as ApplicationUpgradeResultDataSource;

                if (source != null)
                {
                    ApplicationUpgradeEntry upgrade = source.Source;

                    switch (e.ColumnIndex)
                    {
                        case 1:
                            if (upgrade.IsDownloadFailed)
                                Core.Forms.FENLERENMessageBox.Show(
                                    Globalization.Translator.Translate("UPGRADERESULTFORM_UPGRADEFAILUREONDOWNLOAD"),
                                    upgrade.DownloadError);
                            break;
                        case 2:
                            if (upgrade.IsDistributeFailed)
                                Core.Forms.FENLERENMessageBox.Show(
                                    Globalization.Translator.Translate("UPGRADERESULTFORM_UPGRADEFAILUREONDISTRIBUTION"),
                                    upgrade.DistributionError);
                            break;
                        case 3:
                            if (upgrade.IsInstallationFailed)
                                Core.Forms.FENLERENMessageBox.Show(
                                    Globalization.Translator.Translate("UPGRADERESULTFORM_UPGRADEFAILUREONINSTALLATION"),
                                    upgrade.InstallationError);
                            break;
                    }
                }
            }
        }

        private void OnBtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Dispose Method
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeResultForm));
            this._lblTitle = new System.Windows.Forms.Label();
            this._pbxUpgradesSuccess = new System.Windows.Forms.PictureBox();
            this._lblUpgradesSuccess = new System.Windows.Forms.Label();
            this._pbxUpgradesFailure = new System.Windows.Forms.PictureBox();
            this._lblUpgradesFailure = new System.Windows.Forms.Label();
            this._lblUpgradesNotDone = new System.Windows.Forms.Label();
            this._pbxUpgradesNotDone = new System.Windows.Forms.PictureBox();
            this._dgvUpgrades = new System.Windows.Forms.DataGridView();
            this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.downloadImageDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.distributeImageDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.installImageDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.bsUpgrades = new System.Windows.Forms.BindingSource(this.components);
            this._btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._pbxUpgradesSuccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxUpgradesFailure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxUpgradesNotDone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvUpgrades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUpgrades)).BeginInit();
            this.SuspendLayout();
            //
            // _lblTitle
            //
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(10, 10);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(475, 35);
            this._lblTitle.TabIndex = 0;
            this._lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _pbxUpgradesSuccess
            //
            this._pbxUpgradesSuccess.ErrorImage = null;
            this._pbxUpgradesSuccess.Image = global::DorraLor.KeepInSync.Properties.Resources.ok;
            this._pbxUpgradesSuccess.InitialImage = null;
            this._pbxUpgradesSuccess.Location = new System.Drawing.Point(10, 255);
            this._pbxUpgradesSuccess.Name = "_pbxUpgradesSuccess";
            this._pbxUpgradesSuccess.Size = new System.Drawing.Size(20, 20);
            this._pbxUpgradesSuccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._pbxUpgradesSuccess.TabIndex = 8;
            this._pbxUpgradesSuccess.TabStop = false;
            //
            // _lblUpgradesSuccess
            //
            this._lblUpgradesSuccess.Location = new System.Drawing.Point(35, 255);
            this._lblUpgradesSuccess.Name = "_lblUpgradesSuccess";
            this._lblUpgradesSuccess.Size = new System.Drawing.Size(450, 20);
            this._lblUpgradesSuccess.TabIndex = 9;
            this._lblUpgradesSuccess.Text = "LBLUPGRADESUCCESS";
            this._lblUpgradesSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _pbxUpgradesFailure
            //
            this._pbxUpgradesFailure.ErrorImage = null;
            this._pbxUpgradesFailure.Image = global::DorraLor.KeepInSync.Properties.Resources.error;
            this._pbxUpgradesFailure.InitialImage = null;
            this._pbxUpgradesFailure.Location = new System.Drawing.Point(10, 275);
            this._pbxUpgradesFailure.Name = "_pbxUpgradesFailure";
            this._pbxUpgradesFailure.Size = new System.Drawing.Size(20, 20);
            this._pbxUpgradesFailure.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._pbxUpgradesFailure.TabIndex = 10;
            this._pbxUpgradesFailure.TabStop = false;
            //
            // _lblUpgradesFailure
            //
            this._lblUpgradesFailure.Location = new System.Drawing.Point(35, 275);
            this._lblUpgradesFailure.Name = "_lblUpgradesFailure";
            this._lblUpgradesFailure.Size = new System.Drawing.Size(450, 20);
            this._lblUpgradesFailure.TabIndex = 11;
            this._lblUpgradesFailure.Text = "LBLUPGRADEFAILURE";
            this._lblUpgradesFailure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _lblUpgradesNotDone
            //
            this._lblUpgradesNotDone.Location = new System.Drawing.Point(35, 295);
            this._lblUpgradesNotDone.Name = "_lblUpgradesNotDone";
            this._lblUpgradesNotDone.Size = new System.Drawing.Size(450, 20);
            this._lblUpgradesNotDone.TabIndex = 13;
            this._lblUpgradesNotDone.Text = "LBLUPGRADENOTDONE";
            this._lblUpgradesNotDone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _pbxUpgradesNotDone
            //
            this._pbxUpgradesNotDone.ErrorImage = null;
            this._pbxUpgradesNotDone.Image = global::DorraLor.KeepInSync.Properties.Resources.bullet_yellow;
            this._pbxUpgradesNotDone.InitialImage = null;
            this._pbxUpgradesNotDone.Location = new System.Drawing.Point(10, 295);
            this._pbxUpgradesNotDone.Name = "_pbxUpgradesNotDone";
            this._pbxUpgradesNotDone.Size = new System.Drawing.Size(20, 20);
            this._pbxUpgradesNotDone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._pbxUpgradesNotDone.TabIndex = 12;
            this._pbxUpgradesNotDone.TabStop = false;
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvUpgrades.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this._dgvUpgrades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvUpgrades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.descriptionDataGridViewTextBoxColumn,
                this.downloadImageDataGridViewImageColumn,
                this.distributeImageDataGridViewImageColumn,
                this.installImageDataGridViewImageColumn});
            this._dgvUpgrades.DataSource = this.bsUpgrades;
            this._dgvUpgrades.Location = new System.Drawing.Point(10, 50);
            this._dgvUpgrades.MultiSelect = false;
            this._dgvUpgrades.Name = "_dgvUpgrades";
            this._dgvUpgrades.ReadOnly = true;
            this._dgvUpgrades.RowHeadersVisible = false;
            this._dgvUpgrades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvUpgrades.ShowCellErrors = false;
            this._dgvUpgrades.ShowCellToolTips = false;
            this._dgvUpgrades.ShowEditingIcon = false;
            this._dgvUpgrades.ShowRowErrors = false;
            this._dgvUpgrades.Size = new System.Drawing.Size(475, 200);
            this._dgvUpgrades.TabIndex = 1;
            //
            // descriptionDataGridViewTextBoxColumn
            //
            this.descriptionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            this.descriptionDataGridViewTextBoxColumn.HeaderText = "GVCDESCRIPTION";
            this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            //
            // downloadImageDataGridViewImageColumn
            //
            this.downloadImageDataGridViewImageColumn.DataPropertyName = "DownloadImage";
            this.downloadImageDataGridViewImageColumn.HeaderText = "GVCDOWNLOAD";
            this.downloadImageDataGridViewImageColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.downloadImageDataGridViewImageColumn.MinimumWidth = 75;
            this.downloadImageDataGridViewImageColumn.Name = "downloadImageDataGridViewImageColumn";
            this.downloadImageDataGridViewImageColumn.ReadOnly = true;
            this.downloadImageDataGridViewImageColumn.Width = 75;
            //
            // distributeImageDataGridViewImageColumn
            //
            this.distributeImageDataGridViewImageColumn.DataPropertyName = "DistributeImage";
            this.distributeImageDataGridViewImageColumn.HeaderText = "GVCDISTRIBUTION";
            this.distributeImageDataGridViewImageColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.distributeImageDataGridViewImageColumn.MinimumWidth = 75;
            this.distributeImageDataGridViewImageColumn.Name = "distributeImageDataGridViewImageColumn";
            this.distributeImageDataGridViewImageColumn.ReadOnly = true;
            this.distributeImageDataGridViewImageColumn.Width = 75;
            //
            // installImageDataGridViewImageColumn
            //
            this.installImageDataGridViewImageColumn.DataPropertyName = "InstallImage";
            this.installImageDataGridViewImageColumn.HeaderText = "GVCINSTALL";
            this.installImageDataGridViewImageColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.installImageDataGridViewImageColumn.MinimumWidth = 75;
            this.installImageDataGridViewImageColumn.Name = "installImageDataGridViewImageColumn";
            this.installImageDataGridViewImageColumn.ReadOnly = true;
            this.installImageDataGridViewImageColumn.Width = 75;
            //
            // bsUpgrades
            //
            this.bsUpgrades.DataSource = typeof(DorraLor.KeepInSync.Data.ApplicationUpgradeResultDataSource);
            //
            // _btnClose
            //
            this._btnClose.Location = new System.Drawing.Point(175, 335);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(150, 23);
            this._btnClose.TabIndex = 7;
            this._btnClose.Text = "BTNCLOSE";
            this._btnClose.UseVisualStyleBackColor = true;
            //
            // UpgradeResultForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 374);
            this.Controls.Add(this._lblUpgradesNotDone);
            this.Controls.Add(this._pbxUpgradesNotDone);
            this.Controls.Add(this._lblUpgradesFailure);
            this.Controls.Add(this._pbxUpgradesFailure);
            this.Controls.Add(this._lblUpgradesSuccess);
            this.Controls.Add(this._pbxUpgradesSuccess);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._dgvUpgrades);
            this.Controls.Add(this._lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeResultForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAPTION";
            ((System.ComponentModel.ISupportInitialize)(this._pbxUpgradesSuccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxUpgradesFailure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxUpgradesNotDone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvUpgrades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUpgrades)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

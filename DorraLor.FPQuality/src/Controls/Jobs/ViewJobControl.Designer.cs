namespace DorraLor.FPQuality.Controls.Jobs
{
    partial class ViewJobControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
            System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewJobControl));
            System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            this.dgvJobs = new System.Windows.Forms.DataGridView();
            this.bsJobs = new System.Windows.Forms.BindingSource(this.components);
            this.bnJobs = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorPrintItemPlan = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorViewItemCheck = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorPrintItemCheck = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmiHistoryCheckReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiJobHistoryCheckReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiJobItemHistoryCheckReport = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingNavigatorSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorExportItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorRefreshItem = new System.Windows.Forms.ToolStripButton();
            this.dgvtbcCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcCustomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.TopToolStripPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnJobs)).BeginInit();
            this.bnJobs.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigatorCountItem
            // 
            bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            bindingNavigatorCountItem.Size = new System.Drawing.Size(29, 22);
            bindingNavigatorCountItem.Text = "/ {0}";
            bindingNavigatorCountItem.ToolTipText = "BNLBLCOUNTITEM";
            // 
            // bindingNavigatorPositionItem
            // 
            bindingNavigatorPositionItem.AccessibleName = "Posizione";
            bindingNavigatorPositionItem.AutoSize = false;
            bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            bindingNavigatorPositionItem.Text = "0";
            bindingNavigatorPositionItem.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            bindingNavigatorPositionItem.ToolTipText = "BNTBXPOSITIONITEM";
            // 
            // bindingNavigatorSeparator
            // 
            bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorSeparator1
            // 
            bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorSeparator2
            // 
            bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveFirstItem
            // 
            bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveFirstItem.Text = "BNBTNMOVEFIRSTITEM";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMovePreviousItem.Text = "BNBTNMOVEPREVIOUSITEM";
            // 
            // bindingNavigatorMoveNextItem
            // 
            bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveNextItem.Text = "BNBTNMOVENEXTITEM";
            // 
            // bindingNavigatorMoveLastItem
            // 
            bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveLastItem.Text = "BNBTNMOVELASTITEM";
            // 
            // tscMain
            // 
            this.tscMain.BottomToolStripPanelVisible = false;
            // 
            // tscMain.ContentPanel
            // 
            this.tscMain.ContentPanel.Controls.Add(this.dgvJobs);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(500, 275);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.LeftToolStripPanelVisible = false;
            this.tscMain.Location = new System.Drawing.Point(0, 0);
            this.tscMain.Name = "tscMain";
            this.tscMain.RightToolStripPanelVisible = false;
            this.tscMain.Size = new System.Drawing.Size(500, 300);
            this.tscMain.TabIndex = 0;
            // 
            // tscMain.TopToolStripPanel
            // 
            this.tscMain.TopToolStripPanel.Controls.Add(this.bnJobs);
            // 
            // dgvJobs
            // 
            this.dgvJobs.AllowUserToAddRows = false;
            this.dgvJobs.AllowUserToDeleteRows = false;
            this.dgvJobs.AutoGenerateColumns = false;
            this.dgvJobs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvJobs.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvJobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvJobs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvtbcCode,
            this.dgvtbcName,
            this.dgvtbcDescription,
            this.dgvtbcCustomer,
            this.dgvtbcSite,
            this.dgvtbcStatus});
            this.dgvJobs.DataSource = this.bsJobs;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvJobs.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvJobs.Location = new System.Drawing.Point(0, 0);
            this.dgvJobs.MultiSelect = false;
            this.dgvJobs.Name = "dgvJobs";
            this.dgvJobs.ReadOnly = true;
            this.dgvJobs.RowHeadersVisible = false;
            this.dgvJobs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvJobs.Size = new System.Drawing.Size(500, 275);
            this.dgvJobs.TabIndex = 0;
            this.dgvJobs.SelectionChanged += new System.EventHandler(this.dgvJobs_SelectionChanged);
            // 
            // bsJobs
            // 
            this.bsJobs.DataSource = typeof(DorraLor.FPQuality.DataSources.JobDataSource);
            // 
            // bnJobs
            // 
            this.bnJobs.AddNewItem = null;
            this.bnJobs.BindingSource = this.bsJobs;
            this.bnJobs.CountItem = bindingNavigatorCountItem;
            this.bnJobs.CountItemFormat = "/ {0}";
            this.bnJobs.DeleteItem = null;
            this.bnJobs.Dock = System.Windows.Forms.DockStyle.None;
            this.bnJobs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            bindingNavigatorMoveFirstItem,
            bindingNavigatorMovePreviousItem,
            bindingNavigatorSeparator,
            bindingNavigatorPositionItem,
            bindingNavigatorCountItem,
            bindingNavigatorSeparator1,
            bindingNavigatorMoveNextItem,
            bindingNavigatorMoveLastItem,
            bindingNavigatorSeparator2,
            this.bindingNavigatorPrintItemPlan,
            this.bindingNavigatorViewItemCheck,
            this.bindingNavigatorPrintItemCheck,
            this.bindingNavigatorSeparator3,
            this.bindingNavigatorAddNewItem,
            this.bindingNavigatorExportItem,
            this.bindingNavigatorDeleteItem,
            this.bindingNavigatorRefreshItem});
            this.bnJobs.Location = new System.Drawing.Point(3, 0);
            this.bnJobs.MoveFirstItem = bindingNavigatorMoveFirstItem;
            this.bnJobs.MoveLastItem = bindingNavigatorMoveLastItem;
            this.bnJobs.MoveNextItem = bindingNavigatorMoveNextItem;
            this.bnJobs.MovePreviousItem = bindingNavigatorMovePreviousItem;
            this.bnJobs.Name = "bnJobs";
            this.bnJobs.PositionItem = bindingNavigatorPositionItem;
            this.bnJobs.Size = new System.Drawing.Size(226, 25);
            this.bnJobs.TabIndex = 0;
            // 
            // bindingNavigatorPrintItemPlan
            // 
            this.bindingNavigatorPrintItemPlan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorPrintItemPlan.Image = global::DorraLor.FPQuality.Properties.Resources.scroll_printer;
            this.bindingNavigatorPrintItemPlan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bindingNavigatorPrintItemPlan.Name = "bindingNavigatorPrintItemPlan";
            this.bindingNavigatorPrintItemPlan.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorPrintItemPlan.Text = "BNBTNPRINTITEMPLAN";
            this.bindingNavigatorPrintItemPlan.Visible = false;
            this.bindingNavigatorPrintItemPlan.Click += new System.EventHandler(this.bindingNavigatorPrintItemPlan_Click);
            // 
            // bindingNavigatorViewItemCheck
            // 
            this.bindingNavigatorViewItemCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorViewItemCheck.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard;
            this.bindingNavigatorViewItemCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bindingNavigatorViewItemCheck.Name = "bindingNavigatorViewItemCheck";
            this.bindingNavigatorViewItemCheck.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorViewItemCheck.Text = "BNBTNVIEWITEMCHECK";
            this.bindingNavigatorViewItemCheck.Visible = false;
            this.bindingNavigatorViewItemCheck.Click += new System.EventHandler(this.bindingNavigatorViewItemCheck_Click);
            // 
            // bindingNavigatorPrintItemCheck
            // 
            this.bindingNavigatorPrintItemCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorPrintItemCheck.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHistoryCheckReport,
            this.tsmiJobHistoryCheckReport,
            this.tsmiJobItemHistoryCheckReport});
            this.bindingNavigatorPrintItemCheck.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_printer;
            this.bindingNavigatorPrintItemCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bindingNavigatorPrintItemCheck.Name = "bindingNavigatorPrintItemCheck";
            this.bindingNavigatorPrintItemCheck.Size = new System.Drawing.Size(32, 22);
            this.bindingNavigatorPrintItemCheck.Text = "BNBTNPRINTITEMCHECK";
            this.bindingNavigatorPrintItemCheck.Visible = false;
            // 
            // tsmiHistoryCheckReport
            // 
            this.tsmiHistoryCheckReport.Name = "tsmiHistoryCheckReport";
            this.tsmiHistoryCheckReport.Size = new System.Drawing.Size(277, 22);
            this.tsmiHistoryCheckReport.Text = "TSMIHISTORYCHECKREPORT";
            this.tsmiHistoryCheckReport.Click += new System.EventHandler(this.tsmiHistoryCheckReport_Click);
            // 
            // tsmiJobHistoryCheckReport
            // 
            this.tsmiJobHistoryCheckReport.Name = "tsmiJobHistoryCheckReport";
            this.tsmiJobHistoryCheckReport.Size = new System.Drawing.Size(277, 22);
            this.tsmiJobHistoryCheckReport.Text = "TSMIJOBHISTORYCHECKREPORT";
            this.tsmiJobHistoryCheckReport.Click += new System.EventHandler(this.tsmiJobHistoryCheckReport_Click);
            // 
            // tsmiJobItemHistoryCheckReport
            // 
            this.tsmiJobItemHistoryCheckReport.Name = "tsmiJobItemHistoryCheckReport";
            this.tsmiJobItemHistoryCheckReport.Size = new System.Drawing.Size(277, 22);
            this.tsmiJobItemHistoryCheckReport.Text = "TSMIJOBITEMHISTORYCHECKREPORT";
            this.tsmiJobItemHistoryCheckReport.Click += new System.EventHandler(this.tsmiJobItemHistoryCheckReport_Click);
            // 
            // bindingNavigatorSeparator3
            // 
            this.bindingNavigatorSeparator3.Name = "bindingNavigatorSeparator3";
            this.bindingNavigatorSeparator3.Size = new System.Drawing.Size(6, 25);
            this.bindingNavigatorSeparator3.Visible = false;
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem.Image = global::DorraLor.FPQuality.Properties.Resources.import_job;
            this.bindingNavigatorAddNewItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorAddNewItem.Text = "BNBTNADDNEWITEM";
            this.bindingNavigatorAddNewItem.Visible = false;
            this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
            // 
            // bindingNavigatorExportItem
            // 
            this.bindingNavigatorExportItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorExportItem.Image = global::DorraLor.FPQuality.Properties.Resources.export_job;
            this.bindingNavigatorExportItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bindingNavigatorExportItem.Name = "bindingNavigatorExportItem";
            this.bindingNavigatorExportItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorExportItem.Text = "BNBTNEXPORTITEM";
            this.bindingNavigatorExportItem.Visible = false;
            this.bindingNavigatorExportItem.Click += new System.EventHandler(this.bindingNavigatorExportItem_Click);
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Image = global::DorraLor.FPQuality.Properties.Resources.delete_job;
            this.bindingNavigatorDeleteItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "BNBTNDELETEITEM";
            this.bindingNavigatorDeleteItem.Visible = false;
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // bindingNavigatorRefreshItem
            // 
            this.bindingNavigatorRefreshItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorRefreshItem.Image = global::DorraLor.FPQuality.Properties.Resources.refresh;
            this.bindingNavigatorRefreshItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bindingNavigatorRefreshItem.Name = "bindingNavigatorRefreshItem";
            this.bindingNavigatorRefreshItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorRefreshItem.Text = "BNBTNREFRESHITEM";
            this.bindingNavigatorRefreshItem.Click += new System.EventHandler(this.bindingNavigatorRefreshItem_Click);
            // 
            // dgvtbcCode
            // 
            this.dgvtbcCode.DataPropertyName = "Code";
            this.dgvtbcCode.HeaderText = "DGVTBCCODE";
            this.dgvtbcCode.Name = "dgvtbcCode";
            this.dgvtbcCode.ReadOnly = true;
            // 
            // dgvtbcName
            // 
            this.dgvtbcName.DataPropertyName = "Name";
            this.dgvtbcName.HeaderText = "DGVTBCNAME";
            this.dgvtbcName.Name = "dgvtbcName";
            this.dgvtbcName.ReadOnly = true;
            // 
            // dgvtbcDescription
            // 
            this.dgvtbcDescription.DataPropertyName = "Description";
            this.dgvtbcDescription.HeaderText = "DGVTBCDESCRIPTION";
            this.dgvtbcDescription.Name = "dgvtbcDescription";
            this.dgvtbcDescription.ReadOnly = true;
            // 
            // dgvtbcCustomer
            // 
            this.dgvtbcCustomer.DataPropertyName = "Customer";
            this.dgvtbcCustomer.HeaderText = "DGVTBCCUSTOMER";
            this.dgvtbcCustomer.Name = "dgvtbcCustomer";
            this.dgvtbcCustomer.ReadOnly = true;
            // 
            // dgvtbcSite
            // 
            this.dgvtbcSite.DataPropertyName = "Site";
            this.dgvtbcSite.HeaderText = "DGVTBCSITE";
            this.dgvtbcSite.Name = "dgvtbcSite";
            this.dgvtbcSite.ReadOnly = true;
            // 
            // dgvtbcStatus
            // 
            this.dgvtbcStatus.DataPropertyName = "StatusDescription";
            this.dgvtbcStatus.HeaderText = "DGVTBCSTATUS";
            this.dgvtbcStatus.Name = "dgvtbcStatus";
            this.dgvtbcStatus.ReadOnly = true;
            this.dgvtbcStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ViewJobControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tscMain);
            this.Name = "ViewJobControl";
            this.Size = new System.Drawing.Size(500, 300);
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.PerformLayout();
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnJobs)).EndInit();
            this.bnJobs.ResumeLayout(false);
            this.bnJobs.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripContainer tscMain;
        private System.Windows.Forms.DataGridView dgvJobs;
        private System.Windows.Forms.BindingSource bsJobs;
        private System.Windows.Forms.BindingNavigator bnJobs;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorRefreshItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorExportItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorViewItemCheck;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator3;
        private System.Windows.Forms.ToolStripSplitButton bindingNavigatorPrintItemCheck;
        private System.Windows.Forms.ToolStripMenuItem tsmiHistoryCheckReport;
        private System.Windows.Forms.ToolStripMenuItem tsmiJobHistoryCheckReport;
        private System.Windows.Forms.ToolStripMenuItem tsmiJobItemHistoryCheckReport;
        private System.Windows.Forms.ToolStripButton bindingNavigatorPrintItemPlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcSite;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcStatus;
    }
}

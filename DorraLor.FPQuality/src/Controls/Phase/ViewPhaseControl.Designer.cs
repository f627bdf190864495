namespace DorraLor.FPQuality.Controls.Phase
{
    partial class ViewPhaseControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        /// <remarks>
        /// Grid, navigator and binding source come from ViewListControl; this adds the columns.
        /// </remarks>
        private void InitializeComponent()
        {
            this.dgvtbcPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingNavigatorChecksItem = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // bnList
            // 
            this.bnList.Items.Add(this.bindingNavigatorChecksItem);
            // 
            // bindingNavigatorChecksItem
            // 
            this.bindingNavigatorChecksItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorChecksItem.Enabled = false;
            this.bindingNavigatorChecksItem.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard;
            this.bindingNavigatorChecksItem.Name = "bindingNavigatorChecksItem";
            this.bindingNavigatorChecksItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorChecksItem.Text = "BNBTNCHECKSITEM";
            this.bindingNavigatorChecksItem.Click += new System.EventHandler(this.bindingNavigatorChecksItem_Click);
            // 
            // dgvList
            // 
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvtbcPosition,
            this.dgvtbcName,
            this.dgvtbcDescription});
            // 
            // dgvtbcPosition
            // 
            this.dgvtbcPosition.DataPropertyName = "Position";
            this.dgvtbcPosition.HeaderText = "DGVTBCPOSITION";
            this.dgvtbcPosition.Name = "dgvtbcPosition";
            this.dgvtbcPosition.ReadOnly = true;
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
            // ViewPhaseControl
            // 
            this.Name = "ViewPhaseControl";
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcDescription;
        private System.Windows.Forms.ToolStripButton bindingNavigatorChecksItem;
    }
}

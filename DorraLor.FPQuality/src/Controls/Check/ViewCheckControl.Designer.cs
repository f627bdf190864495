namespace DorraLor.FPQuality.Controls.Check
{
    partial class ViewCheckControl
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
            this.dgvtbcPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcTypology = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvList
            // 
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvtbcPhase,
            this.dgvtbcPosition,
            this.dgvtbcName,
            this.dgvtbcDescription,
            this.dgvtbcTypology});
            // 
            // dgvtbcPhase
            // 
            this.dgvtbcPhase.DataPropertyName = "Phase";
            this.dgvtbcPhase.HeaderText = "DGVTBCPHASE";
            this.dgvtbcPhase.Name = "dgvtbcPhase";
            this.dgvtbcPhase.ReadOnly = true;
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
            // dgvtbcTypology
            // 
            this.dgvtbcTypology.DataPropertyName = "JobItemTypeDescription";
            this.dgvtbcTypology.HeaderText = "DGVTBCTYPOLOGY";
            this.dgvtbcTypology.Name = "dgvtbcTypology";
            this.dgvtbcTypology.ReadOnly = true;
            // 
            // ViewCheckControl
            // 
            this.Name = "ViewCheckControl";
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcPhase;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcTypology;
    }
}

namespace DorraLor.FPQuality.Controls.Sampling
{
    partial class ViewSamplingControl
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
            this.dgvtbcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvtbcFrequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvList
            // 
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvtbcDescription,
            this.dgvtbcFrequency});
            // 
            // dgvtbcDescription
            // 
            this.dgvtbcDescription.DataPropertyName = "Description";
            this.dgvtbcDescription.HeaderText = "DGVTBCDESCRIPTION";
            this.dgvtbcDescription.Name = "dgvtbcDescription";
            this.dgvtbcDescription.ReadOnly = true;
            // 
            // dgvtbcFrequency
            // 
            this.dgvtbcFrequency.DataPropertyName = "Frequency";
            this.dgvtbcFrequency.HeaderText = "DGVTBCFREQUENCY";
            this.dgvtbcFrequency.Name = "dgvtbcFrequency";
            this.dgvtbcFrequency.ReadOnly = true;
            this.dgvtbcFrequency.DefaultCellStyle.Format = "P0";
            // 
            // ViewSamplingControl
            // 
            this.Name = "ViewSamplingControl";
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvtbcFrequency;
    }
}

namespace DorraLor.FPQuality.Controls.Check
{
    partial class EditCheckControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.cbPhase = new System.Windows.Forms.ComboBox();
            this.nudPosition = new System.Windows.Forms.NumericUpDown();
            this.cbTypology = new System.Windows.Forms.ComboBox();
            this.cbFeature = new System.Windows.Forms.ComboBox();
            this.cbDocument = new System.Windows.Forms.ComboBox();
            this.cbAcceptance = new System.Windows.Forms.ComboBox();
            this.cbSampling = new System.Windows.Forms.ComboBox();
            this.cbUtensil = new System.Windows.Forms.ComboBox();
            this.bAccept = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.Label lName = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lDescription = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lPhase = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lPosition = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lTypology = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lFeature = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lDocument = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lAcceptance = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lSampling = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lUtensil = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // lName
            // 
            lName.Location = new System.Drawing.Point(5, 5);
            lName.Name = "lName";
            lName.Size = new System.Drawing.Size(120, 20);
            lName.TabIndex = 0;
            lName.Text = "LNAME";
            lName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(130, 5);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(250, 20);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // lDescription
            // 
            lDescription.Location = new System.Drawing.Point(5, 30);
            lDescription.Name = "lDescription";
            lDescription.Size = new System.Drawing.Size(120, 20);
            lDescription.TabIndex = 2;
            lDescription.Text = "LDESCRIPTION";
            lDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(130, 30);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(250, 60);
            this.tbDescription.TabIndex = 3;
            this.tbDescription.Multiline = true;
            this.tbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // lPhase
            // 
            lPhase.Location = new System.Drawing.Point(5, 95);
            lPhase.Name = "lPhase";
            lPhase.Size = new System.Drawing.Size(120, 20);
            lPhase.TabIndex = 4;
            lPhase.Text = "LPHASE";
            lPhase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbPhase
            // 
            this.cbPhase.Location = new System.Drawing.Point(130, 95);
            this.cbPhase.Name = "cbPhase";
            this.cbPhase.Size = new System.Drawing.Size(250, 23);
            this.cbPhase.TabIndex = 5;
            this.cbPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPhase.SelectedIndexChanged += new System.EventHandler(this.cbPhase_SelectedIndexChanged);
            // 
            // lPosition
            // 
            lPosition.Location = new System.Drawing.Point(5, 123);
            lPosition.Name = "lPosition";
            lPosition.Size = new System.Drawing.Size(120, 20);
            lPosition.TabIndex = 6;
            lPosition.Text = "LPOSITION";
            lPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudPosition
            // 
            this.nudPosition.Location = new System.Drawing.Point(130, 123);
            this.nudPosition.Name = "nudPosition";
            this.nudPosition.Size = new System.Drawing.Size(250, 20);
            this.nudPosition.TabIndex = 7;
            this.nudPosition.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            // 
            // lTypology
            // 
            lTypology.Location = new System.Drawing.Point(5, 148);
            lTypology.Name = "lTypology";
            lTypology.Size = new System.Drawing.Size(120, 20);
            lTypology.TabIndex = 8;
            lTypology.Text = "LTYPOLOGY";
            lTypology.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbTypology
            // 
            this.cbTypology.Location = new System.Drawing.Point(130, 148);
            this.cbTypology.Name = "cbTypology";
            this.cbTypology.Size = new System.Drawing.Size(250, 23);
            this.cbTypology.TabIndex = 9;
            this.cbTypology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lFeature
            // 
            lFeature.Location = new System.Drawing.Point(5, 176);
            lFeature.Name = "lFeature";
            lFeature.Size = new System.Drawing.Size(120, 20);
            lFeature.TabIndex = 10;
            lFeature.Text = "LFEATURE";
            lFeature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFeature
            // 
            this.cbFeature.Location = new System.Drawing.Point(130, 176);
            this.cbFeature.Name = "cbFeature";
            this.cbFeature.Size = new System.Drawing.Size(250, 23);
            this.cbFeature.TabIndex = 11;
            this.cbFeature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lDocument
            // 
            lDocument.Location = new System.Drawing.Point(5, 204);
            lDocument.Name = "lDocument";
            lDocument.Size = new System.Drawing.Size(120, 20);
            lDocument.TabIndex = 12;
            lDocument.Text = "LDOCUMENT";
            lDocument.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbDocument
            // 
            this.cbDocument.Location = new System.Drawing.Point(130, 204);
            this.cbDocument.Name = "cbDocument";
            this.cbDocument.Size = new System.Drawing.Size(250, 23);
            this.cbDocument.TabIndex = 13;
            this.cbDocument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lAcceptance
            // 
            lAcceptance.Location = new System.Drawing.Point(5, 232);
            lAcceptance.Name = "lAcceptance";
            lAcceptance.Size = new System.Drawing.Size(120, 20);
            lAcceptance.TabIndex = 14;
            lAcceptance.Text = "LACCEPTANCE";
            lAcceptance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAcceptance
            // 
            this.cbAcceptance.Location = new System.Drawing.Point(130, 232);
            this.cbAcceptance.Name = "cbAcceptance";
            this.cbAcceptance.Size = new System.Drawing.Size(250, 23);
            this.cbAcceptance.TabIndex = 15;
            this.cbAcceptance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lSampling
            // 
            lSampling.Location = new System.Drawing.Point(5, 260);
            lSampling.Name = "lSampling";
            lSampling.Size = new System.Drawing.Size(120, 20);
            lSampling.TabIndex = 16;
            lSampling.Text = "LSAMPLING";
            lSampling.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbSampling
            // 
            this.cbSampling.Location = new System.Drawing.Point(130, 260);
            this.cbSampling.Name = "cbSampling";
            this.cbSampling.Size = new System.Drawing.Size(250, 23);
            this.cbSampling.TabIndex = 17;
            this.cbSampling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lUtensil
            // 
            lUtensil.Location = new System.Drawing.Point(5, 288);
            lUtensil.Name = "lUtensil";
            lUtensil.Size = new System.Drawing.Size(120, 20);
            lUtensil.TabIndex = 18;
            lUtensil.Text = "LUTENSIL";
            lUtensil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbUtensil
            // 
            this.cbUtensil.Location = new System.Drawing.Point(130, 288);
            this.cbUtensil.Name = "cbUtensil";
            this.cbUtensil.Size = new System.Drawing.Size(250, 23);
            this.cbUtensil.TabIndex = 19;
            this.cbUtensil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // bAccept
            // 
            this.bAccept.Enabled = false;
            this.bAccept.Location = new System.Drawing.Point(200, 326);
            this.bAccept.Name = "bAccept";
            this.bAccept.Size = new System.Drawing.Size(75, 23);
            this.bAccept.TabIndex = 20;
            this.bAccept.Text = "BACCEPT";
            this.bAccept.UseVisualStyleBackColor = true;
            this.bAccept.Click += new System.EventHandler(this.bAccept_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(305, 326);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 21;
            this.bCancel.Text = "BCANCEL";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // EditCheckControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.cbPhase);
            this.Controls.Add(this.nudPosition);
            this.Controls.Add(this.cbTypology);
            this.Controls.Add(this.cbFeature);
            this.Controls.Add(this.cbDocument);
            this.Controls.Add(this.cbAcceptance);
            this.Controls.Add(this.cbSampling);
            this.Controls.Add(this.cbUtensil);
            this.Controls.Add(this.bAccept);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(lName);
            this.Controls.Add(lDescription);
            this.Controls.Add(lPhase);
            this.Controls.Add(lPosition);
            this.Controls.Add(lTypology);
            this.Controls.Add(lFeature);
            this.Controls.Add(lDocument);
            this.Controls.Add(lAcceptance);
            this.Controls.Add(lSampling);
            this.Controls.Add(lUtensil);
            this.Name = "EditCheckControl";
            this.Size = new System.Drawing.Size(385, 356);
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.ComboBox cbPhase;
        private System.Windows.Forms.NumericUpDown nudPosition;
        private System.Windows.Forms.ComboBox cbTypology;
        private System.Windows.Forms.ComboBox cbFeature;
        private System.Windows.Forms.ComboBox cbDocument;
        private System.Windows.Forms.ComboBox cbAcceptance;
        private System.Windows.Forms.ComboBox cbSampling;
        private System.Windows.Forms.ComboBox cbUtensil;
        private System.Windows.Forms.Button bAccept;
        private System.Windows.Forms.Button bCancel;
    }
}

namespace DorraLor.KeepInSync.Forms {
	partial class ConfigurationProxyForm {
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox _chbUseAccount;
		private System.Windows.Forms.CheckBox _chbUseDefault;
		private System.Windows.Forms.GroupBox _grbProxy;
		private System.Windows.Forms.TextBox _txbHost;
		private System.Windows.Forms.TextBox _txbPort;
		private System.Windows.Forms.TextBox _txbDomain;
		private System.Windows.Forms.TextBox _txbPassword;
		private System.Windows.Forms.TextBox _txbUsername;
		private System.Windows.Forms.Button _btnOk;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.GroupBox _grbAccount;
		
		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		/// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form

		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.Label lblHost;
			System.Windows.Forms.Label lblPort;
			System.Windows.Forms.Label lblUsername;
			System.Windows.Forms.Label lblPassword;
			System.Windows.Forms.Label lblDomain;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationProxyForm));
			this._chbUseAccount = new System.Windows.Forms.CheckBox();
			this._chbUseDefault = new System.Windows.Forms.CheckBox();
			this._grbProxy = new System.Windows.Forms.GroupBox();
			this._txbPort = new System.Windows.Forms.TextBox();
			this._txbHost = new System.Windows.Forms.TextBox();
			this._txbDomain = new System.Windows.Forms.TextBox();
			this._txbPassword = new System.Windows.Forms.TextBox();
			this._txbUsername = new System.Windows.Forms.TextBox();
			this._btnOk = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this._grbAccount = new System.Windows.Forms.GroupBox();
			lblHost = new System.Windows.Forms.Label();
			lblPort = new System.Windows.Forms.Label();
			lblUsername = new System.Windows.Forms.Label();
			lblPassword = new System.Windows.Forms.Label();
			lblDomain = new System.Windows.Forms.Label();
			this._grbProxy.SuspendLayout();
			this._grbAccount.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHost
			// 
			lblHost.Location = new System.Drawing.Point(5, 15);
			lblHost.Name = "_lblHost";
			lblHost.Size = new System.Drawing.Size(250, 13);
			lblHost.TabIndex = 0;
			lblHost.Text = "LBLHOST";
			// 
			// lblPort
			// 
			lblPort.Location = new System.Drawing.Point(265, 15);
			lblPort.Name = "_lblPort";
			lblPort.Size = new System.Drawing.Size(75, 13);
			lblPort.TabIndex = 2;
			lblPort.Text = "LBLPORT";
			// 
			// lblUsername
			// 
			lblUsername.Location = new System.Drawing.Point(5, 15);
			lblUsername.Name = "_lblUsername";
			lblUsername.Size = new System.Drawing.Size(335, 13);
			lblUsername.TabIndex = 0;
			lblUsername.Text = "LBLUSERNAME";
			// 
			// lblPassword
			// 
			lblPassword.Location = new System.Drawing.Point(5, 55);
			lblPassword.Name = "_lblPassword";
			lblPassword.Size = new System.Drawing.Size(165, 13);
			lblPassword.TabIndex = 2;
			lblPassword.Text = "LBLPASSWORD";
			// 
			// lblDomain
			// 
			lblDomain.Location = new System.Drawing.Point(175, 55);
			lblDomain.Name = "_lblDomain";
			lblDomain.Size = new System.Drawing.Size(165, 13);
			lblDomain.TabIndex = 4;
			lblDomain.Text = "LBLDOMAIN";
			// 
			// _chbUseAccount
			// 
			this._chbUseAccount.AutoSize = true;
			this._chbUseAccount.Location = new System.Drawing.Point(10, 110);
			this._chbUseAccount.Name = "_chbUseAccount";
			this._chbUseAccount.Size = new System.Drawing.Size(122, 17);
			this._chbUseAccount.TabIndex = 0;
			this._chbUseAccount.Text = "CHBUSEACCOUNT";
			this._chbUseAccount.UseVisualStyleBackColor = true;
			// 
			// _chbUseDefault
			// 
			this._chbUseDefault.AutoSize = true;
			this._chbUseDefault.Location = new System.Drawing.Point(10, 15);
			this._chbUseDefault.Name = "_chbUseDefault";
			this._chbUseDefault.Size = new System.Drawing.Size(119, 17);
			this._chbUseDefault.TabIndex = 1;
			this._chbUseDefault.Text = "CHBUSEDEFAULT";
			this._chbUseDefault.UseVisualStyleBackColor = true;
			// 
			// _grbProxy
			// 
			this._grbProxy.Controls.Add(this._txbPort);
			this._grbProxy.Controls.Add(lblPort);
			this._grbProxy.Controls.Add(this._txbHost);
			this._grbProxy.Controls.Add(lblHost);
			this._grbProxy.Location = new System.Drawing.Point(10, 35);
			this._grbProxy.Name = "_grbProxy";
			this._grbProxy.Size = new System.Drawing.Size(345, 60);
			this._grbProxy.TabIndex = 2;
			this._grbProxy.TabStop = false;
			this._grbProxy.Text = "GRBPROXY";
			// 
			// _txbPort
			// 
			this._txbPort.Location = new System.Drawing.Point(265, 30);
			this._txbPort.Name = "_txbPort";
			this._txbPort.Size = new System.Drawing.Size(75, 20);
			this._txbPort.TabIndex = 3;
			this._txbPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _txbHost
			// 
			this._txbHost.Location = new System.Drawing.Point(5, 30);
			this._txbHost.Name = "_txbHost";
			this._txbHost.Size = new System.Drawing.Size(250, 20);
			this._txbHost.TabIndex = 1;
			// 
			// _txbDomain
			// 
			this._txbDomain.Location = new System.Drawing.Point(175, 70);
			this._txbDomain.Name = "_txbDomain";
			this._txbDomain.Size = new System.Drawing.Size(165, 20);
			this._txbDomain.TabIndex = 5;
			// 
			// _txbPassword
			// 
			this._txbPassword.Location = new System.Drawing.Point(5, 70);
			this._txbPassword.Name = "_txbPassword";
			this._txbPassword.Size = new System.Drawing.Size(165, 20);
			this._txbPassword.TabIndex = 3;
			this._txbPassword.UseSystemPasswordChar = true;
			// 
			// _txbUsername
			// 
			this._txbUsername.Location = new System.Drawing.Point(5, 30);
			this._txbUsername.Name = "_txbUsername";
			this._txbUsername.Size = new System.Drawing.Size(335, 20);
			this._txbUsername.TabIndex = 1;
			// 
			// _btnOk
			// 
			this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btnOk.Location = new System.Drawing.Point(80, 250);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.TabIndex = 4;
			this._btnOk.Text = "BTNOK";
			this._btnOk.UseVisualStyleBackColor = true;
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Location = new System.Drawing.Point(210, 250);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(75, 23);
			this._btnCancel.TabIndex = 5;
			this._btnCancel.Text = "BTNCANCEL";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// _grbAccount
			// 
			this._grbAccount.Controls.Add(this._txbDomain);
			this._grbAccount.Controls.Add(lblPassword);
			this._grbAccount.Controls.Add(lblDomain);
			this._grbAccount.Controls.Add(lblUsername);
			this._grbAccount.Controls.Add(this._txbPassword);
			this._grbAccount.Controls.Add(this._txbUsername);
			this._grbAccount.Enabled = false;
			this._grbAccount.Location = new System.Drawing.Point(10, 130);
			this._grbAccount.Name = "_grbAccount";
			this._grbAccount.Size = new System.Drawing.Size(345, 113);
			this._grbAccount.TabIndex = 3;
			this._grbAccount.TabStop = false;
			this._grbAccount.Text = "GRBACCOUNT";
			// 
			// ConfigurationProxyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(364, 279);
			this.Controls.Add(this._grbAccount);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._btnOk);
			this.Controls.Add(this._grbProxy);
			this.Controls.Add(this._chbUseDefault);
			this.Controls.Add(this._chbUseAccount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigurationProxyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CAPTION";
			this._grbProxy.ResumeLayout(false);
			this._grbProxy.PerformLayout();
			this._grbAccount.ResumeLayout(false);
			this._grbAccount.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

using System.ComponentModel;
using System.Windows.Forms;
namespace DorraLor.KeepInSync.Forms
{
    partial class RepositoryClientForm
    {
        private IContainer components;
        private ProgressBar _prbConnection;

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
            this._prbConnection = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            //
            // _prbConnection
            //
            this._prbConnection.Location = new System.Drawing.Point(20, 20);
            this._prbConnection.Name = "_prbConnection";
            this._prbConnection.Size = new System.Drawing.Size(250, 23);
            this._prbConnection.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this._prbConnection.TabIndex = 0;
            //
            // RepositoryClientForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 63);
            this.ControlBox = false;
            this.Controls.Add(this._prbConnection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "TestWebConnectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}

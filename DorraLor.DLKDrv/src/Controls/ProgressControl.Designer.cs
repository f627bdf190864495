namespace DorraLor.DLKDrv.Controls {
    partial class ProgressControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TableLayoutPanel tlpMain;
            System.Windows.Forms.TableLayoutPanel tlpProgress;
            System.Windows.Forms.Panel pnlProgress;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressControl));
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lProgress = new System.Windows.Forms.Label();
            this.pbxProgress = new System.Windows.Forms.PictureBox();
            this.lCaption = new System.Windows.Forms.Label();
            this.progressImageList = new System.Windows.Forms.ImageList(this.components);
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            tlpProgress = new System.Windows.Forms.TableLayoutPanel();
            pnlProgress = new System.Windows.Forms.Panel();
            tlpMain.SuspendLayout();
            tlpProgress.SuspendLayout();
            pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Controls.Add(tlpProgress, 0, 1);
            tlpMain.Controls.Add(this.lCaption, 0, 0);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.Margin = new System.Windows.Forms.Padding(0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpMain.Size = new System.Drawing.Size(100, 60);
            tlpMain.TabIndex = 0;
            // 
            // tlpProgress
            // 
            tlpProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            tlpProgress.ColumnCount = 2;
            tlpProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpProgress.Controls.Add(pnlProgress, 1, 0);
            tlpProgress.Controls.Add(this.pbxProgress, 0, 0);
            tlpProgress.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            tlpProgress.Location = new System.Drawing.Point(0, 20);
            tlpProgress.Margin = new System.Windows.Forms.Padding(0);
            tlpProgress.Name = "tlpProgress";
            tlpProgress.RowCount = 1;
            tlpProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpProgress.Size = new System.Drawing.Size(100, 40);
            tlpProgress.TabIndex = 1;
            // 
            // pnlProgress
            // 
            pnlProgress.Controls.Add(this.pbProgress);
            pnlProgress.Controls.Add(this.lProgress);
            pnlProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlProgress.Location = new System.Drawing.Point(40, 0);
            pnlProgress.Margin = new System.Windows.Forms.Padding(0);
            pnlProgress.Name = "pnlProgress";
            pnlProgress.Size = new System.Drawing.Size(60, 40);
            pnlProgress.TabIndex = 0;
            // 
            // pbProgress
            // 
            this.pbProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbProgress.Location = new System.Drawing.Point(0, 20);
            this.pbProgress.Margin = new System.Windows.Forms.Padding(0);
            this.pbProgress.Maximum = 100000;
            this.pbProgress.Name = "prbProgress";
            this.pbProgress.Size = new System.Drawing.Size(60, 20);
            this.pbProgress.TabIndex = 1;
            // 
            // lProgress
            // 
            this.lProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.lProgress.Location = new System.Drawing.Point(0, 0);
            this.lProgress.Margin = new System.Windows.Forms.Padding(0);
            this.lProgress.Name = "lProgress";
            this.lProgress.Size = new System.Drawing.Size(60, 20);
            this.lProgress.TabIndex = 0;
            this.lProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbxProgress
            // 
            this.pbxProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxProgress.ErrorImage = null;
            this.pbxProgress.InitialImage = null;
            this.pbxProgress.Location = new System.Drawing.Point(4, 4);
            this.pbxProgress.Margin = new System.Windows.Forms.Padding(4);
            this.pbxProgress.Name = "pbxProgress";
            this.pbxProgress.Size = new System.Drawing.Size(32, 32);
            this.pbxProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxProgress.TabIndex = 1;
            this.pbxProgress.TabStop = false;
            // 
            // lCaption
            // 
            this.lCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lCaption.Location = new System.Drawing.Point(0, 0);
            this.lCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lCaption.Name = "lCaption";
            this.lCaption.Size = new System.Drawing.Size(100, 20);
            this.lCaption.TabIndex = 0;
            this.lCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressImageList
            // 
            this.progressImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("progressImageList.ImageStream")));
            this.progressImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.progressImageList.Images.SetKeyName(0, "1.ico");
            this.progressImageList.Images.SetKeyName(1, "2.ico");
            this.progressImageList.Images.SetKeyName(2, "3.ico");
            this.progressImageList.Images.SetKeyName(3, "4.ico");
            this.progressImageList.Images.SetKeyName(4, "5.ico");
            this.progressImageList.Images.SetKeyName(5, "6.ico");
            this.progressImageList.Images.SetKeyName(6, "7.ico");
            // 
            // ProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tlpMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(0, 60);
            this.MinimumSize = new System.Drawing.Size(100, 60);
            this.Name = "ProgressControl";
            this.Size = new System.Drawing.Size(100, 60);
            tlpMain.ResumeLayout(false);
            tlpProgress.ResumeLayout(false);
            pnlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxProgress)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lCaption;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lProgress;
        private System.Windows.Forms.PictureBox pbxProgress;
        private System.Windows.Forms.ImageList progressImageList;
    }
}

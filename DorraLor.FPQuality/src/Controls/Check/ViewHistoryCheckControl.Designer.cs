namespace DorraLor.FPQuality.Controls.Check
{
    partial class ViewHistoryCheckControl
    {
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
            System.Windows.Forms.ColumnHeader LVCHCHECKNAME;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewHistoryCheckControl));
            System.Windows.Forms.ToolStripContainer tscMain;
            System.Windows.Forms.ColumnHeader LVCHCHECKFREQUENCY;
            System.Windows.Forms.ColumnHeader LVCHCHECKSTATUS;
            System.Windows.Forms.ColumnHeader LVCHCHECKDATE;
            System.Windows.Forms.ColumnHeader LVCHCHECKPHASE;
            System.Windows.Forms.ColumnHeader LVCHCHECKUSER;
            System.Windows.Forms.ToolStripSeparator tssSeparator1;
            this.lvChecks = new System.Windows.Forms.ListView();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbShowCompliant = new System.Windows.Forms.ToolStripButton();
            this.tsbShowNotCompliant = new System.Windows.Forms.ToolStripButton();
            this.tsbShowNotCompliantSolved = new System.Windows.Forms.ToolStripButton();
            this.tsbShowNotVerified = new System.Windows.Forms.ToolStripButton();
            this.tsbShowNotExecuted = new System.Windows.Forms.ToolStripButton();
            this.tsbInfo = new System.Windows.Forms.ToolStripButton();
            LVCHCHECKNAME = new System.Windows.Forms.ColumnHeader();
            tscMain = new System.Windows.Forms.ToolStripContainer();
            LVCHCHECKFREQUENCY = new System.Windows.Forms.ColumnHeader();
            LVCHCHECKSTATUS = new System.Windows.Forms.ColumnHeader();
            LVCHCHECKDATE = new System.Windows.Forms.ColumnHeader();
            LVCHCHECKPHASE = new System.Windows.Forms.ColumnHeader();
            LVCHCHECKUSER = new System.Windows.Forms.ColumnHeader();
            tssSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tscMain.ContentPanel.SuspendLayout();
            tscMain.TopToolStripPanel.SuspendLayout();
            tscMain.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // LVCHCHECKNAME
            // 
            LVCHCHECKNAME.Text = "LVCHCHECKNAME";
            // 
            // tscMain
            // 
            tscMain.BottomToolStripPanelVisible = false;
            // 
            // tscMain.ContentPanel
            // 
            tscMain.ContentPanel.Controls.Add(this.lvChecks);
            tscMain.ContentPanel.Size = new System.Drawing.Size(580, 425);
            tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tscMain.LeftToolStripPanelVisible = false;
            tscMain.Location = new System.Drawing.Point(0, 0);
            tscMain.Name = "tscMain";
            tscMain.RightToolStripPanelVisible = false;
            tscMain.Size = new System.Drawing.Size(580, 450);
            tscMain.TabIndex = 0;
            tscMain.Text = "toolStripContainer1";
            // 
            // tscMain.TopToolStripPanel
            // 
            tscMain.TopToolStripPanel.Controls.Add(this.tsMain);
            // 
            // lvChecks
            // 
            this.lvChecks.AutoArrange = false;
            this.lvChecks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            LVCHCHECKNAME,
            LVCHCHECKFREQUENCY,
            LVCHCHECKSTATUS,
            LVCHCHECKDATE,
            LVCHCHECKPHASE,
            LVCHCHECKUSER});
            this.lvChecks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvChecks.FullRowSelect = true;
            this.lvChecks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvChecks.Location = new System.Drawing.Point(0, 0);
            this.lvChecks.MultiSelect = false;
            this.lvChecks.Name = "lvChecks";
            this.lvChecks.Size = new System.Drawing.Size(580, 425);
            this.lvChecks.TabIndex = 0;
            this.lvChecks.UseCompatibleStateImageBehavior = false;
            this.lvChecks.View = System.Windows.Forms.View.Details;
            this.lvChecks.DoubleClick += new System.EventHandler(this.lvChecks_DoubleClick);
            this.lvChecks.SelectedIndexChanged += new System.EventHandler(this.lvChecks_SelectedIndexChanged);
            // 
            // LVCHCHECKFREQUENCY
            // 
            LVCHCHECKFREQUENCY.Text = "LVCHCHECKFREQUENCY";
            // 
            // LVCHCHECKSTATUS
            // 
            LVCHCHECKSTATUS.Text = "LVCHCHECKSTATUS";
            // 
            // LVCHCHECKDATE
            // 
            LVCHCHECKDATE.Text = "LVCHCHECKDATE";
            // 
            // LVCHCHECKPHASE
            // 
            LVCHCHECKPHASE.DisplayIndex = 5;
            LVCHCHECKPHASE.Text = "LVCHCHECKPHASE";
            // 
            // LVCHCHECKUSER
            // 
            LVCHCHECKUSER.DisplayIndex = 4;
            LVCHCHECKUSER.Text = "LVCHCHECKUSER";
            // 
            // tsMain
            // 
            this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbShowCompliant,
            this.tsbShowNotCompliant,
            this.tsbShowNotCompliantSolved,
            this.tsbShowNotVerified,
            this.tsbShowNotExecuted,
            tssSeparator1,
            this.tsbInfo});
            this.tsMain.Location = new System.Drawing.Point(3, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(156, 25);
            this.tsMain.TabIndex = 0;
            // 
            // tsbShowCompliant
            // 
            this.tsbShowCompliant.Checked = true;
            this.tsbShowCompliant.CheckOnClick = true;
            this.tsbShowCompliant.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbShowCompliant.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowCompliant.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_check;
            this.tsbShowCompliant.Name = "tsbShowCompliant";
            this.tsbShowCompliant.Size = new System.Drawing.Size(23, 22);
            this.tsbShowCompliant.Text = "TSBSHOWCOMPLIANT";
            // 
            // tsbShowNotCompliant
            // 
            this.tsbShowNotCompliant.Checked = true;
            this.tsbShowNotCompliant.CheckOnClick = true;
            this.tsbShowNotCompliant.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbShowNotCompliant.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowNotCompliant.Image = ((System.Drawing.Image)(resources.GetObject("tsbShowNotCompliant.Image")));
            this.tsbShowNotCompliant.Name = "tsbShowNotCompliant";
            this.tsbShowNotCompliant.Size = new System.Drawing.Size(23, 22);
            this.tsbShowNotCompliant.Text = "TSBSHOWNOTCOMPLIANT";
            // 
            // tsbShowNotCompliantSolved
            // 
            this.tsbShowNotCompliantSolved.Checked = true;
            this.tsbShowNotCompliantSolved.CheckOnClick = true;
            this.tsbShowNotCompliantSolved.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbShowNotCompliantSolved.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowNotCompliantSolved.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_solution;
            this.tsbShowNotCompliantSolved.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbShowNotCompliantSolved.Name = "tsbShowNotCompliantSolved";
            this.tsbShowNotCompliantSolved.Size = new System.Drawing.Size(23, 22);
            this.tsbShowNotCompliantSolved.Text = "TSBSHOWNOTCOMPLIANTSOLVED";
            // 
            // tsbShowNotVerified
            // 
            this.tsbShowNotVerified.Checked = true;
            this.tsbShowNotVerified.CheckOnClick = true;
            this.tsbShowNotVerified.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbShowNotVerified.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowNotVerified.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_square;
            this.tsbShowNotVerified.Name = "tsbShowNotVerified";
            this.tsbShowNotVerified.Size = new System.Drawing.Size(23, 22);
            this.tsbShowNotVerified.Text = "TSBSHOWNOTVERIFIED";
            // 
            // tsbShowNotExecuted
            // 
            this.tsbShowNotExecuted.Checked = true;
            this.tsbShowNotExecuted.CheckOnClick = true;
            this.tsbShowNotExecuted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbShowNotExecuted.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowNotExecuted.Image = global::DorraLor.FPQuality.Properties.Resources.clipboard_star;
            this.tsbShowNotExecuted.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowNotExecuted.Name = "tsbShowNotExecuted";
            this.tsbShowNotExecuted.Size = new System.Drawing.Size(23, 22);
            this.tsbShowNotExecuted.Text = "TSBSHOWNOTEXECUTED";
            // 
            // tssSeparator1
            // 
            tssSeparator1.Name = "tssSeparator1";
            tssSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbInfo
            // 
            this.tsbInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInfo.Enabled = false;
            this.tsbInfo.Image = global::DorraLor.FPQuality.Properties.Resources.info;
            this.tsbInfo.Name = "tsbInfo";
            this.tsbInfo.Size = new System.Drawing.Size(23, 22);
            this.tsbInfo.Text = "TSBINFO";
            this.tsbInfo.Click += new System.EventHandler(this.tsbInfo_Click);
            // 
            // ViewHistoryCheckControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tscMain);
            this.Name = "ViewHistoryCheckControl";
            this.Size = new System.Drawing.Size(580, 450);
            tscMain.ContentPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.ResumeLayout(false);
            tscMain.TopToolStripPanel.PerformLayout();
            tscMain.ResumeLayout(false);
            tscMain.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbShowCompliant;
        private System.Windows.Forms.ToolStripButton tsbShowNotCompliant;
        private System.Windows.Forms.ToolStripButton tsbShowNotVerified;
        private System.Windows.Forms.ToolStripButton tsbInfo;
        private System.Windows.Forms.ToolStripButton tsbShowNotExecuted;
        private System.Windows.Forms.ToolStripButton tsbShowNotCompliantSolved;

    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Properties;
using DorraLor.FPQuality.Utilities;
using XPExplorerBar;
using TaskItem = XPExplorerBar.TaskItem;
using TaskPane = XPExplorerBar.TaskPane;

namespace DorraLor.FPQuality.Forms
{
    public class MainForm : Form
    {
        public const string FormLabelPrefix = "MAINFORM_";

        private System.ComponentModel.IContainer components;
        private CheckBox cbListJobProduction;
        private CheckBox cbListJobHistory;
        private Expando expAccount;
        private Expando expCheck;
        private Expando expUtensil;
        private Expando expPhase;
        private Expando expPlan;
        private Expando expConformity;
        private Expando expJob;
        private Expando expInfo;
        private readonly Core.Device.AladdinHardLock.FPProVersion _fpproVersion;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private readonly DLKData.DLKitDataSource _dataSource = DLKData.DLKitDataSource.Create(DLKData.DLKitDataConfiguration.ReadIniConfiguration(), true);

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.SplitContainer scnMain;
            TaskPane tpnTaskPane;
            TaskItem tiViewAccount;
            TaskItem tiCreateAccount;
            TaskItem tiViewCheck;
            TaskItem tiCreateCheck;
            TaskItem tiViewFeature;
            TaskItem tiCreateFeature;
            TaskItem tiViewReference;
            TaskItem tiCreateReference;
            TaskItem tiViewAcceptance;
            TaskItem tiCreateAcceptance;
            TaskItem tiViewSampling;
            TaskItem tiCreateSampling;
            TaskItem tiViewUtensil;
            TaskItem tiCreateUtensil;
            TaskItem tiViewPhase;
            TaskItem tiCreatePhase;
            TaskItem tiViewPlan;
            TaskItem tiCreatePlan;
            TaskItem tiViewNonconfomity;
            TaskItem tiCreateNonconformity;
            TaskItem tiViewSolution;
            TaskItem tiCreateSolution;
            TaskItem tiImportJob;
            TaskItem tiListJob;
            TaskItem tiInfoAbout;

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            scnMain = new System.Windows.Forms.SplitContainer();
            tpnTaskPane = new TaskPane();
            expAccount = new Expando();
            tiViewAccount = new TaskItem();
            tiCreateAccount = new TaskItem();
            expCheck = new Expando();
            tiViewCheck = new TaskItem();
            tiCreateCheck = new TaskItem();
            tiViewFeature = new TaskItem();
            tiCreateFeature = new TaskItem();
            tiViewReference = new TaskItem();
            tiCreateReference = new TaskItem();
            tiViewAcceptance = new TaskItem();
            tiCreateAcceptance = new TaskItem();
            tiViewSampling = new TaskItem();
            tiCreateSampling = new TaskItem();
            expUtensil = new Expando();
            tiViewUtensil = new TaskItem();
            tiCreateUtensil = new TaskItem();
            expPhase = new Expando();
            tiViewPhase = new TaskItem();
            tiCreatePhase = new TaskItem();
            expPlan = new Expando();
            tiViewPlan = new TaskItem();
            tiCreatePlan = new TaskItem();
            expConformity = new Expando();
            tiViewNonconfomity = new TaskItem();
            tiCreateNonconformity = new TaskItem();
            tiViewSolution = new TaskItem();
            tiCreateSolution = new TaskItem();
            expJob = new Expando();
            tiImportJob = new TaskItem();
            tiListJob = new TaskItem();
            cbListJobProduction = new CheckBox();
            cbListJobHistory = new CheckBox();
            expInfo = new Expando();
            tiInfoAbout = new TaskItem();
            tsTabStrip = new TabStrip();
            scnMain.Panel1.SuspendLayout();
            scnMain.Panel2.SuspendLayout();
            scnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tpnTaskPane)).BeginInit();
            tpnTaskPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expAccount)).BeginInit();
            expAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expCheck)).BeginInit();
            expCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expUtensil)).BeginInit();
            expUtensil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expPhase)).BeginInit();
            expPhase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expPlan)).BeginInit();
            expPlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expConformity)).BeginInit();
            expConformity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expJob)).BeginInit();
            expJob.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expInfo)).BeginInit();
            expInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tsTabStrip)).BeginInit();
            SuspendLayout();
            // 
            // scnMain
            // 
            scnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            scnMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            scnMain.IsSplitterFixed = true;
            scnMain.Location = new System.Drawing.Point(0, 0);
            scnMain.Name = "scnMain";
            // 
            // scnMain.Panel1
            // 
            scnMain.Panel1.Controls.Add(tpnTaskPane);
            // 
            // scnMain.Panel2
            // 
            scnMain.Panel2.Controls.Add(tsTabStrip);
            scnMain.Size = new System.Drawing.Size(792, 564);
            scnMain.SplitterDistance = 250;
            scnMain.SplitterWidth = 1;
            scnMain.TabIndex = 0;
            // 
            // tpnTaskPane
            // 
            tpnTaskPane.AutoScroll = true;
            tpnTaskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
            tpnTaskPane.CustomSettings.GradientEndColor = System.Drawing.Color.RoyalBlue;
            tpnTaskPane.CustomSettings.GradientStartColor = System.Drawing.Color.FromArgb(((System.Byte)(134)), ((System.Byte)(205)), ((System.Byte)(235)));
            tpnTaskPane.Dock = DockStyle.Fill;
            tpnTaskPane.Expandos.AddRange(new[] {expAccount, expCheck, expUtensil, expPhase, expPlan, expConformity, expJob, expInfo});
            tpnTaskPane.Location = new System.Drawing.Point(0, 0);
            tpnTaskPane.Name = "tpnTaskPane";
            tpnTaskPane.Size = new System.Drawing.Size(250, 564);
            tpnTaskPane.TabIndex = 0;
            // 
            // expAccount
            // 
            expAccount.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            expAccount.Animate = true;
            expAccount.AutoLayout = true;
            expAccount.Collapsed = true;
            expAccount.CustomHeaderSettings.NormalArrowDown = Resources.normal_expand;
            expAccount.CustomHeaderSettings.NormalArrowDownHot = Resources.normal_expand_hot;
            expAccount.CustomHeaderSettings.NormalArrowUp = Resources.normal_collapse;
            expAccount.CustomHeaderSettings.NormalArrowUpHot = Resources.normal_collapse_hot;
            expAccount.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.White;
            expAccount.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.White;
            expAccount.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expAccount.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.White;
            expAccount.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expAccount.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expAccount.CustomHeaderSettings.SpecialArrowDown = Resources.special_expand;
            expAccount.CustomHeaderSettings.SpecialArrowDownHot = Resources.special_expand_hot;
            expAccount.CustomHeaderSettings.SpecialArrowUp = Resources.special_collapse;
            expAccount.CustomHeaderSettings.SpecialArrowUpHot = Resources.special_collapse_hot;
            expAccount.CustomHeaderSettings.SpecialBackColor = System.Drawing.Color.White;
            expAccount.CustomHeaderSettings.SpecialBorderColor = System.Drawing.Color.White;
            expAccount.CustomHeaderSettings.SpecialGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expAccount.CustomHeaderSettings.SpecialGradientStartColor = System.Drawing.Color.White;
            expAccount.CustomHeaderSettings.SpecialTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expAccount.CustomHeaderSettings.SpecialTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expAccount.CustomHeaderSettings.TitleGradient = true;
            expAccount.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
            expAccount.CustomSettings.NormalBorderColor = System.Drawing.Color.White;
            expAccount.CustomSettings.SpecialBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            expAccount.CustomSettings.SpecialBorderColor = System.Drawing.Color.White;
            expAccount.ExpandedHeight = 89;
            expAccount.Font = new System.Drawing.Font("Tahoma", 8.25F);
            expAccount.Items.AddRange(new Control[] {tiViewAccount, tiCreateAccount});
            expAccount.Location = new System.Drawing.Point(12, 12);
            expAccount.Name = "expAccount";
            expAccount.Size = new System.Drawing.Size(226, 32);
            expAccount.TabIndex = 0;
            expAccount.Text = "EXPACCOUNT";
            expAccount.TitleImage = ((System.Drawing.Image)(resources.GetObject("expAccount.TitleImage")));
            // 
            // tiViewAccount
            // 
            tiViewAccount.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewAccount.BackColor = System.Drawing.Color.Transparent;
            tiViewAccount.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewAccount.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewAccount.Image = null;
            tiViewAccount.Location = new System.Drawing.Point(12, 42);
            tiViewAccount.Name = "tiViewAccount";
            tiViewAccount.Size = new System.Drawing.Size(200, 16);
            tiViewAccount.TabIndex = 0;
            tiViewAccount.Text = "TIVIEWACCOUNT";
            tiViewAccount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tiViewAccount.UseVisualStyleBackColor = false;
            tiViewAccount.Click += tiViewAccount_Click;
            // 
            // tiCreateAccount
            // 
            tiCreateAccount.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateAccount.BackColor = System.Drawing.Color.Transparent;
            tiCreateAccount.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateAccount.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateAccount.Image = null;
            tiCreateAccount.Location = new System.Drawing.Point(12, 62);
            tiCreateAccount.Name = "tiCreateAccount";
            tiCreateAccount.Size = new System.Drawing.Size(200, 16);
            tiCreateAccount.TabIndex = 1;
            tiCreateAccount.Text = "TICREATEACCOUNT";
            tiCreateAccount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tiCreateAccount.UseVisualStyleBackColor = false;
            tiCreateAccount.Click += tiCreateAccount_Click;
            // 
            // expCheck
            // 
            expCheck.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            expCheck.Animate = true;
            expCheck.AutoLayout = true;
            expCheck.Collapsed = true;
            expCheck.CustomHeaderSettings.NormalArrowDown = Resources.normal_expand;
            expCheck.CustomHeaderSettings.NormalArrowDownHot = Resources.normal_expand_hot;
            expCheck.CustomHeaderSettings.NormalArrowUp = Resources.normal_collapse;
            expCheck.CustomHeaderSettings.NormalArrowUpHot = Resources.normal_collapse_hot;
            expCheck.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.White;
            expCheck.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.White;
            expCheck.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expCheck.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.White;
            expCheck.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expCheck.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expCheck.CustomHeaderSettings.SpecialArrowDown = Resources.special_expand;
            expCheck.CustomHeaderSettings.SpecialArrowDownHot = Resources.special_expand_hot;
            expCheck.CustomHeaderSettings.SpecialArrowUp = Resources.special_collapse;
            expCheck.CustomHeaderSettings.SpecialArrowUpHot = Resources.special_collapse_hot;
            expCheck.CustomHeaderSettings.SpecialBackColor = System.Drawing.Color.White;
            expCheck.CustomHeaderSettings.SpecialBorderColor = System.Drawing.Color.White;
            expCheck.CustomHeaderSettings.SpecialGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expCheck.CustomHeaderSettings.SpecialGradientStartColor = System.Drawing.Color.White;
            expCheck.CustomHeaderSettings.SpecialTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expCheck.CustomHeaderSettings.SpecialTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expCheck.CustomHeaderSettings.TitleGradient = true;
            expCheck.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
            expCheck.CustomSettings.NormalBorderColor = System.Drawing.Color.White;
            expCheck.CustomSettings.SpecialBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            expCheck.CustomSettings.SpecialBorderColor = System.Drawing.Color.White;
            expCheck.ExpandedHeight = 249;
            expCheck.Font = new System.Drawing.Font("Tahoma", 8.25F);
            expCheck.Items.AddRange(new Control[] {tiViewCheck, tiCreateCheck, tiViewFeature, tiCreateFeature,
                                                          tiViewReference, tiCreateReference, tiViewAcceptance, tiCreateAcceptance, tiViewSampling, tiCreateSampling});
            expCheck.Location = new System.Drawing.Point(12, 56);
            expCheck.Name = "expCheck";
            expCheck.Size = new System.Drawing.Size(226, 32);
            expCheck.TabIndex = 1;
            expCheck.Text = "EXPCHECK";
            expCheck.TitleImage = global::DorraLor.FPQuality.Properties.Resources.clipboard;
            // 
            // tiViewCheck
            // 
            tiViewCheck.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewCheck.BackColor = System.Drawing.Color.Transparent;
            tiViewCheck.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewCheck.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewCheck.Image = null;
            tiViewCheck.Location = new System.Drawing.Point(12, 42);
            tiViewCheck.Name = "tiViewCheck";
            tiViewCheck.Size = new System.Drawing.Size(200, 16);
            tiViewCheck.TabIndex = 0;
            tiViewCheck.Text = "TIVIEWCHECK";
            tiViewCheck.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewCheck.UseVisualStyleBackColor = false;
            tiViewCheck.Click += tiViewCheck_Click;
            // 
            // tiCreateCheck
            // 
            tiCreateCheck.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateCheck.BackColor = System.Drawing.Color.Transparent;
            tiCreateCheck.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateCheck.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateCheck.Image = null;
            tiCreateCheck.Location = new System.Drawing.Point(12, 62);
            tiCreateCheck.Name = "tiCreateCheck";
            tiCreateCheck.Size = new System.Drawing.Size(200, 16);
            tiCreateCheck.TabIndex = 1;
            tiCreateCheck.Text = "TICREATECHECK";
            tiCreateCheck.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreateCheck.UseVisualStyleBackColor = false;
            tiCreateCheck.Click += tiCreateCheck_Click;
            // 
            // tiViewFeature
            // 
            tiViewFeature.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewFeature.BackColor = System.Drawing.Color.Transparent;
            tiViewFeature.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewFeature.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewFeature.Image = ((System.Drawing.Image)(resources.GetObject("tiViewFeature.Image")));
            tiViewFeature.Location = new System.Drawing.Point(12, 82);
            tiViewFeature.Name = "tiViewFeature";
            tiViewFeature.Size = new System.Drawing.Size(200, 16);
            tiViewFeature.TabIndex = 6;
            tiViewFeature.Text = "TIVIEWFEATURE";
            tiViewFeature.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewFeature.UseVisualStyleBackColor = false;
            tiViewFeature.Click += tiViewFeature_Click;
            // 
            // tiCreateFeature
            // 
            tiCreateFeature.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateFeature.BackColor = System.Drawing.Color.Transparent;
            tiCreateFeature.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateFeature.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateFeature.Image = ((System.Drawing.Image)(resources.GetObject("tiCreateFeature.Image")));
            tiCreateFeature.Location = new System.Drawing.Point(12, 102);
            tiCreateFeature.Name = "tiCreateFeature";
            tiCreateFeature.Size = new System.Drawing.Size(200, 16);
            tiCreateFeature.TabIndex = 2;
            tiCreateFeature.Text = "TICREATEFEATURE";
            tiCreateFeature.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreateFeature.UseVisualStyleBackColor = false;
            tiCreateFeature.Click += tiCreateFeature_Click;
            // 
            // tiViewReference
            // 
            tiViewReference.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewReference.BackColor = System.Drawing.Color.Transparent;
            tiViewReference.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewReference.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewReference.Image = ((System.Drawing.Image)(resources.GetObject("tiViewDocument.Image")));
            tiViewReference.Location = new System.Drawing.Point(12, 122);
            tiViewReference.Name = "tiViewDocument";
            tiViewReference.Size = new System.Drawing.Size(200, 16);
            tiViewReference.TabIndex = 8;
            tiViewReference.Text = "TIVIEWDOCUMENT";
            tiViewReference.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewReference.UseVisualStyleBackColor = false;
            tiViewReference.Click += tiViewReference_Click;
            // 
            // tiCreateReference
            // 
            tiCreateReference.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateReference.BackColor = System.Drawing.Color.Transparent;
            tiCreateReference.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateReference.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateReference.Image = ((System.Drawing.Image)(resources.GetObject("tiCreateDocument.Image")));
            tiCreateReference.Location = new System.Drawing.Point(12, 142);
            tiCreateReference.Name = "tiCreateDocument";
            tiCreateReference.Size = new System.Drawing.Size(200, 16);
            tiCreateReference.TabIndex = 3;
            tiCreateReference.Text = "TICREATEDOCUMENT";
            tiCreateReference.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreateReference.UseVisualStyleBackColor = false;
            tiCreateReference.Click += tiCreateReference_Click;
            // 
            // tiViewAcceptance
            // 
            tiViewAcceptance.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewAcceptance.BackColor = System.Drawing.Color.Transparent;
            tiViewAcceptance.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewAcceptance.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewAcceptance.Image = ((System.Drawing.Image)(resources.GetObject("tiViewAcceptance.Image")));
            tiViewAcceptance.Location = new System.Drawing.Point(12, 162);
            tiViewAcceptance.Name = "tiViewAcceptance";
            tiViewAcceptance.Size = new System.Drawing.Size(200, 16);
            tiViewAcceptance.TabIndex = 7;
            tiViewAcceptance.Text = "TIVIEWACCEPTANCE";
            tiViewAcceptance.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewAcceptance.UseVisualStyleBackColor = false;
            tiViewAcceptance.Click += tiViewAcceptance_Click;
            // 
            // tiCreateAcceptance
            // 
            tiCreateAcceptance.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateAcceptance.BackColor = System.Drawing.Color.Transparent;
            tiCreateAcceptance.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateAcceptance.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateAcceptance.Image = ((System.Drawing.Image)(resources.GetObject("tiCreateAcceptance.Image")));
            tiCreateAcceptance.Location = new System.Drawing.Point(12, 182);
            tiCreateAcceptance.Name = "tiCreateAcceptance";
            tiCreateAcceptance.Size = new System.Drawing.Size(200, 16);
            tiCreateAcceptance.TabIndex = 4;
            tiCreateAcceptance.Text = "TICREATEACCEPTANCE";
            tiCreateAcceptance.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreateAcceptance.UseVisualStyleBackColor = false;
            tiCreateAcceptance.Click += tiCreateAcceptance_Click;
            // 
            // tiViewSampling
            // 
            tiViewSampling.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewSampling.BackColor = System.Drawing.Color.Transparent;
            tiViewSampling.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewSampling.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewSampling.Image = ((System.Drawing.Image)(resources.GetObject("tiViewSampling.Image")));
            tiViewSampling.Location = new System.Drawing.Point(12, 202);
            tiViewSampling.Name = "tiViewSampling";
            tiViewSampling.Size = new System.Drawing.Size(200, 16);
            tiViewSampling.TabIndex = 9;
            tiViewSampling.Text = "TIVIEWSAMPLING";
            tiViewSampling.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewSampling.UseVisualStyleBackColor = false;
            tiViewSampling.Click += tiViewSampling_Click;
            // 
            // tiCreateSampling
            // 
            tiCreateSampling.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateSampling.BackColor = System.Drawing.Color.Transparent;
            tiCreateSampling.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateSampling.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateSampling.Image = ((System.Drawing.Image)(resources.GetObject("tiCreateSampling.Image")));
            tiCreateSampling.Location = new System.Drawing.Point(12, 222);
            tiCreateSampling.Name = "tiCreateSampling";
            tiCreateSampling.Size = new System.Drawing.Size(200, 16);
            tiCreateSampling.TabIndex = 5;
            tiCreateSampling.Text = "TICREATESAMPLING";
            tiCreateSampling.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreateSampling.UseVisualStyleBackColor = false;
            tiCreateSampling.Click += tiCreateSampling_Click;
            // 
            // expUtensil
            // 
            expUtensil.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            expUtensil.Animate = true;
            expUtensil.AutoLayout = true;
            expUtensil.Collapsed = true;
            expUtensil.CustomHeaderSettings.NormalArrowDown = Resources.normal_expand;
            expUtensil.CustomHeaderSettings.NormalArrowDownHot = Resources.normal_expand_hot;
            expUtensil.CustomHeaderSettings.NormalArrowUp = Resources.normal_collapse;
            expUtensil.CustomHeaderSettings.NormalArrowUpHot = Resources.normal_collapse_hot;
            expUtensil.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.White;
            expUtensil.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.White;
            expUtensil.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expUtensil.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.White;
            expUtensil.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expUtensil.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expUtensil.CustomHeaderSettings.SpecialArrowDown = Resources.special_expand;
            expUtensil.CustomHeaderSettings.SpecialArrowDownHot = Resources.special_expand_hot;
            expUtensil.CustomHeaderSettings.SpecialArrowUp = Resources.special_collapse;
            expUtensil.CustomHeaderSettings.SpecialArrowUpHot = Resources.special_collapse_hot;
            expUtensil.CustomHeaderSettings.SpecialBackColor = System.Drawing.Color.White;
            expUtensil.CustomHeaderSettings.SpecialBorderColor = System.Drawing.Color.White;
            expUtensil.CustomHeaderSettings.SpecialGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expUtensil.CustomHeaderSettings.SpecialGradientStartColor = System.Drawing.Color.White;
            expUtensil.CustomHeaderSettings.SpecialTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expUtensil.CustomHeaderSettings.SpecialTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expUtensil.CustomHeaderSettings.TitleGradient = true;
            expUtensil.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
            expUtensil.CustomSettings.NormalBorderColor = System.Drawing.Color.White;
            expUtensil.CustomSettings.SpecialBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            expUtensil.CustomSettings.SpecialBorderColor = System.Drawing.Color.White;
            expUtensil.ExpandedHeight = 89;
            expUtensil.Font = new System.Drawing.Font("Tahoma", 8.25F);
            expUtensil.Items.AddRange(new Control[] {tiViewUtensil, tiCreateUtensil});
            expUtensil.Location = new System.Drawing.Point(12, 100);
            expUtensil.Name = "expUtensil";
            expUtensil.Size = new System.Drawing.Size(226, 32);
            expUtensil.TabIndex = 2;
            expUtensil.Text = "EXPUTENSIL";
            expUtensil.TitleImage = global::DorraLor.FPQuality.Properties.Resources.wrench;
            // 
            // tiViewUtensil
            // 
            tiViewUtensil.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewUtensil.BackColor = System.Drawing.Color.Transparent;
            tiViewUtensil.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewUtensil.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewUtensil.Image = null;
            tiViewUtensil.Location = new System.Drawing.Point(12, 42);
            tiViewUtensil.Name = "tiViewUtensil";
            tiViewUtensil.Size = new System.Drawing.Size(200, 16);
            tiViewUtensil.TabIndex = 0;
            tiViewUtensil.Text = "TIVIEWUTENSIL";
            tiViewUtensil.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewUtensil.UseVisualStyleBackColor = false;
            tiViewUtensil.Click += tiViewUtensil_Click;
            // 
            // tiCreateUtensil
            // 
            tiCreateUtensil.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateUtensil.BackColor = System.Drawing.Color.Transparent;
            tiCreateUtensil.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateUtensil.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateUtensil.Image = null;
            tiCreateUtensil.Location = new System.Drawing.Point(12, 62);
            tiCreateUtensil.Name = "tiCreateUtensil";
            tiCreateUtensil.Size = new System.Drawing.Size(200, 16);
            tiCreateUtensil.TabIndex = 1;
            tiCreateUtensil.Text = "TICREATEUTENSIL";
            tiCreateUtensil.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreateUtensil.UseVisualStyleBackColor = false;
            tiCreateUtensil.Click += tiCreateUtensil_Click;
            // 
            // expPhase
            // 
            expPhase.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            expPhase.Animate = true;
            expPhase.AutoLayout = true;
            expPhase.Collapsed = true;
            expPhase.CustomHeaderSettings.NormalArrowDown = Resources.normal_expand;
            expPhase.CustomHeaderSettings.NormalArrowDownHot = Resources.normal_expand_hot;
            expPhase.CustomHeaderSettings.NormalArrowUp = Resources.normal_collapse;
            expPhase.CustomHeaderSettings.NormalArrowUpHot = Resources.normal_collapse_hot;
            expPhase.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.White;
            expPhase.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.White;
            expPhase.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expPhase.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.White;
            expPhase.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expPhase.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expPhase.CustomHeaderSettings.SpecialArrowDown = Resources.special_expand;
            expPhase.CustomHeaderSettings.SpecialArrowDownHot = Resources.special_expand_hot;
            expPhase.CustomHeaderSettings.SpecialArrowUp = Resources.special_collapse;
            expPhase.CustomHeaderSettings.SpecialArrowUpHot = Resources.special_collapse_hot;
            expPhase.CustomHeaderSettings.SpecialBackColor = System.Drawing.Color.White;
            expPhase.CustomHeaderSettings.SpecialBorderColor = System.Drawing.Color.White;
            expPhase.CustomHeaderSettings.SpecialGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expPhase.CustomHeaderSettings.SpecialGradientStartColor = System.Drawing.Color.White;
            expPhase.CustomHeaderSettings.SpecialTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expPhase.CustomHeaderSettings.SpecialTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expPhase.CustomHeaderSettings.TitleGradient = true;
            expPhase.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
            expPhase.CustomSettings.NormalBorderColor = System.Drawing.Color.White;
            expPhase.CustomSettings.SpecialBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            expPhase.CustomSettings.SpecialBorderColor = System.Drawing.Color.White;
            expPhase.ExpandedHeight = 89;
            expPhase.Font = new System.Drawing.Font("Tahoma", 8.25F);
            expPhase.Items.AddRange(new Control[] {tiViewPhase, tiCreatePhase});
            expPhase.Location = new System.Drawing.Point(12, 144);
            expPhase.Name = "expPhase";
            expPhase.Size = new System.Drawing.Size(226, 32);
            expPhase.TabIndex = 3;
            expPhase.Text = "EXPPHASE";
            expPhase.TitleImage = global::DorraLor.FPQuality.Properties.Resources.phase;
            // 
            // tiViewPhase
            // 
            tiViewPhase.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewPhase.BackColor = System.Drawing.Color.Transparent;
            tiViewPhase.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewPhase.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewPhase.Image = null;
            tiViewPhase.Location = new System.Drawing.Point(12, 42);
            tiViewPhase.Name = "tiViewPhase";
            tiViewPhase.Size = new System.Drawing.Size(200, 16);
            tiViewPhase.TabIndex = 1;
            tiViewPhase.Text = "TIVIEWPHASE";
            tiViewPhase.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewPhase.UseVisualStyleBackColor = false;
            tiViewPhase.Click += tiViewPhase_Click;
            // 
            // tiCreatePhase
            // 
            tiCreatePhase.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreatePhase.BackColor = System.Drawing.Color.Transparent;
            tiCreatePhase.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreatePhase.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreatePhase.Image = null;
            tiCreatePhase.Location = new System.Drawing.Point(12, 62);
            tiCreatePhase.Name = "tiCreatePhase";
            tiCreatePhase.Size = new System.Drawing.Size(200, 16);
            tiCreatePhase.TabIndex = 0;
            tiCreatePhase.Text = "TICREATEPHASE";
            tiCreatePhase.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreatePhase.UseVisualStyleBackColor = false;
            tiCreatePhase.Click += tiCreatePhase_Click;
            // 
            // expPlan
            // 
            expPlan.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            expPlan.Animate = true;
            expPlan.AutoLayout = true;
            expPlan.Collapsed = true;
            expPlan.CustomHeaderSettings.NormalArrowDown = Resources.normal_expand;
            expPlan.CustomHeaderSettings.NormalArrowDownHot = Resources.normal_expand_hot;
            expPlan.CustomHeaderSettings.NormalArrowUp = Resources.normal_collapse;
            expPlan.CustomHeaderSettings.NormalArrowUpHot = Resources.normal_collapse_hot;
            expPlan.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.White;
            expPlan.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.White;
            expPlan.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expPlan.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.White;
            expPlan.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expPlan.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expPlan.CustomHeaderSettings.SpecialArrowDown = Resources.special_expand;
            expPlan.CustomHeaderSettings.SpecialArrowDownHot = Resources.special_expand_hot;
            expPlan.CustomHeaderSettings.SpecialArrowUp = Resources.special_collapse;
            expPlan.CustomHeaderSettings.SpecialArrowUpHot = Resources.special_collapse_hot;
            expPlan.CustomHeaderSettings.SpecialBackColor = System.Drawing.Color.White;
            expPlan.CustomHeaderSettings.SpecialBorderColor = System.Drawing.Color.White;
            expPlan.CustomHeaderSettings.SpecialGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expPlan.CustomHeaderSettings.SpecialGradientStartColor = System.Drawing.Color.White;
            expPlan.CustomHeaderSettings.SpecialTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expPlan.CustomHeaderSettings.SpecialTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expPlan.CustomHeaderSettings.TitleGradient = true;
            expPlan.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
            expPlan.CustomSettings.NormalBorderColor = System.Drawing.Color.White;
            expPlan.CustomSettings.SpecialBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            expPlan.CustomSettings.SpecialBorderColor = System.Drawing.Color.White;
            expPlan.ExpandedHeight = 89;
            expPlan.Font = new System.Drawing.Font("Tahoma", 8.25F);
            expPlan.Items.AddRange(new Control[] {tiViewPlan, tiCreatePlan});
            expPlan.Location = new System.Drawing.Point(12, 188);
            expPlan.Name = "expPlan";
            expPlan.Size = new System.Drawing.Size(226, 32);
            expPlan.TabIndex = 4;
            expPlan.Text = "EXPPLAN";
            expPlan.TitleImage = global::DorraLor.FPQuality.Properties.Resources.scroll;
            // 
            // tiViewPlan
            // 
            tiViewPlan.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewPlan.BackColor = System.Drawing.Color.Transparent;
            tiViewPlan.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewPlan.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewPlan.Image = null;
            tiViewPlan.Location = new System.Drawing.Point(12, 42);
            tiViewPlan.Name = "tiViewPlan";
            tiViewPlan.Size = new System.Drawing.Size(200, 16);
            tiViewPlan.TabIndex = 1;
            tiViewPlan.Text = "TIVIEWPLAN";
            tiViewPlan.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewPlan.UseVisualStyleBackColor = false;
            tiViewPlan.Click += tiViewPlan_Click;
            // 
            // tiCreatePlan
            // 
            tiCreatePlan.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreatePlan.BackColor = System.Drawing.Color.Transparent;
            tiCreatePlan.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreatePlan.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreatePlan.Image = null;
            tiCreatePlan.Location = new System.Drawing.Point(12, 62);
            tiCreatePlan.Name = "tiCreatePlan";
            tiCreatePlan.Size = new System.Drawing.Size(200, 16);
            tiCreatePlan.TabIndex = 0;
            tiCreatePlan.Text = "TICREATEPLAN";
            tiCreatePlan.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreatePlan.UseVisualStyleBackColor = false;
            tiCreatePlan.Click += tiCreatePlan_Click;
            // 
            // expConformity
            // 
            expConformity.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            expConformity.Animate = true;
            expConformity.AutoLayout = true;
            expConformity.Collapsed = true;
            expConformity.CustomHeaderSettings.NormalArrowDown = Resources.normal_expand;
            expConformity.CustomHeaderSettings.NormalArrowDownHot = Resources.normal_expand_hot;
            expConformity.CustomHeaderSettings.NormalArrowUp = Resources.normal_collapse;
            expConformity.CustomHeaderSettings.NormalArrowUpHot = Resources.normal_collapse_hot;
            expConformity.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.White;
            expConformity.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.White;
            expConformity.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expConformity.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.White;
            expConformity.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expConformity.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expConformity.CustomHeaderSettings.SpecialArrowDown = Resources.special_expand;
            expConformity.CustomHeaderSettings.SpecialArrowDownHot = Resources.special_expand_hot;
            expConformity.CustomHeaderSettings.SpecialArrowUp = Resources.special_collapse;
            expConformity.CustomHeaderSettings.SpecialArrowUpHot = Resources.special_collapse_hot;
            expConformity.CustomHeaderSettings.SpecialBackColor = System.Drawing.Color.White;
            expConformity.CustomHeaderSettings.SpecialBorderColor = System.Drawing.Color.White;
            expConformity.CustomHeaderSettings.SpecialGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expConformity.CustomHeaderSettings.SpecialGradientStartColor = System.Drawing.Color.White;
            expConformity.CustomHeaderSettings.SpecialTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expConformity.CustomHeaderSettings.SpecialTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expConformity.CustomHeaderSettings.TitleGradient = true;
            expConformity.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
            expConformity.CustomSettings.NormalBorderColor = System.Drawing.Color.White;
            expConformity.CustomSettings.SpecialBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            expConformity.CustomSettings.SpecialBorderColor = System.Drawing.Color.White;
            expConformity.ExpandedHeight = 129;
            expConformity.Font = new System.Drawing.Font("Tahoma", 8.25F);
            expConformity.Items.AddRange(new Control[] {tiViewNonconfomity, tiCreateNonconformity, tiViewSolution, tiCreateSolution});
            expConformity.Location = new System.Drawing.Point(12, 232);
            expConformity.Name = "expConformity";
            expConformity.Size = new System.Drawing.Size(226, 32);
            expConformity.TabIndex = 5;
            expConformity.Text = "EXPCONFORMITY";
            expConformity.TitleImage = global::DorraLor.FPQuality.Properties.Resources.clipboard_error;
            // 
            // tiViewNonconfomity
            // 
            tiViewNonconfomity.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewNonconfomity.BackColor = System.Drawing.Color.Transparent;
            tiViewNonconfomity.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewNonconfomity.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewNonconfomity.Image = null;
            tiViewNonconfomity.Location = new System.Drawing.Point(12, 42);
            tiViewNonconfomity.Name = "tiViewNonconfomity";
            tiViewNonconfomity.Size = new System.Drawing.Size(200, 16);
            tiViewNonconfomity.TabIndex = 0;
            tiViewNonconfomity.Text = "TIVIEWNONCONFORMITY";
            tiViewNonconfomity.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewNonconfomity.UseVisualStyleBackColor = false;
            tiViewNonconfomity.Click += tiViewNonconfomity_Click;
            // 
            // tiCreateNonconformity
            // 
            tiCreateNonconformity.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateNonconformity.BackColor = System.Drawing.Color.Transparent;
            tiCreateNonconformity.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateNonconformity.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateNonconformity.Image = null;
            tiCreateNonconformity.Location = new System.Drawing.Point(12, 62);
            tiCreateNonconformity.Name = "tiCreateNonconformity";
            tiCreateNonconformity.Size = new System.Drawing.Size(200, 16);
            tiCreateNonconformity.TabIndex = 1;
            tiCreateNonconformity.Text = "TICREATENONCONFORMITY";
            tiCreateNonconformity.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreateNonconformity.UseVisualStyleBackColor = false;
            tiCreateNonconformity.Click += tiCreateNonconformity_Click;
            // 
            // tiViewSolution
            // 
            tiViewSolution.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiViewSolution.BackColor = System.Drawing.Color.Transparent;
            tiViewSolution.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiViewSolution.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiViewSolution.Image = ((System.Drawing.Image)(resources.GetObject("tiViewSolution.Image")));
            tiViewSolution.Location = new System.Drawing.Point(12, 82);
            tiViewSolution.Name = "tiViewSolution";
            tiViewSolution.Size = new System.Drawing.Size(200, 16);
            tiViewSolution.TabIndex = 2;
            tiViewSolution.Text = "TIVIEWSOLUTION";
            tiViewSolution.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiViewSolution.UseVisualStyleBackColor = false;
            tiViewSolution.Click += tiViewSolution_Click;
            // 
            // tiCreateSolution
            // 
            tiCreateSolution.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiCreateSolution.BackColor = System.Drawing.Color.Transparent;
            tiCreateSolution.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiCreateSolution.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiCreateSolution.Image = ((System.Drawing.Image)(resources.GetObject("tiCreateSolution.Image")));
            tiCreateSolution.Location = new System.Drawing.Point(12, 102);
            tiCreateSolution.Name = "tiCreateSolution";
            tiCreateSolution.Size = new System.Drawing.Size(200, 16);
            tiCreateSolution.TabIndex = 3;
            tiCreateSolution.Text = "TICREATESOLUTION";
            tiCreateSolution.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiCreateSolution.UseVisualStyleBackColor = false;
            tiCreateSolution.Click += tiCreateSolution_Click;
            // 
            // expJob
            // 
            expJob.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            expJob.Animate = true;
            expJob.AutoLayout = true;
            expJob.Collapsed = true;
            expJob.CustomHeaderSettings.NormalArrowDown = Resources.normal_expand;
            expJob.CustomHeaderSettings.NormalArrowDownHot = Resources.normal_expand_hot;
            expJob.CustomHeaderSettings.NormalArrowUp = Resources.normal_collapse;
            expJob.CustomHeaderSettings.NormalArrowUpHot = Resources.normal_collapse_hot;
            expJob.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.White;
            expJob.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.White;
            expJob.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expJob.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.White;
            expJob.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expJob.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expJob.CustomHeaderSettings.SpecialArrowDown = Resources.special_expand;
            expJob.CustomHeaderSettings.SpecialArrowDownHot = Resources.special_expand_hot;
            expJob.CustomHeaderSettings.SpecialArrowUp = Resources.special_collapse;
            expJob.CustomHeaderSettings.SpecialArrowUpHot = Resources.special_collapse_hot;
            expJob.CustomHeaderSettings.SpecialBackColor = System.Drawing.Color.White;
            expJob.CustomHeaderSettings.SpecialBorderColor = System.Drawing.Color.White;
            expJob.CustomHeaderSettings.SpecialGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expJob.CustomHeaderSettings.SpecialGradientStartColor = System.Drawing.Color.White;
            expJob.CustomHeaderSettings.SpecialTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expJob.CustomHeaderSettings.SpecialTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expJob.CustomHeaderSettings.TitleGradient = true;
            expJob.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
            expJob.CustomSettings.NormalBorderColor = System.Drawing.Color.White;
            expJob.CustomSettings.SpecialBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            expJob.CustomSettings.SpecialBorderColor = System.Drawing.Color.White;
            expJob.ExpandedHeight = 145;
            expJob.Font = new System.Drawing.Font("Tahoma", 8.25F);
            expJob.Items.AddRange(new Control[] {tiImportJob, tiListJob, cbListJobProduction, cbListJobHistory});
            expJob.Location = new System.Drawing.Point(12, 276);
            expJob.Name = "expJob";
            expJob.Size = new System.Drawing.Size(226, 32);
            expJob.TabIndex = 7;
            expJob.Text = "EXPJOB";
            expJob.TitleImage = global::DorraLor.FPQuality.Properties.Resources.job;
            // 
            // tiImportJob
            // 
            tiImportJob.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiImportJob.BackColor = System.Drawing.Color.Transparent;
            tiImportJob.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiImportJob.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiImportJob.Image = null;
            tiImportJob.Location = new System.Drawing.Point(12, 42);
            tiImportJob.Name = "tiImportJob";
            tiImportJob.Size = new System.Drawing.Size(200, 16);
            tiImportJob.TabIndex = 0;
            tiImportJob.Text = "TIIMPORTJOB";
            tiImportJob.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiImportJob.UseVisualStyleBackColor = false;
            tiImportJob.Click += tiImportJob_Click;
            // 
            // tiListJob
            // 
            tiListJob.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiListJob.BackColor = System.Drawing.Color.Transparent;
            tiListJob.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiListJob.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiListJob.Image = null;
            tiListJob.Location = new System.Drawing.Point(12, 62);
            tiListJob.Name = "tiListJob";
            tiListJob.Size = new System.Drawing.Size(200, 16);
            tiListJob.TabIndex = 2;
            tiListJob.Text = "TILISTJOB";
            tiListJob.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiListJob.UseVisualStyleBackColor = false;
            tiListJob.Click += tiListJob_Click;
            // 
            // cbListJobProduction
            // 
            cbListJobProduction.Checked = true;
            cbListJobProduction.CheckState = System.Windows.Forms.CheckState.Checked;
            cbListJobProduction.Location = new System.Drawing.Point(12, 82);
            cbListJobProduction.Name = "cbListJobProduction";
            cbListJobProduction.Size = new System.Drawing.Size(104, 24);
            cbListJobProduction.TabIndex = 3;
            cbListJobProduction.Text = "CBLISTJOBPRODUCTION";
            cbListJobProduction.UseVisualStyleBackColor = true;
            // 
            // cbListJobHistory
            // 
            cbListJobHistory.Location = new System.Drawing.Point(12, 110);
            cbListJobHistory.Name = "cbListJobHistory";
            cbListJobHistory.Size = new System.Drawing.Size(104, 24);
            cbListJobHistory.TabIndex = 4;
            cbListJobHistory.Text = "CBLISTJOBHISTORY";
            cbListJobHistory.UseVisualStyleBackColor = true;
            // 
            // expInfo
            // 
            expInfo.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            expInfo.Animate = true;
            expInfo.AutoLayout = true;
            expInfo.Collapsed = true;
            expInfo.CustomHeaderSettings.NormalArrowDown = Resources.normal_expand;
            expInfo.CustomHeaderSettings.NormalArrowDownHot = Resources.normal_expand_hot;
            expInfo.CustomHeaderSettings.NormalArrowUp = Resources.normal_collapse;
            expInfo.CustomHeaderSettings.NormalArrowUpHot = Resources.normal_collapse_hot;
            expInfo.CustomHeaderSettings.NormalBackColor = System.Drawing.Color.White;
            expInfo.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.White;
            expInfo.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expInfo.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.White;
            expInfo.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expInfo.CustomHeaderSettings.NormalTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expInfo.CustomHeaderSettings.SpecialArrowDown = Resources.special_expand;
            expInfo.CustomHeaderSettings.SpecialArrowDownHot = Resources.special_expand_hot;
            expInfo.CustomHeaderSettings.SpecialArrowUp = Resources.special_collapse;
            expInfo.CustomHeaderSettings.SpecialArrowUpHot = Resources.special_collapse_hot;
            expInfo.CustomHeaderSettings.SpecialBackColor = System.Drawing.Color.White;
            expInfo.CustomHeaderSettings.SpecialBorderColor = System.Drawing.Color.White;
            expInfo.CustomHeaderSettings.SpecialGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(212)), ((System.Byte)(247)));
            expInfo.CustomHeaderSettings.SpecialGradientStartColor = System.Drawing.Color.White;
            expInfo.CustomHeaderSettings.SpecialTitleColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            expInfo.CustomHeaderSettings.SpecialTitleHotColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            expInfo.CustomHeaderSettings.TitleGradient = true;
            expInfo.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
            expInfo.CustomSettings.NormalBorderColor = System.Drawing.Color.White;
            expInfo.CustomSettings.SpecialBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            expInfo.CustomSettings.SpecialBorderColor = System.Drawing.Color.White;
            expInfo.ExpandedHeight = 69;
            expInfo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            expInfo.Items.AddRange(new Control[] {tiInfoAbout});
            expInfo.Location = new System.Drawing.Point(12, 320);
            expInfo.Name = "expInfo";
            expInfo.Size = new System.Drawing.Size(226, 32);
            expInfo.TabIndex = 8;
            expInfo.Text = "EXPINFO";
            expInfo.TitleImage = global::DorraLor.FPQuality.Properties.Resources.about;
            // 
            // tiInfoAbout
            // 
            tiInfoAbout.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tiInfoAbout.BackColor = System.Drawing.Color.Transparent;
            tiInfoAbout.CustomSettings.HotLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(142)), ((System.Byte)(255)));
            tiInfoAbout.CustomSettings.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(33)), ((System.Byte)(93)), ((System.Byte)(198)));
            tiInfoAbout.Image = null;
            tiInfoAbout.Location = new System.Drawing.Point(12, 42);
            tiInfoAbout.Name = "tiInfoAbout";
            tiInfoAbout.Size = new System.Drawing.Size(200, 16);
            tiInfoAbout.TabIndex = 0;
            tiInfoAbout.Text = "TIINFOABOUT";
            tiInfoAbout.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            tiInfoAbout.UseVisualStyleBackColor = false;
            tiInfoAbout.Click += tiInfoAbout_Click;
            // 
            // tsTabStrip
            // 
            tsTabStrip.Dock = DockStyle.Fill;
            tsTabStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            tsTabStrip.Location = new System.Drawing.Point(0, 0);
            tsTabStrip.Name = "tsTabStrip";
            tsTabStrip.Size = new System.Drawing.Size(541, 564);
            tsTabStrip.TabIndex = 0;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(792, 564);
            Controls.Add(scnMain);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "MainForm";
            Text = "CAPTION";
            scnMain.Panel1.ResumeLayout(false);
            scnMain.Panel2.ResumeLayout(false);
            scnMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tpnTaskPane)).EndInit();
            tpnTaskPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(expAccount)).EndInit();
            expAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(expCheck)).EndInit();
            expCheck.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(expUtensil)).EndInit();
            expUtensil.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(expPhase)).EndInit();
            expPhase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(expPlan)).EndInit();
            expPlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(expConformity)).EndInit();
            expConformity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(expJob)).EndInit();
            expJob.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(expInfo)).EndInit();
            expInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tsTabStrip)).EndInit();
            ResumeLayout(false);

        }
        #endregion

        private TabStrip tsTabStrip;

        public MainForm(Core.Device.AladdinHardLock.FPProVersion fpproVersion)
        {
            InitializeComponent();
            if (!Program.UseFullQualityManagement)
            {
                expAccount.Visible = false;
                expConformity.Visible = false;
            }
            _fpproVersion = fpproVersion;
            Translator.Run(FormLabelPrefix, this, true);
        }

        #region Event Handlers

        private void tiViewAccount_Click(object sender, EventArgs e)
        {
            OpenViewAccount();
        }

        private void tiCreateAccount_Click(object sender, EventArgs e)
        {
            OpenEditAccount();
        }

        private void tiViewCheck_Click(object sender, EventArgs e)
        {
            OpenViewCheck();
        }

        private void tiCreateCheck_Click(object sender, EventArgs e)
        {
            OpenEditCheck();
        }

        private void tiViewFeature_Click(object sender, EventArgs e)
        {
            OpenViewFeature();
        }

        private void tiCreateFeature_Click(object sender, EventArgs e)
        {
            OpenEditFeature();
        }

        private void tiViewSampling_Click(object sender, EventArgs e)
        {
            OpenViewSampling();
        }

        private void tiViewReference_Click(object sender, EventArgs e)
        {
            OpenViewReference();
        }

        private void tiCreateReference_Click(object sender, EventArgs e)
        {
            OpenEditReference();
        }

        private void tiViewAcceptance_Click(object sender, EventArgs e)
        {
            OpenViewAcceptance();
        }

        private void tiCreateAcceptance_Click(object sender, EventArgs e)
        {
            OpenEditAcceptance();
        }

        private void tiCreateSampling_Click(object sender, EventArgs e)
        {
            OpenEditSampling();
        }

        private void tiViewUtensil_Click(object sender, EventArgs e)
        {
            OpenViewUtensil();
        }

        private void tiCreateUtensil_Click(object sender, EventArgs e)
        {
            OpenEditUtensil();
        }

        private void tiViewPhase_Click(object sender, EventArgs e)
        {
            OpenViewPhase();
        }

        private void tiCreatePhase_Click(object sender, EventArgs e)
        {
            OpenEditPhase();
        }

        private void tiViewPlan_Click(object sender, EventArgs e)
        {
            OpenViewPlan();
        }

        private void tiCreatePlan_Click(object sender, EventArgs e)
        {
            OpenEditPlan();
        }

        private void tiViewNonconfomity_Click(object sender, EventArgs e)
        {
            OpenViewNonconformity();
        }

        private void tiCreateNonconformity_Click(object sender, EventArgs e)
        {
            OpenEditNonconformity();
        }

        private void tiViewSolution_Click(object sender, EventArgs e)
        {
            OpenViewNonconformitySolution();
        }

        private void tiCreateSolution_Click(object sender, EventArgs e)
        {
            OpenEditNonconformitySolution();
        }

        private void tiImportJob_Click(object sender, EventArgs e)
        {
            OpenImportJob();
        }

        private void tiListJob_Click(object sender, EventArgs e)
        {
            OpenViewJob();
        }

        private void tiInfoAbout_Click(object sender, EventArgs e)
        {
            OpenAboutBox();
        }

        #endregion

        #region Opens

        private void OpenViewAccount()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewAccount(_dataSource, _dataSource.GetJobQualityAccount());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditAccount()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditAccount(_dataSource, _dataSource.CreateJobQualityAccount());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewCheck()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewCheck(_dataSource, _dataSource.GetJobQualityCheck());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditCheck()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditCheck(_dataSource, _dataSource.CreateJobQualityCheck());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewFeature()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewFeature(_dataSource, _dataSource.GetJobQualityFeature());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditFeature()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditFeature(_dataSource, _dataSource.CreateJobQualityFeature());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewReference()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewReference(_dataSource, _dataSource.GetJobQualityDocument());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditReference()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditReference(_dataSource, _dataSource.CreateJobQualityDocument());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewAcceptance()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewAcceptance(_dataSource, _dataSource.GetJobQualityAcceptance());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditAcceptance()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditAcceptance(_dataSource, _dataSource.CreateJobQualityAcceptance());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewSampling()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewSampling(_dataSource, _dataSource.GetJobQualitySampling());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditSampling()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditSampling(_dataSource, _dataSource.CreateJobQualitySampling());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewUtensil()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewUtensil(_dataSource, _dataSource.GetJobQualityUtensil());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditUtensil()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditUtensil(_dataSource, _dataSource.CreateJobQualityUtensil());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewPhase()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewPhase(_dataSource, _dataSource.GetJobQualityPhase());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditPhase()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditPhase(_dataSource, _dataSource.CreateJobQualityPhase());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewPlan()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewPlan(_dataSource, _dataSource.GetJobQualityPlan());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditPlan()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditPlan(_dataSource, _dataSource.CreateJobQualityPlan());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewNonconformity()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewNonconformity(_dataSource, _dataSource.GetJobQualityNonconformity());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditNonconformity()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditNonconformity(_dataSource, _dataSource.CreateJobQualityNonconformity());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewNonconformitySolution()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewNonconformitySolution(_dataSource, _dataSource.GetJobQualityNonconformitySolution());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditNonconformitySolution()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditNonconformitySolution(_dataSource, _dataSource.CreateJobQualityNonconformitySolution());
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenImportJob()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                var driverManagerDataSource = DLKData.DLKitDataSource.Create(DLKData.DLKitDataConfiguration.ReadIniConfiguration(DLKData.DLKitIni.Driver.DataManager), true);
                tsTabStrip.OpenJobManagement(driverManagerDataSource, Enumerations.JobManagementType.Import, driverManagerDataSource.GetJobs(DLKData.JobStatus.Production), DLKData.JobStatus.Production);

            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewJob()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                var status = DLKData.JobStatus.Undefined;
                if (cbListJobHistory.Checked && cbListJobProduction.Checked)
                {
                    status = DLKData.JobStatus.Production | DLKData.JobStatus.History;
                }
                else if (cbListJobProduction.Checked)
                {
                    status = DLKData.JobStatus.Production;
                }
                else if (cbListJobHistory.Checked)
                {
                    status = DLKData.JobStatus.History;
                }
                if (status != DLKData.JobStatus.Undefined)
                {
                    tsTabStrip.OpenJobManagement(_dataSource, Enumerations.JobManagementType.List, _dataSource.GetJobs(status), status);
                }
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenAboutBox()
        {
            try
            {
                using (AboutBoxForm form = new AboutBoxForm(_fpproVersion))
                {
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Core.Forms.FENLERENMessageBox.Show(ex);
            }
        }

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
        }
    }
}

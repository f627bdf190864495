/*
 * Provides a modal Windows Forms dialog that edits the KeepInSyncConfigurationSection given to its
 * constructor: download, installation, distribution, repository, search schedule, target
 * applications and trace settings. The constructor builds and translates the controls and wires
 * the handlers. OnShown then copies the section's values into the controls, and the CheckedChanged
 * handlers enable the dependent controls as those values arrive. OnBtnOkClick writes the controls
 * back into the same section object, which callers read through the Configuration property.
 * Handlers that open helper dialogs (proxy, repository test, custom applications, trace viewer)
 * trace any exception and show it in a message box rather than letting it escape.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using DorraLor.Core.Exceptions;
using DorraLor.Core.Forms;
using DorraLor.Core.Diagnostics;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Globalization;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Repositories;
using DorraLor.KeepInSync.Enumerations;

namespace DorraLor.KeepInSync.Forms
{
    /// <summary>
    /// Shown as a fixed-size dialog centred on its parent. AcceptButton and CancelButton map Enter
    /// and Escape to the OK and Cancel buttons.
    /// </summary>
    public class ConfigurationForm : Form
    {
        #region Private

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Designer-created controls. Radio buttons are exclusive only within their parent
        /// container, so each group box, and _pnlInstallUpdate for the two install radios, holds
        /// its own separate choice.
        /// </summary>
        private GroupBox _grbUpdate;
        private RadioButton _rdbManualDownloadUpdate;
        private RadioButton _rdbAutomaticDownloadUpdate;
        private CheckBox _chbInstallUpdate;
        private Button _btnDistributeUpdate;
        private TextBox _txbDistributeUpdate;
        private CheckBox _chbDistributeUpdate;
        private GroupBox _grbUpdateRepository;
        private RadioButton _rdbWebRepository;
        private RadioButton _rdbFolderRepository;
        private Button _btnFolderRepository;
        private TextBox _txbFolderRepository;
        private GroupBox _grbUpdateSearch;
        private RadioButton _rdbSystemStartupSearch;
        private RadioButton _rdbDailySearch;
        private RadioButton _rdbApplicationStartupSearch;
        /// <summary>
        /// Shows only hours and minutes. Its date part is always MinDate and is ignored when
        /// saving; see OnShown and OnBtnOkClick.
        /// </summary>
        private DateTimePicker _dtpDailySearch;
        private GroupBox _grbUpdateApplication;
        private RadioButton _rdbCustomApplication;
        private RadioButton _rdbInstalledApplication;
        private Button _btnCustomApplication;
        private Button _btnOk;
        private Button _btnCancel;
        private RadioButton _rdbInstallUpdateAutomatically;
        private RadioButton _rdbInstallUpdateManually;
        /// <summary>
        /// The designer creates this panel disabled, and it is enabled only while _chbInstallUpdate
        /// is checked, so every installation option is greyed out while installing is off.
        /// </summary>
        private Panel _pnlInstallUpdate;
        private CheckBox _chbInstallUpdateReboot;
        private CheckBox _chbInstallUpdateKillApplication;
        private Button _btnWebRepositoryTest;
        private CheckBox _chbInstallSilentMode;
        private CheckBox _chbInstallUpdateRestartApplication;
        private GroupBox _grbTrace;
        /// <summary>
        /// Holds SourceLevelWrapper items, so the list shows translated names while SelectedItem
        /// still carries the SourceLevels value.
        /// </summary>
        private ComboBox _cmbTraceLevel;
        private Button _btnTraceCustomLocation;
        private CheckBox _chbCacheDownload;
        private Button _btnOpenTraceCustomLocation;
        private Button _btnWebRepositoryProxy;
        private CheckBox _chbTraceDefaultLocation;
        /// <summary>
        /// Read-only. It is filled only by the folder browser, or with the translated
        /// default-location text in italics.
        /// </summary>
        private TextBox _txbTraceCustomLocation;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless designer components were added to it, and this check
            // keeps Dispose from failing in that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label _lblTraceLevel;
            System.Windows.Forms.Label _lblTraceCustomLocation;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this._grbUpdate = new System.Windows.Forms.GroupBox();
            this._chbCacheDownload = new System.Windows.Forms.CheckBox();
            this._pnlInstallUpdate = new System.Windows.Forms.Panel();
            this._chbInstallUpdateRestartApplication = new System.Windows.Forms.CheckBox();
            this._chbInstallSilentMode = new System.Windows.Forms.CheckBox();
            this._chbInstallUpdateReboot = new System.Windows.Forms.CheckBox();
            this._chbInstallUpdateKillApplication = new System.Windows.Forms.CheckBox();
            this._rdbInstallUpdateAutomatically = new System.Windows.Forms.RadioButton();
            this._rdbInstallUpdateManually = new System.Windows.Forms.RadioButton();
            this._btnDistributeUpdate = new System.Windows.Forms.Button();
            this._txbDistributeUpdate = new System.Windows.Forms.TextBox();
            this._chbDistributeUpdate = new System.Windows.Forms.CheckBox();
            this._chbInstallUpdate = new System.Windows.Forms.CheckBox();
            this._rdbAutomaticDownloadUpdate = new System.Windows.Forms.RadioButton();
            this._rdbManualDownloadUpdate = new System.Windows.Forms.RadioButton();
            this._grbUpdateRepository = new System.Windows.Forms.GroupBox();
            this._btnWebRepositoryProxy = new System.Windows.Forms.Button();
            this._btnWebRepositoryTest = new System.Windows.Forms.Button();
            this._btnFolderRepository = new System.Windows.Forms.Button();
            this._rdbWebRepository = new System.Windows.Forms.RadioButton();
            this._txbFolderRepository = new System.Windows.Forms.TextBox();
            this._rdbFolderRepository = new System.Windows.Forms.RadioButton();
            this._grbUpdateSearch = new System.Windows.Forms.GroupBox();
            this._dtpDailySearch = new System.Windows.Forms.DateTimePicker();
            this._rdbDailySearch = new System.Windows.Forms.RadioButton();
            this._rdbApplicationStartupSearch = new System.Windows.Forms.RadioButton();
            this._rdbSystemStartupSearch = new System.Windows.Forms.RadioButton();
            this._grbUpdateApplication = new System.Windows.Forms.GroupBox();
            this._btnCustomApplication = new System.Windows.Forms.Button();
            this._rdbCustomApplication = new System.Windows.Forms.RadioButton();
            this._rdbInstalledApplication = new System.Windows.Forms.RadioButton();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._grbTrace = new System.Windows.Forms.GroupBox();
            this._txbTraceCustomLocation = new System.Windows.Forms.TextBox();
            this._chbTraceDefaultLocation = new System.Windows.Forms.CheckBox();
            this._btnOpenTraceCustomLocation = new System.Windows.Forms.Button();
            this._btnTraceCustomLocation = new System.Windows.Forms.Button();
            this._cmbTraceLevel = new System.Windows.Forms.ComboBox();
            _lblTraceLevel = new System.Windows.Forms.Label();
            _lblTraceCustomLocation = new System.Windows.Forms.Label();
            this._grbUpdate.SuspendLayout();
            this._pnlInstallUpdate.SuspendLayout();
            this._grbUpdateRepository.SuspendLayout();
            this._grbUpdateSearch.SuspendLayout();
            this._grbUpdateApplication.SuspendLayout();
            this._grbTrace.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblTraceLevel
            // 
            _lblTraceLevel.Location = new System.Drawing.Point(5, 15);
            _lblTraceLevel.Name = "_lblTraceLevel";
            _lblTraceLevel.Size = new System.Drawing.Size(125, 13);
            _lblTraceLevel.TabIndex = 0;
            _lblTraceLevel.Text = "LBLTRACELEVEL";
            // 
            // _lblTraceCustomLocation
            // 
            _lblTraceCustomLocation.Location = new System.Drawing.Point(135, 15);
            _lblTraceCustomLocation.Name = "_lblTraceCustomLocation";
            _lblTraceCustomLocation.Size = new System.Drawing.Size(215, 13);
            _lblTraceCustomLocation.TabIndex = 2;
            _lblTraceCustomLocation.Text = "LBLTRACECUSTOMLOCATION";
            // 
            // _grbUpdate
            // 
            this._grbUpdate.Controls.Add(this._chbCacheDownload);
            this._grbUpdate.Controls.Add(this._pnlInstallUpdate);
            this._grbUpdate.Controls.Add(this._btnDistributeUpdate);
            this._grbUpdate.Controls.Add(this._txbDistributeUpdate);
            this._grbUpdate.Controls.Add(this._chbDistributeUpdate);
            this._grbUpdate.Controls.Add(this._chbInstallUpdate);
            this._grbUpdate.Controls.Add(this._rdbAutomaticDownloadUpdate);
            this._grbUpdate.Controls.Add(this._rdbManualDownloadUpdate);
            this._grbUpdate.Location = new System.Drawing.Point(5, 10);
            this._grbUpdate.Name = "_grbUpdate";
            this._grbUpdate.Size = new System.Drawing.Size(585, 230);
            this._grbUpdate.TabIndex = 0;
            this._grbUpdate.TabStop = false;
            this._grbUpdate.Text = "GRBUPDATE";
            // 
            // _chbCacheDownload
            // 
            this._chbCacheDownload.AutoSize = true;
            this._chbCacheDownload.Location = new System.Drawing.Point(5, 55);
            this._chbCacheDownload.Name = "_chbCacheDownload";
            this._chbCacheDownload.Size = new System.Drawing.Size(148, 17);
            this._chbCacheDownload.TabIndex = 2;
            this._chbCacheDownload.Text = "CHBCACHEDOWNLOAD";
            this._chbCacheDownload.UseVisualStyleBackColor = true;
            // 
            // _pnlInstallUpdate
            // 
            this._pnlInstallUpdate.BackColor = System.Drawing.SystemColors.Control;
            this._pnlInstallUpdate.Controls.Add(this._chbInstallUpdateRestartApplication);
            this._pnlInstallUpdate.Controls.Add(this._chbInstallSilentMode);
            this._pnlInstallUpdate.Controls.Add(this._chbInstallUpdateReboot);
            this._pnlInstallUpdate.Controls.Add(this._chbInstallUpdateKillApplication);
            this._pnlInstallUpdate.Controls.Add(this._rdbInstallUpdateAutomatically);
            this._pnlInstallUpdate.Controls.Add(this._rdbInstallUpdateManually);
            this._pnlInstallUpdate.Enabled = false;
            this._pnlInstallUpdate.Location = new System.Drawing.Point(5, 95);
            this._pnlInstallUpdate.Name = "_pnlInstallUpdate";
            this._pnlInstallUpdate.Size = new System.Drawing.Size(575, 85);
            this._pnlInstallUpdate.TabIndex = 4;
            // 
            // _chbInstallUpdateRestartApplication
            // 
            this._chbInstallUpdateRestartApplication.Location = new System.Drawing.Point(290, 44);
            this._chbInstallUpdateRestartApplication.Name = "_chbInstallUpdateRestartApplication";
            this._chbInstallUpdateRestartApplication.Size = new System.Drawing.Size(275, 17);
            this._chbInstallUpdateRestartApplication.TabIndex = 4;
            this._chbInstallUpdateRestartApplication.Text = "CHBINSTALLUPDATERESTARTAPPLICATION";
            this._chbInstallUpdateRestartApplication.UseVisualStyleBackColor = true;
            // 
            // _chbInstallSilentMode
            // 
            this._chbInstallSilentMode.Location = new System.Drawing.Point(10, 24);
            this._chbInstallSilentMode.Name = "_chbInstallSilentMode";
            this._chbInstallSilentMode.Size = new System.Drawing.Size(555, 17);
            this._chbInstallSilentMode.TabIndex = 2;
            this._chbInstallSilentMode.Text = "CHBINSTALLSILENTMODE";
            this._chbInstallSilentMode.UseVisualStyleBackColor = true;
            // 
            // _chbInstallUpdateReboot
            // 
            this._chbInstallUpdateReboot.Location = new System.Drawing.Point(10, 64);
            this._chbInstallUpdateReboot.Name = "_chbInstallUpdateReboot";
            this._chbInstallUpdateReboot.Size = new System.Drawing.Size(555, 17);
            this._chbInstallUpdateReboot.TabIndex = 5;
            this._chbInstallUpdateReboot.Text = "CHBINSTALLUPDATEREBOOT";
            this._chbInstallUpdateReboot.UseVisualStyleBackColor = true;
            // 
            // _chbInstallUpdateKillApplication
            // 
            this._chbInstallUpdateKillApplication.Location = new System.Drawing.Point(10, 44);
            this._chbInstallUpdateKillApplication.Name = "_chbInstallUpdateKillApplication";
            this._chbInstallUpdateKillApplication.Size = new System.Drawing.Size(275, 17);
            this._chbInstallUpdateKillApplication.TabIndex = 3;
            this._chbInstallUpdateKillApplication.Text = "CHBINSTALLUPDATEKILLAPPLICATION";
            this._chbInstallUpdateKillApplication.UseVisualStyleBackColor = true;
            // 
            // _rdbInstallUpdateAutomatically
            // 
            this._rdbInstallUpdateAutomatically.Location = new System.Drawing.Point(290, 4);
            this._rdbInstallUpdateAutomatically.Name = "_rdbInstallUpdateAutomatically";
            this._rdbInstallUpdateAutomatically.Size = new System.Drawing.Size(275, 17);
            this._rdbInstallUpdateAutomatically.TabIndex = 1;
            this._rdbInstallUpdateAutomatically.TabStop = true;
            this._rdbInstallUpdateAutomatically.Text = "RDBINSTALLUPDATEAUTOMATICALLY";
            this._rdbInstallUpdateAutomatically.UseVisualStyleBackColor = true;
            // 
            // _rdbInstallUpdateManually
            // 
            this._rdbInstallUpdateManually.Location = new System.Drawing.Point(10, 4);
            this._rdbInstallUpdateManually.Name = "_rdbInstallUpdateManually";
            this._rdbInstallUpdateManually.Size = new System.Drawing.Size(275, 17);
            this._rdbInstallUpdateManually.TabIndex = 0;
            this._rdbInstallUpdateManually.TabStop = true;
            this._rdbInstallUpdateManually.Text = "RDBINSTALLUPDATEMANUALLY";
            this._rdbInstallUpdateManually.UseVisualStyleBackColor = true;
            // 
            // _btnDistributeUpdate
            // 
            this._btnDistributeUpdate.Enabled = false;
            this._btnDistributeUpdate.Location = new System.Drawing.Point(505, 204);
            this._btnDistributeUpdate.Name = "_btnDistributeUpdate";
            this._btnDistributeUpdate.Size = new System.Drawing.Size(75, 22);
            this._btnDistributeUpdate.TabIndex = 7;
            this._btnDistributeUpdate.Text = "BTNNDISTRIBUTEUPDATE";
            this._btnDistributeUpdate.UseVisualStyleBackColor = true;
            // 
            // _txbDistributeUpdate
            // 
            this._txbDistributeUpdate.Enabled = false;
            this._txbDistributeUpdate.Location = new System.Drawing.Point(5, 205);
            this._txbDistributeUpdate.Name = "_txbDistributeUpdate";
            this._txbDistributeUpdate.Size = new System.Drawing.Size(495, 20);
            this._txbDistributeUpdate.TabIndex = 6;
            // 
            // _chbDistributeUpdate
            // 
            this._chbDistributeUpdate.AutoSize = true;
            this._chbDistributeUpdate.Location = new System.Drawing.Point(5, 185);
            this._chbDistributeUpdate.Name = "_chbDistributeUpdate";
            this._chbDistributeUpdate.Size = new System.Drawing.Size(157, 17);
            this._chbDistributeUpdate.TabIndex = 5;
            this._chbDistributeUpdate.Text = "CHBDISTRIBUTEUPDATE";
            this._chbDistributeUpdate.UseVisualStyleBackColor = true;
            // 
            // _chbInstallUpdate
            // 
            this._chbInstallUpdate.AutoSize = true;
            this._chbInstallUpdate.Location = new System.Drawing.Point(5, 75);
            this._chbInstallUpdate.Name = "_chbInstallUpdate";
            this._chbInstallUpdate.Size = new System.Drawing.Size(136, 17);
            this._chbInstallUpdate.TabIndex = 3;
            this._chbInstallUpdate.Text = "CHBINSTALLUPDATE";
            this._chbInstallUpdate.UseVisualStyleBackColor = true;
            // 
            // _rdbAutomaticDownloadUpdate
            // 
            this._rdbAutomaticDownloadUpdate.AutoSize = true;
            this._rdbAutomaticDownloadUpdate.Location = new System.Drawing.Point(5, 35);
            this._rdbAutomaticDownloadUpdate.Name = "_rdbAutomaticDownloadUpdate";
            this._rdbAutomaticDownloadUpdate.Size = new System.Drawing.Size(219, 17);
            this._rdbAutomaticDownloadUpdate.TabIndex = 1;
            this._rdbAutomaticDownloadUpdate.TabStop = true;
            this._rdbAutomaticDownloadUpdate.Text = "RDBAUTOMATICDOWNLOADUPDATE";
            this._rdbAutomaticDownloadUpdate.UseVisualStyleBackColor = true;
            // 
            // _rdbManualDownloadUpdate
            // 
            this._rdbManualDownloadUpdate.AutoSize = true;
            this._rdbManualDownloadUpdate.Location = new System.Drawing.Point(5, 15);
            this._rdbManualDownloadUpdate.Name = "_rdbManualDownloadUpdate";
            this._rdbManualDownloadUpdate.Size = new System.Drawing.Size(201, 17);
            this._rdbManualDownloadUpdate.TabIndex = 0;
            this._rdbManualDownloadUpdate.TabStop = true;
            this._rdbManualDownloadUpdate.Text = "RDBMANUALDOWNLOADUPDATE";
            this._rdbManualDownloadUpdate.UseVisualStyleBackColor = true;
            // 
            // _grbUpdateRepository
            // 
            this._grbUpdateRepository.Controls.Add(this._btnWebRepositoryProxy);
            this._grbUpdateRepository.Controls.Add(this._btnWebRepositoryTest);
            this._grbUpdateRepository.Controls.Add(this._btnFolderRepository);
            this._grbUpdateRepository.Controls.Add(this._rdbWebRepository);
            this._grbUpdateRepository.Controls.Add(this._txbFolderRepository);
            this._grbUpdateRepository.Controls.Add(this._rdbFolderRepository);
            this._grbUpdateRepository.Location = new System.Drawing.Point(5, 245);
            this._grbUpdateRepository.Name = "_grbUpdateRepository";
            this._grbUpdateRepository.Size = new System.Drawing.Size(585, 90);
            this._grbUpdateRepository.TabIndex = 1;
            this._grbUpdateRepository.TabStop = false;
            this._grbUpdateRepository.Text = "GRBUPDATEREPOSITORY";
            // 
            // _btnWebRepositoryProxy
            // 
            this._btnWebRepositoryProxy.Enabled = false;
            this._btnWebRepositoryProxy.Location = new System.Drawing.Point(425, 62);
            this._btnWebRepositoryProxy.Name = "_btnWebRepositoryProxy";
            this._btnWebRepositoryProxy.Size = new System.Drawing.Size(75, 23);
            this._btnWebRepositoryProxy.TabIndex = 4;
            this._btnWebRepositoryProxy.Text = "BTNWEBREPOSITORYPROXY";
            this._btnWebRepositoryProxy.UseVisualStyleBackColor = true;
            // 
            // _btnWebRepositoryTest
            // 
            this._btnWebRepositoryTest.Enabled = false;
            this._btnWebRepositoryTest.Location = new System.Drawing.Point(505, 62);
            this._btnWebRepositoryTest.Name = "_btnWebRepositoryTest";
            this._btnWebRepositoryTest.Size = new System.Drawing.Size(75, 23);
            this._btnWebRepositoryTest.TabIndex = 5;
            this._btnWebRepositoryTest.Text = "BTNWEBREPOSITORYTEST";
            this._btnWebRepositoryTest.UseVisualStyleBackColor = true;
            // 
            // _btnFolderRepository
            // 
            this._btnFolderRepository.Enabled = false;
            this._btnFolderRepository.Location = new System.Drawing.Point(505, 34);
            this._btnFolderRepository.Name = "_btnFolderRepository";
            this._btnFolderRepository.Size = new System.Drawing.Size(75, 22);
            this._btnFolderRepository.TabIndex = 2;
            this._btnFolderRepository.Text = "BTNFOLDERREPOSITORY";
            this._btnFolderRepository.UseVisualStyleBackColor = true;
            // 
            // _rdbWebRepository
            // 
            this._rdbWebRepository.Location = new System.Drawing.Point(5, 65);
            this._rdbWebRepository.Name = "_rdbWebRepository";
            this._rdbWebRepository.Size = new System.Drawing.Size(415, 17);
            this._rdbWebRepository.TabIndex = 3;
            this._rdbWebRepository.TabStop = true;
            this._rdbWebRepository.Text = "RDBWEBREPOSITORY";
            this._rdbWebRepository.UseVisualStyleBackColor = true;
            // 
            // _txbFolderRepository
            // 
            this._txbFolderRepository.Enabled = false;
            this._txbFolderRepository.Location = new System.Drawing.Point(5, 35);
            this._txbFolderRepository.Name = "_txbFolderRepository";
            this._txbFolderRepository.Size = new System.Drawing.Size(495, 20);
            this._txbFolderRepository.TabIndex = 1;
            // 
            // _rdbFolderRepository
            // 
            this._rdbFolderRepository.AutoSize = true;
            this._rdbFolderRepository.Location = new System.Drawing.Point(5, 15);
            this._rdbFolderRepository.Name = "_rdbFolderRepository";
            this._rdbFolderRepository.Size = new System.Drawing.Size(161, 17);
            this._rdbFolderRepository.TabIndex = 0;
            this._rdbFolderRepository.TabStop = true;
            this._rdbFolderRepository.Text = "RDBFOLDERREPOSITORY";
            this._rdbFolderRepository.UseVisualStyleBackColor = true;
            // 
            // _grbUpdateSearch
            // 
            this._grbUpdateSearch.Controls.Add(this._dtpDailySearch);
            this._grbUpdateSearch.Controls.Add(this._rdbDailySearch);
            this._grbUpdateSearch.Controls.Add(this._rdbApplicationStartupSearch);
            this._grbUpdateSearch.Controls.Add(this._rdbSystemStartupSearch);
            this._grbUpdateSearch.Location = new System.Drawing.Point(5, 340);
            this._grbUpdateSearch.Name = "_grbUpdateSearch";
            this._grbUpdateSearch.Size = new System.Drawing.Size(290, 80);
            this._grbUpdateSearch.TabIndex = 2;
            this._grbUpdateSearch.TabStop = false;
            this._grbUpdateSearch.Text = "GRBUPDATESEARCH";
            // 
            // _dtpDailySearch
            // 
            this._dtpDailySearch.CustomFormat = "HH:mm";
            this._dtpDailySearch.Enabled = false;
            this._dtpDailySearch.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtpDailySearch.Location = new System.Drawing.Point(210, 53);
            this._dtpDailySearch.Name = "_dtpDailySearch";
            this._dtpDailySearch.ShowUpDown = true;
            this._dtpDailySearch.Size = new System.Drawing.Size(75, 20);
            this._dtpDailySearch.TabIndex = 3;
            // 
            // _rdbDailySearch
            // 
            this._rdbDailySearch.Location = new System.Drawing.Point(5, 55);
            this._rdbDailySearch.Name = "_rdbDailySearch";
            this._rdbDailySearch.Size = new System.Drawing.Size(200, 17);
            this._rdbDailySearch.TabIndex = 2;
            this._rdbDailySearch.TabStop = true;
            this._rdbDailySearch.Text = "RDBDAILYSEARCH";
            this._rdbDailySearch.UseVisualStyleBackColor = true;
            // 
            // _rdbApplicationStartupSearch
            // 
            this._rdbApplicationStartupSearch.AutoSize = true;
            this._rdbApplicationStartupSearch.Location = new System.Drawing.Point(5, 35);
            this._rdbApplicationStartupSearch.Name = "_rdbApplicationStartupSearch";
            this._rdbApplicationStartupSearch.Size = new System.Drawing.Size(213, 17);
            this._rdbApplicationStartupSearch.TabIndex = 1;
            this._rdbApplicationStartupSearch.TabStop = true;
            this._rdbApplicationStartupSearch.Text = "RDBAPPLICATIONSTARTUPSEARCH";
            this._rdbApplicationStartupSearch.UseVisualStyleBackColor = true;
            // 
            // _rdbSystemStartupSearch
            // 
            this._rdbSystemStartupSearch.AutoSize = true;
            this._rdbSystemStartupSearch.Location = new System.Drawing.Point(5, 15);
            this._rdbSystemStartupSearch.Name = "_rdbSystemStartupSearch";
            this._rdbSystemStartupSearch.Size = new System.Drawing.Size(187, 17);
            this._rdbSystemStartupSearch.TabIndex = 0;
            this._rdbSystemStartupSearch.TabStop = true;
            this._rdbSystemStartupSearch.Text = "RDBSYSTEMSTARTUPSEARCH";
            this._rdbSystemStartupSearch.UseVisualStyleBackColor = true;
            // 
            // _grbUpdateApplication
            // 
            this._grbUpdateApplication.Controls.Add(this._btnCustomApplication);
            this._grbUpdateApplication.Controls.Add(this._rdbCustomApplication);
            this._grbUpdateApplication.Controls.Add(this._rdbInstalledApplication);
            this._grbUpdateApplication.Location = new System.Drawing.Point(300, 340);
            this._grbUpdateApplication.Name = "_grbUpdateApplication";
            this._grbUpdateApplication.Size = new System.Drawing.Size(290, 80);
            this._grbUpdateApplication.TabIndex = 3;
            this._grbUpdateApplication.TabStop = false;
            this._grbUpdateApplication.Text = "GRBUPDATEAPPLICATION";
            // 
            // _btnCustomApplication
            // 
            this._btnCustomApplication.Enabled = false;
            this._btnCustomApplication.Location = new System.Drawing.Point(210, 42);
            this._btnCustomApplication.Name = "_btnCustomApplication";
            this._btnCustomApplication.Size = new System.Drawing.Size(75, 23);
            this._btnCustomApplication.TabIndex = 2;
            this._btnCustomApplication.Text = "BTNCUSTOMAPPLICATION";
            this._btnCustomApplication.UseVisualStyleBackColor = true;
            // 
            // _rdbCustomApplication
            // 
            this._rdbCustomApplication.Location = new System.Drawing.Point(5, 35);
            this._rdbCustomApplication.Name = "_rdbCustomApplication";
            this._rdbCustomApplication.Size = new System.Drawing.Size(200, 35);
            this._rdbCustomApplication.TabIndex = 1;
            this._rdbCustomApplication.TabStop = true;
            this._rdbCustomApplication.Text = "RDBCUSTOMAPPLICATION";
            this._rdbCustomApplication.UseVisualStyleBackColor = true;
            // 
            // _rdbInstalledApplication
            // 
            this._rdbInstalledApplication.AutoSize = true;
            this._rdbInstalledApplication.Location = new System.Drawing.Point(5, 15);
            this._rdbInstalledApplication.Name = "_rdbInstalledApplication";
            this._rdbInstalledApplication.Size = new System.Drawing.Size(177, 17);
            this._rdbInstalledApplication.TabIndex = 0;
            this._rdbInstalledApplication.TabStop = true;
            this._rdbInstalledApplication.Text = "RDBINSTALLEDAPPLICATION";
            this._rdbInstalledApplication.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOk.Location = new System.Drawing.Point(100, 495);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(150, 23);
            this._btnOk.TabIndex = 5;
            this._btnOk.Text = "BTNOK";
            this._btnOk.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(345, 495);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(150, 23);
            this._btnCancel.TabIndex = 6;
            this._btnCancel.Text = "BTNCANCEL";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _grbTrace
            // 
            this._grbTrace.Controls.Add(this._txbTraceCustomLocation);
            this._grbTrace.Controls.Add(this._chbTraceDefaultLocation);
            this._grbTrace.Controls.Add(this._btnOpenTraceCustomLocation);
            this._grbTrace.Controls.Add(this._btnTraceCustomLocation);
            this._grbTrace.Controls.Add(_lblTraceCustomLocation);
            this._grbTrace.Controls.Add(_lblTraceLevel);
            this._grbTrace.Controls.Add(this._cmbTraceLevel);
            this._grbTrace.Location = new System.Drawing.Point(5, 425);
            this._grbTrace.Name = "_grbTrace";
            this._grbTrace.Size = new System.Drawing.Size(585, 60);
            this._grbTrace.TabIndex = 4;
            this._grbTrace.TabStop = false;
            this._grbTrace.Text = "GRBTRACE";
            // 
            // _txbTraceCustomLocation
            // 
            this._txbTraceCustomLocation.Location = new System.Drawing.Point(135, 30);
            this._txbTraceCustomLocation.Name = "_txbTraceCustomLocation";
            this._txbTraceCustomLocation.ReadOnly = true;
            this._txbTraceCustomLocation.Size = new System.Drawing.Size(288, 20);
            this._txbTraceCustomLocation.TabIndex = 3;
            // 
            // _chbTraceDefaultLocation
            // 
            this._chbTraceDefaultLocation.Location = new System.Drawing.Point(430, 10);
            this._chbTraceDefaultLocation.Name = "_chbTraceDefaultLocation";
            this._chbTraceDefaultLocation.Size = new System.Drawing.Size(150, 17);
            this._chbTraceDefaultLocation.TabIndex = 4;
            this._chbTraceDefaultLocation.Text = "CHBTRACEDEFAULTLOCATION";
            this._chbTraceDefaultLocation.UseVisualStyleBackColor = true;
            // 
            // _btnOpenTraceCustomLocation
            // 
            this._btnOpenTraceCustomLocation.Location = new System.Drawing.Point(505, 30);
            this._btnOpenTraceCustomLocation.Name = "_btnOpenTraceCustomLocation";
            this._btnOpenTraceCustomLocation.Size = new System.Drawing.Size(75, 23);
            this._btnOpenTraceCustomLocation.TabIndex = 6;
            this._btnOpenTraceCustomLocation.Text = "BTNOPENTRACECUSTOMLOCATION";
            this._btnOpenTraceCustomLocation.UseVisualStyleBackColor = true;
            // 
            // _btnTraceCustomLocation
            // 
            this._btnTraceCustomLocation.Location = new System.Drawing.Point(430, 30);
            this._btnTraceCustomLocation.Name = "_btnTraceCustomLocation";
            this._btnTraceCustomLocation.Size = new System.Drawing.Size(75, 23);
            this._btnTraceCustomLocation.TabIndex = 5;
            this._btnTraceCustomLocation.Text = "BTNTRACECUSTOMLOCATION";
            this._btnTraceCustomLocation.UseVisualStyleBackColor = true;
            // 
            // _cmbTraceLevel
            // 
            this._cmbTraceLevel.FormattingEnabled = true;
            this._cmbTraceLevel.Location = new System.Drawing.Point(5, 30);
            this._cmbTraceLevel.Name = "_cmbTraceLevel";
            this._cmbTraceLevel.Size = new System.Drawing.Size(125, 21);
            this._cmbTraceLevel.TabIndex = 1;
            // 
            // ConfigurationForm
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(594, 524);
            this.Controls.Add(this._grbTrace);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._grbUpdateApplication);
            this.Controls.Add(this._grbUpdateSearch);
            this.Controls.Add(this._grbUpdateRepository);
            this.Controls.Add(this._grbUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CAPTION";
            this._grbUpdate.ResumeLayout(false);
            this._grbUpdate.PerformLayout();
            this._pnlInstallUpdate.ResumeLayout(false);
            this._grbUpdateRepository.ResumeLayout(false);
            this._grbUpdateRepository.PerformLayout();
            this._grbUpdateSearch.ResumeLayout(false);
            this._grbUpdateSearch.PerformLayout();
            this._grbUpdateApplication.ResumeLayout(false);
            this._grbUpdateApplication.PerformLayout();
            this._grbTrace.ResumeLayout(false);
            this._grbTrace.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Protected and Internal

        /// <summary>
        /// Runs after the constructor, so _configuration is already set. The handlers are wired and
        /// the designer leaves every box and radio unchecked, so each Checked set to true here
        /// raises CheckedChanged and enables the dependent controls. For example, a Folder
        /// repository type checks _rdbFolderRepository, which enables its text box and browse
        /// button.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            UpdateConfigurationElement    UpdateConfig      = _configuration.Update;
            RepositoryConfigurationElement RepositoryConfig = _configuration.Repository;
            SearchConfigurationElement     SearchConfig     = _configuration.Search;
            ApplicationConfigurationElement ApplicationConfig = _configuration.Application;
            TraceConfigurationElement       TraceConfig       = _configuration.Trace;

            // 1) load download item values
            _chbCacheDownload.Checked = UpdateConfig.Download.EnableCache;
            // Each radio is set from an equality test. A stored value outside the listed members
            // leaves both radios unchecked, and OK then saves Manual.
            _rdbManualDownloadUpdate.Checked = UpdateConfig.Download.Type == UpdateDownloadType.Manual;
            _rdbAutomaticDownloadUpdate.Checked = UpdateConfig.Download.Type == UpdateDownloadType.Automatic;

            // 2) load installation item values
            _chbInstallUpdate.Checked = UpdateConfig.Installation.Type != UpdateInstallationType.Nothing;
            // _chbInstallUpdate is set first. For an Automatic type, checking that box makes its
            // handler tick Manual, and these two lines then switch the selection to Automatic. For
            // Nothing, both radios stay unchecked and the panel stays disabled.
            _rdbInstallUpdateManually.Checked = UpdateConfig.Installation.Type == UpdateInstallationType.Manual;
            _rdbInstallUpdateAutomatically.Checked = UpdateConfig.Installation.Type == UpdateInstallationType.Automatic;
            // The option boxes are loaded even when installing is off. The panel is disabled then,
            // and OK saves them all as false.
            _chbInstallSilentMode.Checked = UpdateConfig.Installation.Silently;
            _chbInstallUpdateKillApplication.Checked = UpdateConfig.Installation.KillRunningApplication;
            _chbInstallUpdateRestartApplication.Checked = UpdateConfig.Installation.RestartClosedApplication;
            _chbInstallUpdateReboot.Checked = UpdateConfig.Installation.RebootSystem;

            // 3) load distribute item values
            _chbDistributeUpdate.Checked = UpdateConfig.Distribution.Enable;
            // The path is loaded even when distribution is disabled, so it survives toggling the
            // box and is saved back unchanged.
            _txbDistributeUpdate.Text = UpdateConfig.Distribution.Repository;

            // 4) load repository item values
            _rdbFolderRepository.Checked = RepositoryConfig.Type == UpdateRepositoryType.Folder; 
            // Loaded regardless of the repository type, so a web setup still keeps its folder
            // path.
            _txbFolderRepository.Text = RepositoryConfig.Folder.Path;
            _rdbWebRepository.Checked = RepositoryConfig.Type == UpdateRepositoryType.Web;

            // 5) load update search item values
            _rdbSystemStartupSearch.Checked = SearchConfig.Type == UpdateSearchType.SystemStartup;
            _rdbApplicationStartupSearch.Checked = SearchConfig.Type == UpdateSearchType.ApplicationStartup;
            _rdbDailySearch.Checked = SearchConfig.Type == UpdateSearchType.Daily;
            // MinDate plus the stored TimeSpan gives a DateTime whose time of day is the
            // configured time. For example, 07:30 becomes MinDate at 07:30, and OK reads 07:30
            // back through TimeOfDay. A span of 26 hours would land on the next day and come back
            // as 02:00.
            _dtpDailySearch.Value = _dtpDailySearch.MinDate + SearchConfig.Time;

            // 6) load update application item values
            _rdbInstalledApplication.Checked = ApplicationConfig.Type == UpdateApplicationType.Installed;
            _rdbCustomApplication.Checked = ApplicationConfig.Type == UpdateApplicationType.Custom;

            // 7) load trace item values
            _cmbTraceLevel.Items.AddRange(SourceLevelWrapper.SourceLevels);
            _cmbTraceLevel.SelectedItem = SourceLevelWrapper.GetSourceLevel(TraceConfig.Level);
            // For the default location, checking the box raises CheckedChanged, which shows the
            // translated default text in italics and disables the browse button. Otherwise the
            // full custom path is shown, and the browse button keeps its designer-enabled state.
            if (TraceConfig.UseDefaultLocation)
            {
                _chbTraceDefaultLocation.Checked = true;
            }
            else
            {
                _txbTraceCustomLocation.Text = TraceConfig.GetLocation().FullName;
            }

            // Called last, so any Shown subscribers see the controls already filled.
            base.OnShown(e);
        }

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Class constructor
        /// </summary>
        public ConfigurationForm(KeepInSyncConfigurationSection configuration)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must follow InitializeComponent, because it is given the form whose controls that
            // call creates.
            Translator.Translate("CONFIGURATIONFORM_", this, true);

            //
            // Connect events
            //
            _btnOk.Click += OnBtnOkClick;
            // Handlers are attached before OnShown fills the controls, which is what lets loading
            // the values drive the enabled states.
            _btnCancel.Click += OnBtnCancelClick;
            _chbInstallUpdate.CheckedChanged += OnChbInstallUpdateCheckedChanged;
            _chbDistributeUpdate.CheckedChanged += OnChbDistributeUpdateCheckedChanged;
            _rdbFolderRepository.CheckedChanged += OnRdbFolderRepositoryCheckedChanged;
            _rdbWebRepository.CheckedChanged += OnRdbWebRepositoryCheckedChanged;
            _rdbDailySearch.CheckedChanged += OnRdbDailySearchCheckedChanged;
            _rdbCustomApplication.CheckedChanged += OnRdbCustomApplicationCheckedChanged;
            _btnDistributeUpdate.Click += OnBtnDistributeUpdateClick;
            _btnFolderRepository.Click += OnBtnFolderRepositoryClick;
            _btnWebRepositoryProxy.Click += OnBtnWebRepositoryProxyClick;
            _btnWebRepositoryTest.Click += OnBtnWebRepositoryTestClick;
            _btnCustomApplication.Click += OnBtnCustomApplicationClick;
            _chbTraceDefaultLocation.Click += OnChbTraceDefaultLocationClick;
            _chbTraceDefaultLocation.CheckedChanged += OnChbTraceDefaultLocationCheckedChanged;
            _btnTraceCustomLocation.Click += OnBtnTraceCustomLocationClick;
            _btnOpenTraceCustomLocation.Click += OnBtnOpenTraceCustomLocationClick;

            //
            // Set variables
            //
            
            _configuration = configuration;
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Shows a folder browser rooted at the desktop. It returns true only when the user
        /// confirms a folder that still exists, with the full path in selectedLocation. On cancel
        /// or a missing folder it returns false and selectedLocation stays empty.
        /// </summary>
        private bool BrowseTraceLocation(string startLocation, out string selectedLocation)
        {
            selectedLocation = String.Empty;

            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.RootFolder = Environment.SpecialFolder.Desktop;
                dlg.ShowNewFolderButton = true;

                // A null or non-existent startLocation leaves the dialog at its default starting
                // point. When it qualifies, the path preselected is the current content of the
                // custom location text box.
                if (!String.IsNullOrEmpty(startLocation) && System.IO.Directory.Exists(startLocation))
                {
                    dlg.SelectedPath = _txbTraceCustomLocation.Text;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The Exists check covers a folder that no longer exists after confirmation,
                    // and FullName gives the absolute form of the chosen path.
                    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(dlg.SelectedPath);

                    if (dir.Exists)
                    {
                        selectedLocation = dir.FullName;
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// The browse-applications button is usable only while the custom application choice is
        /// selected.
        /// </summary>
        private void OnRdbCustomApplicationCheckedChanged(object sender, EventArgs e)
        {
            _btnCustomApplication.Enabled = _rdbCustomApplication.Checked;
        }

        /// <summary>
        /// The time picker matters only for the daily schedule, so it follows that radio.
        /// </summary>
        private void OnRdbDailySearchCheckedChanged(object sender, EventArgs e)
        {
            _dtpDailySearch.Enabled = _rdbDailySearch.Checked;
        }

        /// <summary>
        /// Proxy and test act on the stored web settings, so they are offered only while the web
        /// repository is selected.
        /// </summary>
        private void OnRdbWebRepositoryCheckedChanged(object sender, EventArgs e)
        {
            _btnWebRepositoryProxy.Enabled = _btnWebRepositoryTest.Enabled = _rdbWebRepository.Checked;
        }

        /// <summary>
        /// The folder path box and its browse button follow the folder repository radio.
        /// </summary>
        private void OnRdbFolderRepositoryCheckedChanged(object sender, EventArgs e)
        {
            _txbFolderRepository.Enabled = _btnFolderRepository.Enabled = _rdbFolderRepository.Checked;
        }

        /// <summary>
        /// The distribution path and its browse button are editable only while distribution is on.
        /// </summary>
        private void OnChbDistributeUpdateCheckedChanged(object sender, EventArgs e)
        {
            _txbDistributeUpdate.Enabled = _btnDistributeUpdate.Enabled = _chbDistributeUpdate.Checked;
        }

        /// <summary>
        /// When the panel is turned on with no install mode chosen, Manual is ticked so that OK has
        /// a mode to save. Turning it off keeps the radios as they are, but OK ignores them then.
        /// </summary>
        private void OnChbInstallUpdateCheckedChanged(object sender, EventArgs e)
        {
            _pnlInstallUpdate.Enabled = _chbInstallUpdate.Checked;

            if (_pnlInstallUpdate.Enabled && (!_rdbInstallUpdateManually.Checked && !_rdbInstallUpdateAutomatically.Checked))
            {
                _rdbInstallUpdateManually.Checked = true;
            }
        }

        /// <summary>
        /// Opens the proxy editor on the configuration's Web.Proxy object itself, not on form
        /// state. Any exception is traced and shown instead of propagating.
        /// </summary>
        private void OnBtnWebRepositoryProxyClick(object sender, EventArgs e)
        {
            try
            {
                using (ConfigurationProxyForm dlg = new ConfigurationProxyForm(_configuration.Repository.Web.Proxy))
                {
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
            }
        }

        /// <summary>
        /// Builds a web repository client from the stored host, username, clear password and proxy,
        /// none of which this form edits, and runs the test dialog. An Error left on the dialog is
        /// rethrown into the catch, which wraps it in a FENLERENException carrying the translated
        /// failure text for the host. Otherwise a success box is shown.
        /// </summary>
        private void OnBtnWebRepositoryTestClick(object sender, EventArgs e)
        {
            try
            {
                using (RepositoryClientTestForm dlg = new RepositoryClientTestForm(
                    RepositoryClient.CreateWebRepository(_configuration.Repository.Web.Host, _configuration.Repository.Web.Username, _configuration.Repository.Web.ClearPassword, _configuration.Repository.Web.Proxy.CreateProxy())))
                {
                    dlg.ShowDialog();
                    if (dlg.Error != null)
                    {
                        throw dlg.Error;
                    }
                }
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnTestConnection(),
                                   Translator.TranslateMessageBoxTextOnTestConnectionSuccess(_configuration.Repository.Web.Host), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                FENLERENMessageBox.Show(
                    Translator.TranslateMessageBoxCaptionOnTestConnection(), new FENLERENException(
                    Translator.TranslateMessageBoxTextOnTestConnectionFailure(_configuration.Repository.Web.Host), ex));
            }
        }

        /// <summary>
        /// Lets the user pick custom applications from the setups offered by the currently selected
        /// repository. The folder choice uses the text box as typed now, not the saved path, while
        /// the web choice uses the stored settings. With neither radio checked, nothing happens.
        /// </summary>
        private void OnBtnCustomApplicationClick(object sender, EventArgs e)
        {
            try
            {
                RepositoryClient repository = null;

                if (_rdbFolderRepository.Checked)
                {
                    repository = RepositoryClient.CreateFolderRepository(_txbFolderRepository.Text);
                }
                else if (_rdbWebRepository.Checked)
                {
                    repository = RepositoryClient.CreateWebRepository(_configuration.Repository.Web.Host, _configuration.Repository.Web.Username, _configuration.Repository.Web.ClearPassword, _configuration.Repository.Web.Proxy.CreateProxy());
                }

                if (repository != null)
                {
                    ApplicationSetupCollection setups = null;

                    // An Error reported by the setup dialog is rethrown so the catch traces and
                    // shows it. The setups are taken before the dialog is disposed.
                    using (RepositoryClientSetupForm dlg = new RepositoryClientSetupForm(repository))
                    {
                        dlg.ShowDialog();
                        if (dlg.Error != null)
                        {
                            throw dlg.Error;
                        }
                        setups = dlg.Setups;
                    }

                    // Each setup name is entered with a flag saying whether it is already a custom
                    // application. On OK the collection is cleared and rebuilt from the names
                    // whose flag is true. For example, setups A, B and C with only B flagged leave
                    // just B. These changes go straight into _configuration, before OK is pressed
                    // on this form.
                    using (ApplicationListForm dlg = new ApplicationListChildForm())
                    {
                        ApplicationCustomizedCollection customs = _configuration.Application.CustomApplications;

                        foreach (ApplicationSetupEntry apl in setups)
                        {
                            dlg[apl.Name] = customs.HasApplicationWithName(apl.Name);
                        }

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            customs.Clear();
                            foreach (String name in dlg.Applications)
                            {
                                if (dlg[name])
                                {
                                    customs.Add(new ApplicationCustomizedEntry(name));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
            }
        }

        /// <summary>
        /// The current path is preselected only if it exists. Only an OK result overwrites the text
        /// box.
        /// </summary>
        private void OnBtnFolderRepositoryClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.RootFolder = Environment.SpecialFolder.Desktop;
                dlg.ShowNewFolderButton = true;
                if (System.IO.Directory.Exists(_txbFolderRepository.Text))
                {
                    dlg.SelectedPath = _txbFolderRepository.Text;
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _txbFolderRepository.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Same browsing pattern as the folder repository: an existing path is preselected, and
        /// only an OK result replaces the text.
        /// </summary>
        private void OnBtnDistributeUpdateClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.RootFolder = Environment.SpecialFolder.Desktop;
                dlg.ShowNewFolderButton = true;
                if (System.IO.Directory.Exists(_txbDistributeUpdate.Text))
                {
                    dlg.SelectedPath = _txbDistributeUpdate.Text;
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _txbDistributeUpdate.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Reacts only to becoming checked, by showing the translated default text in italics and
        /// disabling the browse button. Unchecking is handled by the Click handler, because it must
        /// ask for a folder first.
        /// </summary>
        private void OnChbTraceDefaultLocationCheckedChanged(object sender, EventArgs e)
        {
            if (_chbTraceDefaultLocation.Checked)
            {
                _txbTraceCustomLocation.Font = new Font(_txbTraceCustomLocation.Font, FontStyle.Italic);
                _txbTraceCustomLocation.Text = Translator.Translate("CONFIGURATIONFORM_TXBTRACEDEFAULTLOCATION");

                _btnTraceCustomLocation.Enabled = false;
            }
        }

        /// <summary>
        /// Click is raised after the automatic toggle, so Checked already holds the new state.
        /// Unchecking opens the browser with no start folder. Choosing a folder shows it in regular
        /// font and enables browsing, while cancelling re-checks the box, and CheckedChanged then
        /// restores the default text, so the box is not left unchecked without a path.
        /// </summary>
        private void OnChbTraceDefaultLocationClick(object sender, EventArgs e)
        {
            if (!_chbTraceDefaultLocation.Checked)
            {
                String location;

                if (BrowseTraceLocation(null, out location))
                {
                    _txbTraceCustomLocation.Font = new Font(_txbTraceCustomLocation.Font, FontStyle.Regular);
                    _txbTraceCustomLocation.Text = location;

                    _btnTraceCustomLocation.Enabled = true;
                }
                else
                {
                   _chbTraceDefaultLocation.Checked = true;
                }
            }
        }

        /// <summary>
        /// Browses again starting from the current custom path. Cancelling keeps that path.
        /// </summary>
        private void OnBtnTraceCustomLocationClick(object sender, EventArgs e)
        {
            String location;

            if (BrowseTraceLocation(_txbTraceCustomLocation.Text, out location))
            {
                _txbTraceCustomLocation.Text = location;
            }
        }

        /// <summary>
        /// Opens the trace viewer on the program's trace folder when the default box is checked,
        /// otherwise on the displayed custom path. Errors are traced and shown.
        /// </summary>
        private void OnBtnOpenTraceCustomLocationClick(object sender, EventArgs e)
        {
            try
            {
                using (TraceViewerForm dlg = new TraceViewerForm(_chbTraceDefaultLocation.Checked ? Program.ApplicationTraceFolder : _txbTraceCustomLocation.Text))
                {
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
            }
        }

        /// <summary>
        /// Writes the controls back in the same seven steps as OnShown, overwriting the section's
        /// values in place. An exception stops at the failing step, leaving the earlier steps
        /// already written, and is traced and shown.
        /// </summary>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            try
            {
                UpdateConfigurationElement    UpdateConfig      = _configuration.Update;
                RepositoryConfigurationElement RepositoryConfig = _configuration.Repository;
                SearchConfigurationElement     SearchConfig     = _configuration.Search;
                ApplicationConfigurationElement ApplicationConfig = _configuration.Application;
                TraceConfigurationElement       TraceConfig       = _configuration.Trace;

                // 1) save download item values
                UpdateConfig.Download.EnableCache = _chbCacheDownload.Checked;

                // Anything other than Automatic, including no radio checked, is saved as Manual.
                if (_rdbAutomaticDownloadUpdate.Checked)
                {
                    UpdateConfig.Download.Type = UpdateDownloadType.Automatic;
                }
                else
                {
                    UpdateConfig.Download.Type = UpdateDownloadType.Manual;
                }

                // 2) save installation item values
                UpdateConfig.Installation.Type = UpdateInstallationType.Nothing;
                // The installation values are reset first, so when installing is off, or no mode
                // is selected, all four flags are saved as false rather than keeping older values.
                // For example, unchecking install with Reboot ticked saves Type Nothing and
                // RebootSystem false.
                UpdateConfig.Installation.Silently = false;
                UpdateConfig.Installation.KillRunningApplication = false;
                UpdateConfig.Installation.RestartClosedApplication = false;
                UpdateConfig.Installation.RebootSystem = false;

                if (_chbInstallUpdate.Checked)
                {
                    if (_rdbInstallUpdateManually.Checked)
                    {
                        UpdateConfig.Installation.Type = UpdateInstallationType.Manual;
                    }
                    else if (_rdbInstallUpdateAutomatically.Checked)
                    {
                        UpdateConfig.Installation.Type = UpdateInstallationType.Automatic;
                    }
                    
                    if (UpdateConfig.Installation.Type != UpdateInstallationType.Nothing)
                    {
                        UpdateConfig.Installation.Silently = _chbInstallSilentMode.Checked;
                        UpdateConfig.Installation.KillRunningApplication = _chbInstallUpdateKillApplication.Checked;
                        UpdateConfig.Installation.RestartClosedApplication = _chbInstallUpdateRestartApplication.Checked;
                        UpdateConfig.Installation.RebootSystem = _chbInstallUpdateReboot.Checked;
                    }
                }

                // 3) save distribute item values
                UpdateConfig.Distribution.Enable = _chbDistributeUpdate.Checked;
                // The path is saved even when distribution is disabled.
                UpdateConfig.Distribution.Repository = _txbDistributeUpdate.Text;

                // 4) save repository item values
                if (_rdbFolderRepository.Checked)
                {
                    RepositoryConfig.Type = UpdateRepositoryType.Folder;
                }
                else if (_rdbWebRepository.Checked)
                {
                    RepositoryConfig.Type = UpdateRepositoryType.Web;
                }
                // The repository type keeps its previous value if neither radio is checked. The
                // folder path is always saved, even for a web repository.
                RepositoryConfig.Folder.Path = _txbFolderRepository.Text;

                // 5) save update search item values
                if (_rdbSystemStartupSearch.Checked)
                {
                    SearchConfig.Type = UpdateSearchType.SystemStartup;
                }
                else if (_rdbApplicationStartupSearch.Checked)
                {
                    SearchConfig.Type = UpdateSearchType.ApplicationStartup;
                }
                else if (_rdbDailySearch.Checked)
                {
                    SearchConfig.Type = UpdateSearchType.Daily;
                }
                // Only the time of day is kept, and it is saved whatever the search type.
                SearchConfig.Time = _dtpDailySearch.Value.TimeOfDay;

                // 6) save update application item values
                if (_rdbInstalledApplication.Checked)
                {
                    // The application type is left unchanged if neither radio is checked.
                    ApplicationConfig.Type = UpdateApplicationType.Installed;
                }
                else if (_rdbCustomApplication.Checked)
                {
                    ApplicationConfig.Type = UpdateApplicationType.Custom;
                }

                // 7) trace item values
                SourceLevelWrapper wrapper = _cmbTraceLevel.SelectedItem as SourceLevelWrapper;

                // A null wrapper, meaning nothing selected, as after loading an unlisted level,
                // keeps the existing level.
                if (wrapper != null)
                {
                    TraceConfig.Level = wrapper.SourceLevel;
                }

                // An empty string is stored when the default box is checked; otherwise the
                // displayed custom path is stored.
                TraceConfig.Location = _chbTraceDefaultLocation.Checked ? String.Empty : _txbTraceCustomLocation.Text;

                // The button's DialogResult property gives the form its OK result; Close ends the
                // dialog.
                Close();
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
            }
        }

        /// <summary>
        /// Nothing is written here, though a custom application list confirmed earlier is already
        /// in the section.
        /// </summary>
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Public and Friend Properties

        /// <summary>
        /// The same object that was passed to the constructor; after OK it holds the edited values.
        /// </summary>
        public KeepInSyncConfigurationSection Configuration
        {
            get
            {
                return _configuration;
            }
        }
  
        #endregion

        #region Private Variables

        /// <summary>
        /// Shared by every handler. The reference is readonly, but the section's contents are
        /// changed in place.
        /// </summary>
        private readonly KeepInSyncConfigurationSection _configuration;

        #endregion

        #region Nested types
        /// <summary>
        /// Pairs a SourceLevels value with a translated display name for the combo box. The
        /// constructor is private, so only the instances in _sourceLevels exist, and default
        /// reference equality is enough for the combo to match them.
        /// </summary>
        private class SourceLevelWrapper
        {
            #region Private Variables
            private readonly SourceLevels _sourceLevel;
            #endregion

            #region Public and Friend Properties
            public SourceLevels SourceLevel
            {
                get
                {
                    return _sourceLevel;
                }
            }
            #endregion

            #region Constructors and Destructor

            /// <summary>
            /// Constructor
            /// </summary>
            private SourceLevelWrapper(SourceLevels level)
            {
                _sourceLevel = level;
            }
            #endregion

            #region Public and Friend Methods

            public override string ToString()
            {
                // The key is built from the upper-cased enum name; for example, Warning gives
                // "CONFIGURATIONFORM_CMBTRACELEVELWARNING".
                return Translator.Translate("CONFIGURATIONFORM_CMBTRACELEVEL" + _sourceLevel.ToString().ToUpper());
            }

            #endregion

            #region Public and Friend Methods

            /// <summary>
            /// The order here is the order shown in the combo, from Off to Verbose. Combined values
            /// such as All or ActivityTracing are not listed.
            /// </summary>
            private static SourceLevelWrapper[] _sourceLevels = new SourceLevelWrapper[] {
                    new SourceLevelWrapper(System.Diagnostics.SourceLevels.Off), 
                    new SourceLevelWrapper(System.Diagnostics.SourceLevels.Critical), 
                    new SourceLevelWrapper(System.Diagnostics.SourceLevels.Error), 
                    new SourceLevelWrapper(System.Diagnostics.SourceLevels.Warning), 
                    new SourceLevelWrapper(System.Diagnostics.SourceLevels.Information),
                    new SourceLevelWrapper(System.Diagnostics.SourceLevels.Verbose)
                };

            /// <summary>
            /// Returns the same array that GetSourceLevel searches, so its items are the instances
            /// matched in OnShown.
            /// </summary>
            public static SourceLevelWrapper[] SourceLevels
            {
                get
                {
                    return _sourceLevels;
                }
            }
            /// <summary>
            /// A linear search by exact value. It returns null for levels not in the table, for
            /// example SourceLevels.All.
            /// </summary>
            public static SourceLevelWrapper GetSourceLevel(SourceLevels level)
            {
                foreach (SourceLevelWrapper wrapper in _sourceLevels)
                {
                    if (wrapper._sourceLevel == level)
                    {
                        return wrapper;
                    }
                }
                return null;
            }
            #endregion
        }
        #endregion
    }
}

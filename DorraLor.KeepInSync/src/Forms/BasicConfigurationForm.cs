/*
 * A dialog that edits a private copy of the configuration and saves it only on OK. The constructor
 * translates the form, shows a shield image on the startup box when the process lacks elevation,
 * wires the handlers and clones the configuration, and OnShown loads that copy into the controls.
 * The advanced button edits a further clone in ConfigurationForm and copies it back only on OK,
 * and the protect button sets a password on the copy. OK writes the controls back and saves, while
 * Cancel closes without saving. The startup box does not toggle itself: it relaunches the
 * executable with an argument and then reads the resulting state back.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using DorraLor.Core.Diagnostics;
using MGSTracer = DorraLor.Core.Diagnostics.FENLERENTracer;
using DorraLor.Core.Forms;
using MGSMessageBox = DorraLor.Core.Forms.FENLERENMessageBox;
using DorraLor.Core.Win32;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Enumerations;
using DorraLor.KeepInSync.Globalization;

namespace DorraLor.KeepInSync.Forms {
    /// <summary>
    /// Basic configuration form.
    /// </summary>
    public class BasicConfigurationForm : Form {
        #region Private Variables...
        private IContainer components;
        private Button _btnCancel;
        private Button _btnOk;
        private CheckBox _chbEnableUpdate;
        private GroupBox _grbUpdate;
        private RadioButton _rdbAutomaticUpdate;
        private RadioButton _rdbManualUpdate;
        private RadioButton _rdbAdvancedUpdate;
        private Button _btnAdvancedUpdate;
        private Button _btnProtect;
        private CheckBox _chbRunAtWindowsStartup;
        private CheckBox _chbEnableBalloon;
        /// <summary>
        /// Working copy from ConfigurationManager.Clone; the controls and sub-dialogs change only
        /// this copy, and only OnBtnOkClick hands it to ConfigurationManager.Save.
        /// </summary>
        private readonly KeepInSyncConfigurationSection _configuration;
        #endregion Private Variables...

        #region Dispose...
        /// <summary>
        /// Override <see cref="Dispose( bool )"/>.
        /// </summary>
        /// <param name="disposing">Dispose managed resources or not.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }

            base.Dispose( disposing );
        }
        #endregion Dispose...

        #region Component Designer generated code...
        /// <summary>
        /// Initialize class form.
        /// </summary>
        private void InitializeComponent() {

            var resources = new ComponentResourceManager( typeof( BasicConfigurationForm ) );
            this._btnCancel = new Button();
            this._btnOk = new Button();
            this._chbEnableUpdate = new CheckBox();
            this._grbUpdate = new GroupBox();
            this._btnAdvancedUpdate = new Button();
            this._rdbAdvancedUpdate = new RadioButton();
            this._rdbAutomaticUpdate = new RadioButton();
            this._rdbManualUpdate = new RadioButton();
            this._btnProtect = new Button();
            this._chbRunAtWindowsStartup = new CheckBox();
            this._chbEnableBalloon = new CheckBox();
            this._grbUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point( 350, 195 );
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size( 150, 23 );
            this._btnCancel.TabIndex = 6;
            this._btnCancel.Text = "BTNCANCEL";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            this._btnOk.DialogResult = DialogResult.None;
            this._btnOk.Location = new System.Drawing.Point( 180, 195 );
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size( 150, 23 );
            this._btnOk.TabIndex = 5;
            this._btnOk.Text = "BTNOK";
            this._btnOk.UseVisualStyleBackColor = true;
            // 
            // _chbEnableUpdate
            // 
            this._chbEnableUpdate.AutoSize = true;
            this._chbEnableUpdate.Checked = true;
            this._chbEnableUpdate.CheckState = CheckState.Checked;
            this._chbEnableUpdate.Location = new System.Drawing.Point( 10, 10 );
            this._chbEnableUpdate.Name = "_chbEnableUpdate";
            this._chbEnableUpdate.Size = new System.Drawing.Size( 134, 17 );
            this._chbEnableUpdate.TabIndex = 0;
            this._chbEnableUpdate.Text = "CHBENABLEUPDATE";
            this._chbEnableUpdate.UseVisualStyleBackColor = true;
            // 
            // _grbUpdate
            // 
            this._grbUpdate.Controls.Add( this._btnAdvancedUpdate );
            this._grbUpdate.Controls.Add( this._rdbAdvancedUpdate );
            this._grbUpdate.Controls.Add( this._rdbAutomaticUpdate );
            this._grbUpdate.Controls.Add( this._rdbManualUpdate );
            this._grbUpdate.Location = new System.Drawing.Point( 5, 35 );
            this._grbUpdate.Name = "_grbUpdate";
            this._grbUpdate.Size = new System.Drawing.Size( 500, 100 );
            this._grbUpdate.TabIndex = 1;
            this._grbUpdate.TabStop = false;
            this._grbUpdate.Text = "GRBUPDATE";
            // 
            // _btnAdvancedUpdate
            // 
            this._btnAdvancedUpdate.Enabled = false;
            this._btnAdvancedUpdate.Location = new System.Drawing.Point( 365, 67 );
            this._btnAdvancedUpdate.Name = "_btnAdvancedUpdate";
            this._btnAdvancedUpdate.Size = new System.Drawing.Size( 130, 23 );
            this._btnAdvancedUpdate.TabIndex = 3;
            this._btnAdvancedUpdate.Text = "BTNADVANCEDUPDATE";
            this._btnAdvancedUpdate.UseVisualStyleBackColor = true;
            // 
            // _rdbAdvancedUpdate
            // 
            this._rdbAdvancedUpdate.Location = new System.Drawing.Point( 5, 70 );
            this._rdbAdvancedUpdate.Name = "_rdbAdvancedUpdate";
            this._rdbAdvancedUpdate.Size = new System.Drawing.Size( 355, 17 );
            this._rdbAdvancedUpdate.TabIndex = 2;
            this._rdbAdvancedUpdate.TabStop = true;
            this._rdbAdvancedUpdate.Text = "RDBADVANCEDUPDATE";
            this._rdbAdvancedUpdate.UseVisualStyleBackColor = true;
            // 
            // _rdbAutomaticUpdate
            // 
            this._rdbAutomaticUpdate.AutoSize = true;
            this._rdbAutomaticUpdate.Location = new System.Drawing.Point( 5, 20 );
            this._rdbAutomaticUpdate.Name = "_rdbAutomaticUpdate";
            this._rdbAutomaticUpdate.Size = new System.Drawing.Size( 155, 17 );
            this._rdbAutomaticUpdate.TabIndex = 0;
            this._rdbAutomaticUpdate.TabStop = true;
            this._rdbAutomaticUpdate.Text = "RDBAUTOMATICUPDATE";
            this._rdbAutomaticUpdate.UseVisualStyleBackColor = true;
            // 
            // _rdbManualUpdate
            // 
            this._rdbManualUpdate.AutoSize = true;
            this._rdbManualUpdate.Location = new System.Drawing.Point( 5, 45 );
            this._rdbManualUpdate.Name = "_rdbManualUpdate";
            this._rdbManualUpdate.Size = new System.Drawing.Size( 137, 17 );
            this._rdbManualUpdate.TabIndex = 1;
            this._rdbManualUpdate.TabStop = true;
            this._rdbManualUpdate.Text = "RDBMANUALUPDATE";
            this._rdbManualUpdate.UseVisualStyleBackColor = true;
            // 
            // _btnProtect
            // 
            this._btnProtect.Location = new System.Drawing.Point( 10, 195 );
            this._btnProtect.Name = "_btnProtect";
            this._btnProtect.Size = new System.Drawing.Size( 150, 23 );
            this._btnProtect.TabIndex = 4;
            this._btnProtect.Text = "BTNPROTECT";
            this._btnProtect.UseVisualStyleBackColor = true;
            // 
            // _chbRunAtWindowsStartup
            // 
            this._chbRunAtWindowsStartup.AutoCheck = false;
            this._chbRunAtWindowsStartup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._chbRunAtWindowsStartup.Location = new System.Drawing.Point( 10, 160 );
            this._chbRunAtWindowsStartup.Name = "_chbRunAtWindowsStartup";
            this._chbRunAtWindowsStartup.Size = new System.Drawing.Size( 495, 30 );
            this._chbRunAtWindowsStartup.TabIndex = 3;
            this._chbRunAtWindowsStartup.Text = "CHBRUNATWINDOWSSTARTUP";
            this._chbRunAtWindowsStartup.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._chbRunAtWindowsStartup.UseVisualStyleBackColor = true;
            // 
            // _chbEnableBalloon
            // 
            this._chbEnableBalloon.AutoSize = true;
            this._chbEnableBalloon.Location = new System.Drawing.Point( 10, 140 );
            this._chbEnableBalloon.Name = "_chbEnableBalloon";
            this._chbEnableBalloon.Size = new System.Drawing.Size( 140, 17 );
            this._chbEnableBalloon.TabIndex = 2;
            this._chbEnableBalloon.Text = "CHBENABLEBALLOON";
            this._chbEnableBalloon.UseVisualStyleBackColor = true;
            // 
            // BasicConfigurationForm
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size( 509, 224 );
            this.Controls.Add( this._chbEnableBalloon );
            this.Controls.Add( this._chbRunAtWindowsStartup );
            this.Controls.Add( this._btnProtect );
            this.Controls.Add( this._chbEnableUpdate );
            this.Controls.Add( this._grbUpdate );
            this.Controls.Add( this._btnCancel );
            this.Controls.Add( this._btnOk );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BasicConfigurationForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CAPTION";
            this._grbUpdate.ResumeLayout( false );
            this._grbUpdate.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion Component Designer generated code...

        #region Public Constructors...
        /// <summary>
        /// Create <see cref="BasicConfigurationForm"/> class instance.
        /// </summary>
        public BasicConfigurationForm() {
            // Must run first, because the translation, the image and the handlers below all use
            // the controls it creates.
            InitializeComponent();

            // Translate the form.
            Translator.Translate( "BASICCONFIGURATIONFORM_", this, true );

            // The shield image is shown only when Program reports Vista, UAC enabled and no
            // administrator rights, the case where changing startup asks for elevation.
            if( Program.IsOSMSVista && Program.IsUACEnabled && !Program.IsAdministrator ) {
                try {
                    // Set the stock icon using the ShGetStockIconInfo
                    _chbRunAtWindowsStartup.Image = Shell32.SHGetStockIconImage( SHSTOCKICONID.ShieldIcon, SHGSI.LargeIcon );

                } catch {
                    // A failure to load the stock icon is ignored and leaves the check box without
                    // an image.
                    _chbRunAtWindowsStartup.Image = null;
                }
            }

            // Add controls event handler
            _btnOk.Click += OnBtnOkClick;
            _btnCancel.Click += OnBtnCancelClick;
            _btnAdvancedUpdate.Click += OnBtnAdvancedUpdateClick;
            _btnProtect.Click += OnBtnProtectClick;
            // _btnAdvancedUpdate starts disabled, and this handler enables it only while the
            // custom-update radio button is checked.
            _rdbAdvancedUpdate.CheckedChanged += OnRdbAdvancedUpdateCheckedChanged;
            // Click rather than CheckedChanged, because AutoCheck is false and the box changes
            // only through OnChbRunAtWindowsStartupClick.
            _chbRunAtWindowsStartup.Click += OnChbRunAtWindowsStartupClick;

            // Clone Configuration...
            _configuration = ConfigurationManager.Clone();
        }
        #endregion Public Constructors...

        #region Protected Methods Overloads
        /// <summary>
        /// Overrides <see cref = "Form.OnShown" />.
        /// </summary>
        /// <param name="e"><see cref = "EventArgs" /> args.</param>
        protected override void OnShown( EventArgs e ) {
            // Each radio button is set from its own comparison, so an update type matching none of
            // the three leaves all of them unchecked.
            this._chbEnableUpdate.Checked = _configuration.Enable;
            this._rdbAutomaticUpdate.Checked = (_configuration.Update.Type == UpdateType.Automatic);
            this._rdbManualUpdate.Checked = (_configuration.Update.Type == UpdateType.Manual);
            // Setting this raises OnRdbAdvancedUpdateCheckedChanged, which enables the advanced
            // button for a Custom type.
            this._rdbAdvancedUpdate.Checked = (_configuration.Update.Type == UpdateType.Custom);
            this._chbEnableBalloon.Checked = _configuration.Notifier.EnableBalloon;
            // Comes from Program, not from _configuration, and OK does not save it.
            _chbRunAtWindowsStartup.Checked = Program.RunAtWindowsStartup;

            base.OnShown( e );
        }
        #endregion Protected Methods Overloads

        #region Events Handlers...
        /// <summary>
        /// Process the <see cref="_rdbAdvancedUpdate"/> CheckedChanged event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnRdbAdvancedUpdateCheckedChanged( object sender, EventArgs e ) {
            _btnAdvancedUpdate.Enabled = _rdbAdvancedUpdate.Checked;
        }

        /// <summary>
        /// Process the <see cref="_btnAdvancedUpdate"/> Click event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnBtnAdvancedUpdateClick( object sender, EventArgs e ) {
            try {
                // The sub-form gets its own clone, so cancelling it leaves _configuration
                // untouched; on OK the values are copied into the readonly field's object instead
                // of replacing it.
                using( var configurationForm = new ConfigurationForm( (KeepInSyncConfigurationSection)_configuration.Clone() ) ) {
                    if( (configurationForm.ShowDialog() == DialogResult.OK) ) {
                        _configuration.Copy( configurationForm.Configuration );
                    }
                }

            } catch( Exception exc ) {
                // The error is traced and shown, and this dialog stays open.
                MGSTracer.TraceEvent( TraceEventType.Error, exc );

                MGSMessageBox.Show( Translator.TranslateMessageBoxCaptionOnError(), exc );
            }
        }

        /// <summary>
        /// Process the <see cref="_btnProtect"/> Click event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnBtnProtectClick( object sender, EventArgs e ) {
            using( var passwordForm = new ConfigurationPasswordForm() ) {
                if( (passwordForm.ShowDialog() == DialogResult.OK) ) {
                    // The password goes only onto the working copy, so it is kept only if OK saves
                    // it.
                    _configuration.SetPassword( passwordForm.Password );
                }
            }
        }

        /// <summary>
        /// Process the <see cref="_chbRunAtWindowsStartup"/> Click event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnChbRunAtWindowsStartupClick( object sender, EventArgs e ) {

            // The outer finally puts the cursor back even if tracing or the message box throws.
            try {
                try {
                    this.Cursor = Cursors.WaitCursor;

                    // Setup process info...
                    var startInfo = new ProcessStartInfo();

                    // With AutoCheck false, Checked still shows the current state, so the argument
                    // passed is the opposite of what the box shows.
                    if( _chbRunAtWindowsStartup.Checked ) {
                        startInfo.Arguments = "-norun";

                    } else {
                        startInfo.Arguments = "-run";
                    }

                    // Shell execution is needed for the runas verb, which asks for elevation when
                    // the process is not an administrator.
                    startInfo.UseShellExecute = true;
                    startInfo.WorkingDirectory = Application.StartupPath;
                    startInfo.FileName = Application.ExecutablePath;

                    if( !Program.IsAdministrator ) {
                        startInfo.Verb = "runas";
                    }

                    using( var p = Process.Start( startInfo ) ) {
                        // Blocks the UI thread until the child exits, so the state read afterwards
                        // reflects what the child did.
                        p.WaitForExit();
                    }

                } catch( Exception exc ) {
                    MGSTracer.TraceEvent( TraceEventType.Error, exc );

                    MGSMessageBox.Show( Translator.TranslateMessageBoxCaptionOnError(), exc );
                }

            } finally {
                this.Cursor = Cursors.Default;
            }

            // Read again even after a failure or a refused elevation prompt, so the box shows the
            // setting as it actually is.
            _chbRunAtWindowsStartup.Checked = Program.RunAtWindowsStartup;

        }

        /// <summary>
        /// Process the <see cref="_btnOk"/> Click event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnBtnOkClick( object sender, EventArgs e ) {

            try {
                //
                // Save configuration properties...
                //
                var update = _configuration.Update;

                _configuration.Enable = _chbEnableUpdate.Checked;

                // If neither automatic nor manual is checked, the type becomes Custom, even when
                // no radio button is checked.
                if( _rdbAutomaticUpdate.Checked ) {
                    update.Type = UpdateType.Automatic;

                } else if( _rdbManualUpdate.Checked ) {
                    update.Type = UpdateType.Manual;

                } else {
                    _configuration.Update.Type = UpdateType.Custom;
                }
                _configuration.Notifier.EnableBalloon = _chbEnableBalloon.Checked;

                // The dialog closes with OK only after Save returns, so a failed save keeps the
                // dialog open with the error shown.
                ConfigurationManager.Save( _configuration );

                // The OK button's own DialogResult is None, so only this assignment closes the
                // dialog with OK.
                DialogResult = DialogResult.OK;

            } catch( Exception exc ) {
                MGSTracer.TraceEvent( TraceEventType.Error, exc );

                MGSMessageBox.Show( Translator.TranslateMessageBoxCaptionOnError(), exc );
            }
        }

        /// <summary>
        /// Process the <see cref="_btnCancel"/> Click event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnBtnCancelClick( object sender, EventArgs e ) {
            // The button's DialogResult is Cancel as well, and nothing was saved, so every edit to
            // the clone, including a new password, is dropped.
            Close();
        }
        #endregion Events Handlers...
    }
}

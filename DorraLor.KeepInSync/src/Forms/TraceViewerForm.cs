/*
 * Lets the user pick a non-empty .log file from one trace folder, shows its text read-only, saves
 * a copy of it elsewhere, and copies or selects the text from a context menu. The combo box always
 * keeps a placeholder at index 0 and file names after it. It is filled from disk each time it
 * drops down and falls back to the italic prompt when closed without a file chosen. A change of
 * selection loads or clears the viewer and turns Save on or off to match. Errors are shown in a
 * message box instead of being thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using MGSMessageBox = DorraLor.Core.Forms.FENLERENMessageBox;
using DorraLor.KeepInSync.Globalization;

namespace DorraLor.KeepInSync.Forms
	{
	public class TraceViewerForm: Form
		{
		/// <summary>
		/// Set once in the constructor and never checked for existence here; a missing folder only
		/// fails when the drop-down lists it, and that error is caught there.
		/// </summary>
		private readonly DirectoryInfo _traceFolder;

		public TraceViewerForm(string traceFolderFullName)
			{
			InitializeComponent();
			Translator.Translate("TRACEVIEWERFORM_", this, true);
			Translator.Translate("TRACEVIEWERFORM_", _contextMenu);

			_traceFolder = new DirectoryInfo(traceFolderFullName);

			_cmbTrace.SelectedIndexChanged += OnCmbTraceSelectedIndexChanged;
			_cmbTrace.DropDown += OnCmbTraceDropDown;
			_cmbTrace.DropDownClosed += OnCmbTraceDropDownClosed;
			_rtbTrace.SelectionChanged += OnRtbTraceSelectionChanged;
			_btnSave.Click += OnBtnSaveClick;
			_selectAllContextMenuItem.Click += OnSelectAllContextMenuItemClick;
			_copyContextMenuItem.Click += OnCopyContextMenuItemClick;
			}

		/// <summary>
		/// Rebuilds the path from the combo text, so item "sync" maps to "&lt;folder&gt;\sync.log".
		/// It returns null for the placeholder at index 0, for no selection (-1), or when the file
		/// was removed after the list was filled.
		/// </summary>
		private FileInfo GetTraceSelected()
			{
			if (_cmbTrace.SelectedIndex > 0)
				{
				var _selectedTrace = _cmbTrace.SelectedItem as string;

				if (_selectedTrace != null)
					{
					var _traceSelected = new FileInfo(Path.Combine(_traceFolder.FullName, String.Format("{0}.log", _selectedTrace)));

					if (_traceSelected.Exists)
						return _traceSelected;
					}
				}

			return null;
			}

		private void OnBtnSaveClick(object sender, EventArgs e)
			{
			try
				{
				var _traceSelected = GetTraceSelected();

				if (_traceSelected != null)
					{
					using (var _saveFileDialog = new SaveFileDialog())
						{
						_saveFileDialog.AddExtension = true;
						_saveFileDialog.CheckPathExists = true;
						_saveFileDialog.CreatePrompt = false;
						_saveFileDialog.DefaultExt = "log";
						_saveFileDialog.FileName = _traceSelected.Name;
						_saveFileDialog.Filter = "Trace files (*.log)|*.log";
						_saveFileDialog.FilterIndex = 0;
						_saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
						_saveFileDialog.OverwritePrompt = true;
						_saveFileDialog.RestoreDirectory = true;

						if (_saveFileDialog.ShowDialog() == DialogResult.OK)
							{
							Cursor = Cursors.WaitCursor;

							try
								{
								// Overwriting is allowed here because the dialog has already asked
								// the user to confirm an existing target.
								_traceSelected.CopyTo(_saveFileDialog.FileName, true);
								}
							finally
								{
								Cursor = Cursors.Default;
								}
							}
						}
					}
				}
			catch (Exception _app_ex)
				{
				MGSMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), _app_ex);
				}
			}

		private void OnCmbTraceSelectedIndexChanged(object sender, EventArgs e)
			{
			try
				{
				var _traceSelected = GetTraceSelected();

				if (_traceSelected != null)
					{
					_btnSave.Enabled = true;

					// The log is read through a copy with a random name in the temp folder, not
					// from the trace file itself.
					var _tempTraceSelected = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

					Cursor = Cursors.WaitCursor;
					
					try
						{
						_traceSelected.CopyTo(_tempTraceSelected, true);
						this._rtbTrace.Text = File.ReadAllText(_tempTraceSelected);
						}
					finally
						{
						// Restoring the cursor and deleting the copy share one try, and any
						// failure there is swallowed, so a temp file that cannot be deleted never
						// hides text that loaded fine.
						try
							{
							Cursor = Cursors.Default;
							File.Delete(_tempTraceSelected);
							}
						// ReSharper disable EmptyGeneralCatchClause
						catch
						// ReSharper restore EmptyGeneralCatchClause
						   {
						   }
						}
					}
				else
					{
					// Placeholder selected or file gone: nothing to show or save.
					_btnSave.Enabled = false;
					_rtbTrace.Clear();
					}
				}
			catch (Exception _app_ex)
				{
				MGSMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), _app_ex);
				// Clearing after an error keeps the old file's text from staying on screen under
				// the new selection.
				_rtbTrace.Clear();
				_btnSave.Enabled = false;
				}
			}

		private void OnCmbTraceDropDownClosed(object sender, EventArgs e)
			{
			// Covers closing on the "none" entry or with nothing picked. Setting index 0 again
			// goes through OnCmbTraceSelectedIndexChanged, which clears the view.
			if (_cmbTrace.SelectedIndex <= 0)
				{
				_cmbTrace.Font = new Font(_cmbTrace.Font, FontStyle.Italic);
				_cmbTrace.Items.Clear();
				_cmbTrace.Items.Add(Translator.Translate("TRACEVIEWERFORM_CMBTRACESELECT"));
				_cmbTrace.SelectedIndex = 0;
				}
			}

		private void OnCmbTraceDropDown(object sender, EventArgs e)
			{
			try
				{
				// Regular font marks file names, while the italic font is kept for the prompt
				// item. The list is rebuilt on every drop-down, so newly written traces show up.
				_cmbTrace.Font = new Font(_cmbTrace.Font, FontStyle.Regular);
				Cursor = Cursors.WaitCursor;
				_cmbTrace.Items.Clear();
				_cmbTrace.Items.Add(Translator.Translate("TRACEVIEWERFORM_CMBTRACENONE"));

				// Empty logs are left out of the list.
				foreach (var _file in _traceFolder.GetFiles("*.log"))
					if (_file.Length > 0)
						_cmbTrace.Items.Add(Path.GetFileNameWithoutExtension(_file.FullName));
				}
			catch (Exception _app_ex)
				{
				MGSMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), _app_ex);
				}
			finally
				{
				Cursor = Cursors.Default;
				}
			}

		private void OnRtbTraceSelectionChanged(object sender, EventArgs e)
			{
			// The Copy item is switched only when its state must change: on while text is
			// selected, off when the selection is empty.
			if (!_copyContextMenuItem.Enabled)
				{
				if (_rtbTrace.SelectionLength > 0)
					_copyContextMenuItem.Enabled = true;
				}
			else
				if (_rtbTrace.SelectionLength == 0)
					{
					_copyContextMenuItem.Enabled = false;
					}
			}

		private void OnCopyContextMenuItemClick(object sender, EventArgs e)
			{
			try
				{
				// Only reachable with a non-empty selection, since Copy is disabled otherwise.
				Clipboard.SetText(_rtbTrace.SelectedText);
				}
			catch (Exception _app_ex)
				{
				MGSMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), _app_ex);
				}
			}

		private void OnSelectAllContextMenuItemClick(object sender, EventArgs e)
			{
			try
				{
				_rtbTrace.SelectAll();
				}
			catch (Exception _app_ex)
				{
				MGSMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), _app_ex);
				}
			}

		protected override void OnShown(EventArgs e)
			{
			// Seeds the combo with the italic prompt at index 0. The resulting index change runs
			// the selection handler, which keeps Save disabled.
			_cmbTrace.Font = new Font(_cmbTrace.Font, FontStyle.Italic);
			_cmbTrace.Items.Add(Translator.Translate("TRACEVIEWERFORM_CMBTRACESELECT"));
			_cmbTrace.SelectedIndex = 0;
			base.OnShown(e);
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region "Codice generato da Progettazione Windows Form"

		//Richiesto da Progettazione Windows Form.
		private IContainer components;

		//NOTA: la procedura che segue è richiesta da Progettazione Windows Form.
		//Può essere modificata in Progettazione Windows Form.  
		//Non modificarla nell'editor del codice.
		private ComboBox _cmbTrace;
		private Button _btnSave;
		private RichTextBox _rtbTrace;
		/// <summary>
		/// Has no click handler; its DialogResult closes the form, and as AcceptButton it also
		/// answers Enter.
		/// </summary>
		private Button _btnClose;
		private ContextMenuStrip _contextMenu;
		private ToolStripMenuItem _selectAllContextMenuItem;
		private ToolStripMenuItem _copyContextMenuItem;

		private void InitializeComponent()
			{
			components = new System.ComponentModel.Container();
			var _resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceViewerForm));
			var _tlpMain = new System.Windows.Forms.TableLayoutPanel();
			var _pnlTop = new System.Windows.Forms.Panel();
			_btnSave = new System.Windows.Forms.Button();
			_cmbTrace = new System.Windows.Forms.ComboBox();
			var _pnlMiddle = new System.Windows.Forms.Panel();
			_rtbTrace = new System.Windows.Forms.RichTextBox();
			var _pnlBottom = new System.Windows.Forms.Panel();
			_btnClose = new System.Windows.Forms.Button();
			_contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			_selectAllContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			_copyContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			_tlpMain.SuspendLayout();
			_pnlTop.SuspendLayout();
			_pnlMiddle.SuspendLayout();
			_pnlBottom.SuspendLayout();
			_contextMenu.SuspendLayout();
			SuspendLayout();
			// 
			// _tlpMain
			// 
			_tlpMain.ColumnCount = 1;
			_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
			_tlpMain.Controls.Add(_pnlTop, 0, 0);
			_tlpMain.Controls.Add(_pnlMiddle, 0, 1);
			_tlpMain.Controls.Add(_pnlBottom, 0, 2);
			_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			_tlpMain.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			_tlpMain.Location = new System.Drawing.Point(0, 0);
			_tlpMain.Margin = new System.Windows.Forms.Padding(0);
			_tlpMain.Name = "_tlpMain";
			_tlpMain.RowCount = 3;
			_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
			_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			_tlpMain.Size = new System.Drawing.Size(384, 364);
			_tlpMain.TabIndex = 0;
			// 
			// _pnlTop
			// 
			_pnlTop.Controls.Add(_btnSave);
			_pnlTop.Controls.Add(_cmbTrace);
			_pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			_pnlTop.Location = new System.Drawing.Point(0, 0);
			_pnlTop.Margin = new System.Windows.Forms.Padding(0);
			_pnlTop.Name = "_pnlTop";
			_pnlTop.Size = new System.Drawing.Size(384, 30);
			_pnlTop.TabIndex = 0;
			// 
			// _btnSave
			// 
			_btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			_btnSave.Enabled = false;
			_btnSave.Location = new System.Drawing.Point(275, 5);
			_btnSave.Name = "_btnSave";
			_btnSave.Size = new System.Drawing.Size(100, 23);
			_btnSave.TabIndex = 1;
			_btnSave.Text = "BTNSAVE";
			_btnSave.UseVisualStyleBackColor = true;
			// 
			// _cmbTrace
			// 
			_cmbTrace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			_cmbTrace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			_cmbTrace.FormattingEnabled = true;
			_cmbTrace.Location = new System.Drawing.Point(10, 5);
			_cmbTrace.Name = "_cmbTrace";
			_cmbTrace.Size = new System.Drawing.Size(250, 21);
			_cmbTrace.TabIndex = 0;
			// 
			// _pnlMiddle
			// 
			_pnlMiddle.Controls.Add(_rtbTrace);
			_pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
			_pnlMiddle.Location = new System.Drawing.Point(0, 30);
			_pnlMiddle.Margin = new System.Windows.Forms.Padding(0);
			_pnlMiddle.Name = "_pnlMiddle";
			_pnlMiddle.Size = new System.Drawing.Size(384, 304);
			_pnlMiddle.TabIndex = 1;
			// 
			// _rtbTrace
			// 
			_rtbTrace.ContextMenuStrip = _contextMenu;
			_rtbTrace.Dock = System.Windows.Forms.DockStyle.Fill;
			_rtbTrace.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_rtbTrace.HideSelection = false;
			_rtbTrace.Location = new System.Drawing.Point(0, 0);
			_rtbTrace.Name = "_rtbTrace";
			_rtbTrace.ReadOnly = true;
			_rtbTrace.Size = new System.Drawing.Size(384, 304);
			_rtbTrace.TabIndex = 0;
			_rtbTrace.Text = "";
			_rtbTrace.WordWrap = false;
			// 
			// _pnlBottom
			// 
			_pnlBottom.Controls.Add(_btnClose);
			_pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			_pnlBottom.Location = new System.Drawing.Point(0, 334);
			_pnlBottom.Margin = new System.Windows.Forms.Padding(0);
			_pnlBottom.Name = "_pnlBottom";
			_pnlBottom.Size = new System.Drawing.Size(384, 30);
			_pnlBottom.TabIndex = 1;
			// 
			// _btnClose
			// 
			_btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
			_btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			_btnClose.Location = new System.Drawing.Point(142, 4);
			_btnClose.Name = "_btnClose";
			_btnClose.Size = new System.Drawing.Size(100, 23);
			_btnClose.TabIndex = 0;
			_btnClose.Text = "BTNCLOSE";
			_btnClose.UseVisualStyleBackColor = true;
			// 
			// _contextMenu
			// 
			_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            _selectAllContextMenuItem,
            _copyContextMenuItem});
			_contextMenu.Name = "_contextMenu";
			_contextMenu.Size = new System.Drawing.Size(248, 70);
			// 
			// _selectAllContextMenuItem
			// 
			_selectAllContextMenuItem.Name = "_selectAllContextMenuItem";
			_selectAllContextMenuItem.Size = new System.Drawing.Size(247, 22);
			_selectAllContextMenuItem.Text = "SELECTALLCONTEXTMENUITEM";
			// 
			// _copyContextMenuItem
			// 
			_copyContextMenuItem.Enabled = false;
			_copyContextMenuItem.Name = "_copyContextMenuItem";
			_copyContextMenuItem.Size = new System.Drawing.Size(247, 22);
			_copyContextMenuItem.Text = "COPYCONTEXTMENUITEM";
			// 
			// TraceViewerForm
			// 
			AcceptButton = _btnClose;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(384, 364);
			Controls.Add(_tlpMain);
			Icon = ((System.Drawing.Icon)(_resources.GetObject("$this.Icon")));
			MinimumSize = new System.Drawing.Size(400, 400);
			Name = "TraceViewerForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "CAPTION";
			_tlpMain.ResumeLayout(false);
			_pnlTop.ResumeLayout(false);
			_pnlMiddle.ResumeLayout(false);
			_pnlBottom.ResumeLayout(false);
			_contextMenu.ResumeLayout(false);
			ResumeLayout(false);
			}
		#endregion
		}
	}

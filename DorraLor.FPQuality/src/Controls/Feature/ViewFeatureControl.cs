/*
 * Shows a read-only grid of quality features bound through bsFeatures to the collection given to
 * the constructor, with a navigator bar for moving, adding, editing and deleting. Add and edit
 * hand a feature to TabStrip.OpenEditFeature; when a FeatureAccepted event arrives from the
 * EventsProxy.Manager object, the matching row is replaced, or the feature is appended if none is
 * equal. Selection changes enable edit for a single selected feature and enable delete only when
 * it has no checks. Deleting calls the feature's own Delete, removes its row and raises
 * FeatureDeleted through the same proxy.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.Common;

using Microsoft.Win32;

using DorraLor.DLKData;
using DorraLor.Core.Forms;

using DorraLor.FPQuality.CommandLineManagement;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using DorraLor.FPQuality.Forms.Features;

namespace DorraLor.FPQuality.Controls.Feature
{
    public class ViewFeatureControl : TabStripControl
    {
        #region Constants

        /// <summary>
        /// Key prefix handed to Translator.Run in the constructor to translate the labels of the
        /// control, its grid and its navigator.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWFEATURE_";

        #endregion

        #region Private methods

        #region InitializeComponent

        /// <summary>
        /// Builds the layout: the navigator sits in the top panel of tscMain and the grid fills its
        /// content panel. The navigator's AddNewItem and DeleteItem are null, so it runs no
        /// built-in add or delete, and the buttons' own Click handlers do that work. The edit and
        /// delete buttons start disabled until dgvFeatures_SelectionChanged enables them. The grid
        /// allows a single full-row selection, does not generate columns and shows only the
        /// Description property.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewFeatureControl));
            System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bnFeatures = new System.Windows.Forms.BindingNavigator(this.components);
            this.bsFeatures = new System.Windows.Forms.BindingSource(this.components);
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorEditItem = new System.Windows.Forms.ToolStripButton();
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            this.dgvFeatures = new System.Windows.Forms.DataGridView();
            this.dgvtbcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bnFeatures)).BeginInit();
            this.bnFeatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFeatures)).BeginInit();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.TopToolStripPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeatures)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingNavigatorAddNewItem
            // 
            bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorAddNewItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
            bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorAddNewItem.Text = "BNBTNADDNEWITEM";
            bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
            // 
            // bindingNavigatorCountItem
            // 
            bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            bindingNavigatorCountItem.Size = new System.Drawing.Size(30, 22);
            bindingNavigatorCountItem.Text = "/ {0}";
            bindingNavigatorCountItem.ToolTipText = "BNLBLCOUNTITEM";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveFirstItem.Text = "BNBTNMOVEFIRSTITEM";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMovePreviousItem.Text = "BNBTNMOVEPREVIOUSITEM";
            // 
            // bindingNavigatorSeparator
            // 
            bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            bindingNavigatorPositionItem.AccessibleName = "Posizione";
            bindingNavigatorPositionItem.AutoSize = false;
            bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            bindingNavigatorPositionItem.Text = "0";
            bindingNavigatorPositionItem.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            bindingNavigatorPositionItem.ToolTipText = "BNTBXPOSITIONITEM";
            // 
            // bindingNavigatorSeparator1
            // 
            bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveNextItem.Text = "BNBTNMOVENEXTITEM";
            // 
            // bindingNavigatorMoveLastItem
            // 
            bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveLastItem.Text = "BNBTNMOVELASTITEM";
            // 
            // bindingNavigatorSeparator2
            // 
            bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // bnFeatures
            // 
            this.bnFeatures.AddNewItem = null;
            this.bnFeatures.BindingSource = this.bsFeatures;
            this.bnFeatures.CountItem = bindingNavigatorCountItem;
            this.bnFeatures.CountItemFormat = "/ {0}";
            this.bnFeatures.DeleteItem = null;
            this.bnFeatures.Dock = System.Windows.Forms.DockStyle.None;
            this.bnFeatures.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            bindingNavigatorMoveFirstItem,
            bindingNavigatorMovePreviousItem,
            bindingNavigatorSeparator,
            bindingNavigatorPositionItem,
            bindingNavigatorCountItem,
            bindingNavigatorSeparator1,
            bindingNavigatorMoveNextItem,
            bindingNavigatorMoveLastItem,
            bindingNavigatorSeparator2,
            bindingNavigatorAddNewItem,
            this.bindingNavigatorDeleteItem,
            this.bindingNavigatorEditItem});
            this.bnFeatures.Location = new System.Drawing.Point(3, 0);
            this.bnFeatures.MoveFirstItem = bindingNavigatorMoveFirstItem;
            this.bnFeatures.MoveLastItem = bindingNavigatorMoveLastItem;
            this.bnFeatures.MoveNextItem = bindingNavigatorMoveNextItem;
            this.bnFeatures.MovePreviousItem = bindingNavigatorMovePreviousItem;
            this.bnFeatures.Name = "bnFeatures";
            this.bnFeatures.PositionItem = bindingNavigatorPositionItem;
            this.bnFeatures.Size = new System.Drawing.Size(304, 25);
            this.bnFeatures.TabIndex = 0;
            // 
            // bsFeatures
            // 
            this.bsFeatures.DataSource = typeof(JobQualityFeature);
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Enabled = false;
            this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "BNBTNDELETEITEM";
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // bindingNavigatorEditItem
            // 
            this.bindingNavigatorEditItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorEditItem.Enabled = false;
            this.bindingNavigatorEditItem.Image = global::DorraLor.FPQuality.Properties.Resources.pencil;
            this.bindingNavigatorEditItem.Name = "bindingNavigatorEditItem";
            this.bindingNavigatorEditItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorEditItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorEditItem.Text = "BNBTNEDITITEM";
            this.bindingNavigatorEditItem.Click += new System.EventHandler(this.bindingNavigatorEditItem_Click);
            // 
            // tscMain
            // 
            this.tscMain.BottomToolStripPanelVisible = false;
            // 
            // tscMain.ContentPanel
            // 
            this.tscMain.ContentPanel.Controls.Add(this.dgvFeatures);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(458, 283);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.LeftToolStripPanelVisible = false;
            this.tscMain.Location = new System.Drawing.Point(0, 0);
            this.tscMain.Name = "tscMain";
            this.tscMain.RightToolStripPanelVisible = false;
            this.tscMain.Size = new System.Drawing.Size(458, 308);
            this.tscMain.TabIndex = 1;
            // 
            // tscMain.TopToolStripPanel
            // 
            this.tscMain.TopToolStripPanel.Controls.Add(this.bnFeatures);
            // 
            // dgvFeatures
            // 
            this.dgvFeatures.AllowUserToAddRows = false;
            this.dgvFeatures.AllowUserToDeleteRows = false;
            this.dgvFeatures.AutoGenerateColumns = false;
            this.dgvFeatures.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFeatures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvFeatures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFeatures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvtbcDescription});
            this.dgvFeatures.DataSource = this.bsFeatures;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.NotSet;
            this.dgvFeatures.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFeatures.Location = new System.Drawing.Point(0, 0);
            this.dgvFeatures.MultiSelect = false;
            this.dgvFeatures.Name = "dgvFeatures";
            this.dgvFeatures.ReadOnly = true;
            this.dgvFeatures.RowHeadersVisible = false;
            this.dgvFeatures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFeatures.Size = new System.Drawing.Size(458, 283);
            this.dgvFeatures.TabIndex = 0;
            this.dgvFeatures.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFeatures_CellDoubleClick);
            this.dgvFeatures.SelectionChanged += new System.EventHandler(this.dgvFeatures_SelectionChanged);
            // 
            // dgvtbcDescription
            // 
            this.dgvtbcDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvtbcDescription.DataPropertyName = "Description";
            this.dgvtbcDescription.HeaderText = "DGVTBCDESCRIPTION";
            this.dgvtbcDescription.Name = "dgvtbcDescription";
            this.dgvtbcDescription.ReadOnly = true;
            // 
            // ViewFeatureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tscMain);
            this.Name = "ViewFeatureControl";
            this.Size = new System.Drawing.Size(458, 308);
            ((System.ComponentModel.ISupportInitialize)(this.bnFeatures)).EndInit();
            this.bnFeatures.ResumeLayout(false);
            this.bnFeatures.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFeatures)).EndInit();
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.PerformLayout();
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeatures)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the caption of the control.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption
        {
            get
            {
                return Translator.Run("TSIVIEWFEATURE_CAPTION");
            }
        }

        /// <summary>
        /// Gets the Current Selected Feature.
        /// </summary>
        /// <value>The current.</value>
        public IJobQualityProductionFeature Current
        {
            get
            {
                // Yields a feature only when exactly one row is selected. The row index is checked
                // against bsFeatures.Count before indexing, and an item that is not an
                // IJobQualityProductionFeature gives null through the as cast.
                if (dgvFeatures.SelectedRows.Count == 1)
                {
                    int index = dgvFeatures.SelectedRows[0].Index;
                    if (index >= 0 && index < bsFeatures.Count)
                    {
                        return bsFeatures[index] as IJobQualityProductionFeature;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingNavigator bnFeatures;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripContainer tscMain;
        private DataGridView dgvFeatures;
        /// <summary>
        /// Shared list behind both the grid and the navigator. The designer gives it only the
        /// JobQualityFeature type as a schema, and the constructor replaces that with the real
        /// collection.
        /// </summary>
        private BindingSource bsFeatures;
        private System.Windows.Forms.ToolStripButton bindingNavigatorEditItem;
        private DataGridViewTextBoxColumn dgvtbcDescription;

        #endregion

        #region Public methods

        #region Dispose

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

        #endregion

        #endregion

        #region Constructors

        #region ViewFeatureControl

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewFeatureControl"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="featureCollection">The feature collection.</param>
        public ViewFeatureControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionFeatureCollection featureCollection)
            : base(container, dataSource)
        {
            // Must run first, because translation, binding and the event hookup below all use
            // controls created here.
            InitializeComponent();

            // Imposta il Dock del controllo
            this.Dock = DockStyle.Fill;

            // Traduce i controlli
            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvFeatures);
            Translator.Run(ControlLabelPrefix, bnFeatures);

            // From here on, every row shown, counted or navigated comes from featureCollection.
            bsFeatures.DataSource = featureCollection;
            EventsProxy proxy = EventsProxy.Manager;
            proxy.FeatureAccepted += new JobQualityFeatureEventHandler(OnFeatureAccepted);
            // Removing a newly built delegate works because delegate removal compares target and
            // method, not instance. Without this, the object returned by EventsProxy.Manager would
            // keep a reference to the control, and its handler would keep running after disposal.
            Disposed += delegate { proxy.FeatureAccepted -= new JobQualityFeatureEventHandler(OnFeatureAccepted); };
        }

        #endregion

        #endregion

        #region Event procedures

        #region OnFeatureAccepted

        /// <summary>
        /// Called when a feature is saved by another control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DorraLor.FPQuality.Events.JobQualityFeatureEventArgs"/> instance containing the event data.</param>
        private void OnFeatureAccepted(object sender, JobQualityFeatureEventArgs e)
        {
            // Replaces only the first item whose Equals matches the event's feature, putting the
            // event's instance in its place. For example, with three rows where the second
            // matches, index 1 is replaced and nothing is added. With no match, the feature is
            // appended, which is how a newly created feature reaches the grid.
            bool replaced = false;
            for (int i = 0; i < bsFeatures.Count; i++)
            {
                IJobQualityProductionFeature item = bsFeatures[i] as IJobQualityProductionFeature;
                if (item != null && item.Equals(e.Feature))
                {
                    bsFeatures[i] = e.Feature;
                    replaced = true;
                    break;
                }
            }
            if (!replaced) bsFeatures.Add(e.Feature);
        }

        #endregion

        #region dgvFeatures_SelectionChanged

        /// <summary>
        /// Called when the selection of the dgvFeature changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dgvFeatures_SelectionChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionFeature current = Current;
                if (current == null)
                {
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                }
                else
                {
                    bindingNavigatorEditItem.Enabled = true;
                    try
                    {
                        // Delete is offered only for a feature whose ChecksCount is zero or less.
                        // A count of 0 enables it and a count of 3 disables it.
                        bindingNavigatorDeleteItem.Enabled = current.ChecksCount <= 0;
                    }
                    catch
                    {
                        // If ChecksCount throws, delete stays disabled and the exception is
                        // rethrown to the outer catch. That catch shows it, and finally still
                        // resets the cursor.
                        bindingNavigatorDeleteItem.Enabled = false;
                        throw;
                    }
                }
            }
            catch (System.Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region bindingNavigatorAddNewItem_Click

        /// <summary>
        /// Bindings the navigator add new item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The new feature is not added to bsFeatures here. It appears only when a
                // FeatureAccepted event for it reaches OnFeatureAccepted.
                TabStrip.OpenEditFeature(DataSource, DataSource.CreateJobQualityFeature());
            }
            catch (System.Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region bindingNavigatorDeleteItem_Click

        /// <summary>
        /// Binding navigator delete item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionFeature current = Current;
            if (current == null) return;
            // Nothing is deleted unless the user answers Yes.
            if (FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEFEATURE,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // The index is found before Delete, and RemoveAt runs only if that index is
                    // still within range. If Delete throws, the row stays and no FeatureDeleted
                    // event is raised.
                    int index = bsFeatures.IndexOf(current);
                    current.Delete();
                    if (index >= 0 && index < bsFeatures.Count) bsFeatures.RemoveAt(index);
                    // Raised after the row is removed, carrying the deleted instance so other
                    // listeners can react.
                    EventsProxy.Manager.RaiseFeatureDeleted(this, new JobQualityFeatureEventArgs(current));
                }

                catch (System.Exception ex)
                {
                    FENLERENMessageBox.Show(ex);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        #endregion

        #region bindingNavigatorEditItem_Click

        /// <summary>
        /// Bindings the navigator edit item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bindingNavigatorEditItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionFeature current = Current;
            if (current == null) return;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Edits the existing instance. Saved changes come back through the FeatureAccepted
                // event, which replaces the row.
                TabStrip.OpenEditFeature(DataSource, current);
            }
            catch (System.Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region dgvFeatures_CellDoubleClick

        /// <summary>
        /// Called when the user double clicks on the a row in the dgvFeature.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvFeatures_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reuses the edit handler, so the feature opened is the one returned by Current rather
            // than the row given in e.
            bindingNavigatorEditItem_Click(sender, e);
        }

        #endregion

        #endregion
    }

}

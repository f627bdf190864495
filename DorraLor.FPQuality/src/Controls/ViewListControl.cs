using System;
using System.Collections;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;

namespace DorraLor.FPQuality.Controls
{
    /// <summary>
    /// The list tab the quality views share, as ViewFeatureControl and ViewAcceptanceControl lay it
    /// out: a BindingNavigator (move, add, delete, edit) over a read-only grid bound through bsList.
    /// Each view adds its columns in its own InitializeComponent, then calls Bind, and says how its
    /// records are created, opened, deleted and announced.
    /// </summary>
    public partial class ViewListControl : TabStripControl
    {
        #region Constructors

        protected ViewListControl(TabStrip container, DLKitDataSource dataSource)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The record of the single selected row, or null when no row or more than one is selected,
        /// or the row index lies outside the binding source.
        /// </summary>
        protected object CurrentItem
        {
            get
            {
                if (dgvList.SelectedRows.Count == 1)
                {
                    int index = dgvList.SelectedRows[0].Index;
                    if (index >= 0 && index < bsList.Count) return EntityOf(bsList[index]);
                }
                return null;
            }
        }

        /// <summary>
        /// The question asked before a delete.
        /// </summary>
        protected virtual string DeleteQuestion
        {
            get { return string.Empty; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Translates the tab, its grid and its navigator under the view's prefix (column headers
        /// and tool strip items are not child controls), then replaces the design-time data source
        /// with the records.
        /// </summary>
        protected void Bind(string labelPrefix, IList records)
        {
            Translator.Run(labelPrefix, this, true);
            Translator.Run(labelPrefix, dgvList);
            Translator.Run(labelPrefix, bnList);
            bsList.DataSource = records;
        }

        /// <summary>
        /// The entity a row stands for; views that bind display wrappers unwrap them here.
        /// </summary>
        protected virtual object EntityOf(object row)
        {
            return row;
        }

        /// <summary>
        /// The row that shows a saved entity; views that bind display wrappers wrap it here.
        /// </summary>
        protected virtual object RowOf(object entity)
        {
            return entity;
        }

        /// <summary>
        /// A row equal to the saved entity is replaced in place so the grid shows the saved state;
        /// when none matches, as for a newly created one, it is appended.
        /// </summary>
        protected void ItemAccepted(object entity)
        {
            for (int i = 0; i < bsList.Count; i++)
            {
                object item = EntityOf(bsList[i]);
                if (item != null && item.Equals(entity))
                {
                    bsList[i] = RowOf(entity);
                    return;
                }
            }
            bsList.Add(RowOf(entity));
        }

        /// <summary>
        /// Removes the row equal to the entity, if the list shows it.
        /// </summary>
        protected void ItemDeleted(object entity)
        {
            for (int i = 0; i < bsList.Count; i++)
            {
                object item = EntityOf(bsList[i]);
                if (item != null && item.Equals(entity))
                {
                    bsList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Whether the record may be deleted; views whose records are used by checks refuse it.
        /// </summary>
        protected virtual bool CanDelete(object item)
        {
            return true;
        }

        protected virtual void AddNew()
        {
        }

        protected virtual void Edit(object item)
        {
        }

        /// <summary>
        /// Deletes the record from the store; Deleted announces it once its row is gone.
        /// </summary>
        protected virtual void Delete(object item)
        {
        }

        protected virtual void Deleted(object item)
        {
        }

        /// <summary>
        /// Runs a navigator action under the wait cursor and shows its error, if any.
        /// </summary>
        protected void Run(MethodInvoker action)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                action();
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region Events handlers

        /// <summary>
        /// Edit is enabled for any selected record, delete only while CanDelete allows it; if that
        /// throws, delete stays disabled and the error is shown.
        /// </summary>
        private void dgvList_SelectionChanged(object sender, EventArgs e)
        {
            Run(delegate
                {
                    object item = CurrentItem;
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                    if (item != null)
                    {
                        bindingNavigatorEditItem.Enabled = true;
                        bindingNavigatorDeleteItem.Enabled = CanDelete(item);
                    }
                    SelectionChanged(item);
                });
        }

        /// <summary>
        /// Lets a view enable its own buttons for the selected record (null when none).
        /// </summary>
        protected virtual void SelectionChanged(object item)
        {
        }

        /// <summary>
        /// Columns bound to a phase or a nonconformity show its name, those bound to an item type
        /// its description.
        /// </summary>
        private void dgvList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is IJobQualityProductionPhase)
                e.Value = ((IJobQualityProductionPhase)e.Value).Name;
            else if (e.Value is IJobQualityProductionNonconformity)
                e.Value = ((IJobQualityProductionNonconformity)e.Value).Name;
            else if (e.Value is JobItemType)
                e.Value = JobProductionItemInfo.GetTypeDescription((JobItemType)e.Value);
            else
                return;
            e.FormattingApplied = true;
        }

        /// <summary>
        /// The new record is not put in the list here; it appears once its Accepted event brings
        /// it in.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            Run(AddNew);
        }

        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            object item = CurrentItem;
            if (item != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, DeleteQuestion,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // If Delete throws, the row stays and nothing is announced.
                Run(delegate
                    {
                        Delete(item);
                        ItemDeleted(item);
                        Deleted(item);
                    });
            }
        }

        private void bindingNavigatorEditItem_Click(object sender, EventArgs e)
        {
            object item = CurrentItem;
            if (item != null) Run(delegate { Edit(item); });
        }

        /// <summary>
        /// The event's row index is ignored, so a header double-click also opens the current
        /// selection.
        /// </summary>
        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bindingNavigatorEditItem_Click(sender, e);
        }

        #endregion

        #endregion
    }
}

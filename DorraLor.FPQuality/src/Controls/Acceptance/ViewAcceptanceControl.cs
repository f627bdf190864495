/*
 * Shows a read-only, single-select grid of quality acceptances and lets the user add, edit or
 * delete them from buttons on a binding navigator. The constructor translates the labels, binds
 * the grid's BindingSource to the collection it is given, and subscribes to the shared EventsProxy
 * so that accepted acceptances are merged into that list. Current maps the selected row back to
 * the BindingSource and feeds the selection, edit and delete handlers. The selection handler
 * switches the edit and delete buttons on and off. Add and edit only open an editor on the
 * TabStrip, while delete removes the item itself and raises AcceptanceDeleted.
 */
using System;
using System.Windows.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using DorraLor.Core.Forms;

namespace DorraLor.FPQuality.Controls.Acceptance
{
    public partial class ViewAcceptanceControl : TabStripControl
    {
        #region Constants, readonly, enums, inner types, attribute

        /// <summary>
        /// Prefix handed to Translator.Run for this control, its grid and its navigator; the
        /// Caption key starts with the same text.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWACCEPTANCE_";

        #endregion

        #region Costructors and destructor

        public ViewAcceptanceControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionAcceptanceCollection acceptanceCollection) 
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // Here recurse is passed as true, while the grid and the navigator get their own calls
            // through the DataGridView and ToolStrip overloads.
            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvAcceptances);
            Translator.Run(ControlLabelPrefix, bnAcceptances);
            // Replaces the type set as DataSource in the designer, so the grid shows the given
            // collection's items through the column bound to Description.
            bsAcceptances.DataSource = acceptanceCollection;
            EventsProxy proxy = EventsProxy.Manager;
            proxy.AcceptanceAccepted += new JobQualityAcceptanceEventHandler(OnAcceptanceAccepted);
            // Unsubscribing on Disposed stops EventsProxy.Manager from calling into a disposed
            // control; a new delegate for the same target and method is equal to the one added, so
            // the removal matches it.
            Disposed += delegate { proxy.AcceptanceAccepted -= new JobQualityAcceptanceEventHandler(OnAcceptanceAccepted); };
        }

        #endregion

        #region Properties

        public string Caption
        {
            get { return Translator.Run("TSIVIEWACCEPTANCE_CAPTION"); }
        }

        public IJobQualityProductionAcceptance Current
        {
            get
            {
                // Only a single selected row yields an item. With no selection, an out-of-range
                // index, or an item that is not an IJobQualityProductionAcceptance, Current
                // returns null.
                if (dgvAcceptances.SelectedRows.Count == 1)
                {
                    int index = dgvAcceptances.SelectedRows[0].Index;
                    if (index >= 0 && index < bsAcceptances.Count)
                        return (bsAcceptances[index] as IJobQualityProductionAcceptance);
                }
                return null;
            }
        }
        #endregion

        #region Methods

        #region Events handlers

        /// <summary>
        /// Merges an accepted acceptance into the list: the first item that Equals it is replaced
        /// in place, otherwise it is appended. With three items and a match at index 1, index 1 is
        /// overwritten and the count stays 3; with no match the count becomes 4.
        /// </summary>
        private void OnAcceptanceAccepted(object sender, JobQualityAcceptanceEventArgs e)
        {
            bool added = false;
            for (int i = 0; i < bsAcceptances.Count; i++)
            {
                IJobQualityProductionAcceptance acceptance = (bsAcceptances[i] as IJobQualityProductionAcceptance);
                if (acceptance != null && acceptance.Equals(e.Acceptance))
                {
                    bsAcceptances[i] = e.Acceptance;
                    added = true;
                    break;
                }
            }
            if (!added)
                bsAcceptances.Add(e.Acceptance);
        }

        private void dgvAcceptances_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionAcceptance acceptance = Current;
                if (acceptance == null)
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                else
                {
                    bindingNavigatorEditItem.Enabled = true;
                    try
                    {
                        // Delete is allowed only while the acceptance has no checks. If
                        // ChecksCount throws, the button is turned off before the exception is
                        // rethrown to the outer catch, which shows it.
                        bindingNavigatorDeleteItem.Enabled = (acceptance.ChecksCount <= 0);
                    }
                    catch
                    {
                        bindingNavigatorDeleteItem.Enabled = false;
                        throw;
                    }
                }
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

        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // A fresh acceptance from DataSource goes to the editor. The grid is not touched
                // here; OnAcceptanceAccepted appends an item when AcceptanceAccepted carries one
                // the list does not yet contain.
                TabStrip.OpenEditAcceptance(DataSource, DataSource.CreateJobQualityAcceptance());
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

        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionAcceptance acceptance = Current;
            if (acceptance != null)
            {
                if (FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption,
                    Translator.QuestionLabelDELETEACCEPTANCE,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        // The index is taken before Delete and checked again before RemoveAt. If
                        // Delete throws, the row stays, AcceptanceDeleted is not raised and the
                        // error is shown.
                        int index = bsAcceptances.IndexOf(acceptance);
                        acceptance.Delete();
                        if (index >= 0 && index < bsAcceptances.Count)
                            bsAcceptances.RemoveAt(index);
                        EventsProxy.Manager.RaiseAcceptanceDeleted(this, new JobQualityAcceptanceEventArgs(acceptance));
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
            }
        }

        private void bindingNavigatorEditItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionAcceptance acceptance = Current;
            if (acceptance != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditAcceptance(DataSource, acceptance);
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
        }

        private void dgvAcceptances_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reuses the edit handler, which acts on Current, the selected row, rather than on the
            // cell given in e.
            bindingNavigatorEditItem_Click(sender, e);
        }

        #endregion

        #endregion
    }
}

/*
 * Tab page that edits one quality production plan: its name, description, item type and default
 * option, and which checks are linked to it. The constructor copies the plan's values into the
 * fields and builds two trees of phases, one from the plan's phases and one from every phase the
 * data source returns. Each phase node loads its checks the first time it is expanded. Link and
 * unlink gather the ticked checks from one tree, call the plan's add or remove at once, apart from
 * Accept, and rebuild the linked tree, so Cancel does not undo them here. Accept writes the fields
 * back, saves, raises the accepted event and closes the tab; Cancel, or deletion of this same plan
 * elsewhere, also closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Events;
using DorraLor.Core.Forms;

namespace DorraLor.FPQuality.Controls.Plan
{
    public partial class EditPlanControl : TabStripControl
    {
        /// <summary>
        /// Prefix passed with this control to Translator.Run in the constructor; the caption key
        /// below starts with the same prefix.
        /// </summary>
        const string ControlLabelPrefix = "TSIEDITPLAN_";

        /// <summary>
        /// The edited plan: its values are copied out in the constructor and written back only in
        /// bAccept_Click, while link and unlink change it immediately.
        /// </summary>
        readonly IJobQualityProductionPlan _plan;
        
        public string Caption
        {
            get { return Translator.Run("TSIEDITPLAN_CAPTION"); }
        }

        public EditPlanControl(Components.TabStrip container, DLKitDataSource dataSource, IJobQualityProductionPlan plan)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            // Localizzazione
            Translator.Run(ControlLabelPrefix, this, true);

            // Must be set before the Fill methods below, which all read _plan.
            _plan = plan;

            tbName.Text = _plan.Name;
            tbDescription.Text = _plan.Description;
            FillTypology();

            // Masks out the default flag and turns any nonzero result into true: Option holding
            // OptionDefault shows ticked, None gives 0 and shows unticked.
            cOptionDefault.Checked = Convert.ToBoolean(_plan.Option & JobQualityPlanOption.OptionDefault);

            FillCheckLinked();
            FillCheckToLink();
            
            // Unsubscribing on Disposed stops the shared manager from holding and calling this
            // control once its tab is gone.
            EventsProxy.Manager.PlanDeleted += OnPlanDeleted;
            Disposed += delegate { EventsProxy.Manager.PlanDeleted -= OnPlanDeleted; };
        }

        void OnPlanDeleted(object sender, JobQualityPlanEventArgs e)
        {
            // Only deletion of this control's own plan closes the tab; other plans are ignored.
            if (e.Plan.Equals(_plan))
            {
                TabStrip.CloseTab(this);
            }
        }

        /// <summary>
        /// Lists every item type and selects the one equal to the plan's type; with no match
        /// nothing is selected, with several the last one wins.
        /// </summary>
        void FillTypology()
        {
            JobItemTypeDescriptor[] types = JobProductionItemInfo.GetTypesDescription();

            cbTypology.Items.Clear();

            for (int i = 0; i < types.Length; i++)
            {
                cbTypology.Items.Add(types[i]);

                if (types[i].Type == _plan.JobItemType) cbTypology.SelectedIndex = i;
            }
        }
        
		/// <summary>
		/// Rebuilds the linked tree from the plan's phases, each node bound to the plan so
		/// expanding it loads the plan's checks for that phase; rerun after each link and unlink,
		/// which leaves every node collapsed.
		/// </summary>
		void FillCheckLinked()
		{
			// The try/finally turns redrawing back on even if building a node throws.
			tvCheckLinked.BeginUpdate();
			
			try
            {
                tvCheckLinked.Nodes.Clear();

                foreach (IJobQualityProductionPhase phase in _plan.Phases)
                {
                    tvCheckLinked.Nodes.Add(new TreePhaseNode(_plan, phase));
                }
			}
			finally
			{
				tvCheckLinked.EndUpdate();
			}
		}

		/// <summary>
		/// Phase nodes here have no plan, so expanding one loads the phase's own checks; it runs
		/// only from the constructor, so the tree is not cleared first.
		/// </summary>
		void FillCheckToLink()
		{
			foreach (IJobQualityProductionPhase phase in DataSource.GetJobQualityPhase())
			{
				tvCheckToLink.Nodes.Add(new TreePhaseNode(phase));
			}
		}

		void tbName_TextChanged(object sender, EventArgs e)
		{
			// Accept starts disabled and stays so while the name is empty.
			bAccept.Enabled = (tbName.Text.Length > 0);
		}
		
		void bAccept_Click(object sender, EventArgs e)
		{
			// Rechecked here as well as in tbName_TextChanged.
			if (tbName.Text.Length > 0)
			{
				Cursor = Cursors.WaitCursor;

				try
				{
					_plan.Name = tbName.Text;
                    _plan.Description = tbDescription.Text;
                    _plan.JobItemType = (cbTypology.SelectedItem as JobItemTypeDescriptor).Type;
					// Option is rebuilt from None, so any flag other than OptionDefault the plan
					// held is cleared on accept.
					_plan.Option = JobQualityPlanOption.None;
                    if (cOptionDefault.Checked) _plan.Option |= JobQualityPlanOption.OptionDefault;

                    // If saving or anything after it fails, the message is shown and the tab stays
                    // open, though the plan keeps the values assigned above.
                    _plan.Save();

                    EventsProxy.Manager.RaisePlanAccepted(this, new JobQualityPlanEventArgs(_plan));

					TabStrip.CloseTab(this);
				}
				catch (Exception ex) { Core.Forms.FENLERENMessageBox.Show(ex); }
				finally { Cursor = Cursors.Default;  }
			}			
		}

		void bCancel_Click(object sender, EventArgs e)
		{
			TabStrip.CloseTab(this);
		}

		/// <summary>
		/// Copies a node's tick to its direct children; each assignment raises AfterCheck again for
		/// that child, so the state spreads down through the handlers. A child's tick never changes
		/// its parent.
		/// </summary>
		void AfterCheck(TreeNode root)
		{
			foreach (TreeNode node in root.Nodes)
			{
				node.Checked = root.Checked;
			}
		}
		
		void BeforeExpand(TreeNode root)
		{
		    // Only top-level phase nodes load lazily; check nodes have no children.
		    if (root.Level == 0)
		    {
                TreePhaseNode phaseNode = root as TreePhaseNode;
		        if (phaseNode != null)
		        {
		            try
		            {
		                phaseNode.Populate();
		            }
		            catch
		            {
                        // The placeholder is restored, so a later expand tries the load again, and
                        // the failure goes on to the expand handler, which shows it and cancels.
                        phaseNode.Reset();
                        throw;
		            }
		        }
		    }
		}

		void tvCheckLinked_AfterCheck(object sender, TreeViewEventArgs e)
		{
			AfterCheck(e.Node);
		}

		void tvCheckLinked_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// A load failure is shown and the expand cancelled, leaving the node collapsed with
			// its placeholder.
			Cursor = Cursors.WaitCursor;
			
			try
			{ 				
				BeforeExpand(e.Node);
			}
			catch (Exception ex)
			{
				Core.Forms.FENLERENMessageBox.Show(ex);
				e.Cancel = true;
			}
            finally
            {
                Cursor = Cursors.Default;
            }
		}

		void tvCheckToLink_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Same handling as the linked tree: show the error and cancel the expand.
			Cursor = Cursors.WaitCursor;
			
			try
			{ 				
				BeforeExpand(e.Node);
			}
			catch (Exception ex)
			{
				Core.Forms.FENLERENMessageBox.Show(ex);
				e.Cancel = true;
			}
			finally
			{
				Cursor = Cursors.Default;
			}

		}

		void tvCheckToLink_AfterCheck(object sender, TreeViewEventArgs e)
		{
			AfterCheck(e.Node);
		}

		void bLink_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			try
			{ 				
				// Collects the ticked checks from every phase in the to-link tree; with none
				// ticked the plan is left untouched.
				List<IJobQualityProductionCheck> checkToLink = new List<IJobQualityProductionCheck>();

                foreach (TreeNode node in tvCheckToLink.Nodes)
                {
                    TreePhaseNode phaseNode = node as TreePhaseNode;
                    if (phaseNode != null)
                    {
                        checkToLink.AddRange(phaseNode.ChecksSelected);
                    }
                }

				if (checkToLink.Count > 0)
				{
					_plan.AddCheck(checkToLink);

					// Rebuilt so the new links show; ticks in the to-link tree stay as they were.
					FillCheckLinked();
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

		void bUnlink_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			
			try
			{
				// Same collection as linking, taken from the linked tree and passed to
				// RemoveCheck.
				List<IJobQualityProductionCheck> checkToUnlink = new List<IJobQualityProductionCheck>();

                foreach (TreeNode node in tvCheckLinked.Nodes)
                {
                    TreePhaseNode phaseNode = node as TreePhaseNode;
                    if (phaseNode != null)
                    {
                        IJobQualityProductionCheck[] selected = phaseNode.ChecksSelected;
                        if (selected.Length > 0) checkToUnlink.AddRange(selected);
                    }
                }

				if (checkToUnlink.Count > 0)
				{
					_plan.RemoveCheck(checkToUnlink);
					
					FillCheckLinked();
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

        /// <summary>
        /// Phase node that loads its checks on first expand. Until then its only child is an empty
        /// placeholder with no Tag, which both shows the expand sign and marks the node as not yet
        /// loaded.
        /// </summary>
        class TreePhaseNode : TreeNode
        {
            readonly IJobQualityProductionPlan _plan;
            /// <summary>
            /// Ottiene la pianificazione associata
            /// </summary>
            public IJobQualityProductionPlan Plan
            {
                get { return _plan; }
            }

            readonly IJobQualityProductionPhase _phase;
            /// <summary>
            /// Ottiene la fase associata
            /// </summary>
            public IJobQualityProductionPhase Phase
            {
                get { return _phase; }
            }

            /// <summary>
            /// Ottiene i controlli selezionati
            /// </summary>
            public IJobQualityProductionCheck[] ChecksSelected
            {
                // Not yet loaded: a ticked phase yields all of the phase's own checks, an unticked
                // one none. Loaded: only ticked children whose Tag is a check, e.g. three checks
                // with two ticked return those two.
                get
                {
                    List<IJobQualityProductionCheck> selected = new List<IJobQualityProductionCheck>();

                    if (Nodes.Count == 1 && (Nodes[0].Tag == null))
                    {
                        if (Checked) selected.AddRange(_phase.Checks);
                    }
                    else
                    {
                        foreach (TreeNode node in Nodes)
                        {
                            if (node.Checked)
                            {
                                IJobQualityProductionCheck check = node.Tag as IJobQualityProductionCheck;
                                if (check != null)
                                {
                                    selected.Add(check);
                                }
                            }
                        }
                    }

                    return selected.ToArray();
                }
            }
            
            /// <summary>
            /// Adds the placeholder child; with plan null, Populate reads the phase's own checks
            /// instead of the plan's.
            /// </summary>
            public TreePhaseNode(IJobQualityProductionPlan plan, IJobQualityProductionPhase phase)
                : base(phase.Name, new TreeNode[] { new TreeNode(string.Empty) })
           {
               Name = phase.Name;
               ToolTipText = phase.Description;
               _plan = plan;
               _phase = phase;
            }

            public TreePhaseNode(IJobQualityProductionPhase phase)
                : this(null, phase)
            {
            }

            public void Populate()
            {
                // Acts only in the placeholder state, so expanding again keeps loaded nodes and
                // their ticks. A phase with no checks ends with no children and is not taken for
                // unloaded again.
                if (Nodes.Count == 1 && (Nodes[0].Tag == null))
                {
                    Nodes.Clear();

                    JobQualityProductionCheckCollection checkCollection = null;
                
                    if (_plan != null)
                    {
                        checkCollection = _plan.GetChecks(_phase);
                    }
                    else
                    {
                        checkCollection = _phase.Checks;
                    }

                    foreach (IJobQualityProductionCheck check in checkCollection)
                    {
                        string name = null;
                        if (check.JobItemType != JobItemType.Undefined)
                        {
                            // A check tied to an item type shows it in brackets: name Seal with
                            // type description Door gives "Seal (Door)".
                            name = string.Format("{0} ({1})", check.Name, check.JobItemTypeDescription);
                        }
                        else
                        {
                            name = check.Name;
                        }

                        TreeNode node = new TreeNode();
                        node.Name = check.Name;
                        node.Text = name;
                        node.ToolTipText = check.Description;
                        // New children take the phase's tick, so a phase ticked before expanding
                        // shows all its checks ticked.
                        node.Checked = Checked;
                        node.Tag = check;

                        Nodes.Add(node);
                    }
                }
            }

            /// <summary>
            /// Puts back the placeholder so the next expand tries the load again.
            /// </summary>
            public void Reset()
            {
                Nodes.Clear();
                Nodes.Add(new TreeNode(string.Empty));
            }
        }
    }
}

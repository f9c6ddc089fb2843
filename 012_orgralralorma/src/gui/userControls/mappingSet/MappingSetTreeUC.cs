/*
 * Drives the mapping-set side panel: a category tree of dataflows with their mapping sets, a
 * toolbar and two context menus. Clicks on nodes go through categoryTree1_NodeClick and
 * OpenMapping, which enable buttons by node type and access rights and, for a mapping set node,
 * build a MappingUC into the layout panel of the owning MappingSetUC. Only one MappingUC is open
 * at a time; clickedNode, lastMappingSetNode and mappingUC hold that shared state, and
 * removeMappingUC runs before any new editor is built. Production and usage toggles run a checking
 * BackgroundWorker, ask for confirmation, then run a second worker that saves through the mapping
 * service, and finally mirror the result in the dataflow's annotations and tree node. Mapping set
 * rows are read, renamed and deleted through table adapters, with GetMapSetID returning -1 for
 * sets that exist only in the tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Sdmxsource.Extension.Constant;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using org.ralralor.ma.gui.Dialogs;
using org.ralralor.ma.gui.userControls.structure.Tree;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Properties;
using org.ralralor.ma.Services;
using org.ralralor.ma.store.maTableAdapters;
using Org.Sdmxsource.Util.Extensions;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
    public partial class MappingSetTreeUC : UserControl
    {
        /// <summary>
        /// Status bar hint shown while no mapping set is being edited; set on load and restored by
        /// removeMappingUC.
        /// </summary>
        private static readonly string statusText = "Right click on a Dataflow to add a Mapping set or select an existing mapping set";
        private readonly IMappingService _mappingService;
        private readonly MappingSetUC mappingSetUC;
        /// <summary>
        /// Written by HasPendingChanges and read in categoryTree1_BeforeSelect, so a click that
        /// found invalid edits in the open editor also cancels the tree's selection change.
        /// </summary>
        private bool _cancelSelect;
        /// <summary>
        /// Node last clicked or opened as a dataflow or mapping set; the context menu handlers and
        /// showMappingUC act on it rather than on the tree's current selection.
        /// </summary>
        private TreeNode clickedNode;
        /// <summary>
        /// Mapping set node whose editor is open and which is highlighted in the tree; null when no
        /// editor is open.
        /// </summary>
        private TreeNode lastMappingSetNode;
        /// <summary>
        /// Editor hosted in mappingSetUC's layout panel for lastMappingSetNode; created in
        /// showMappingUC and disposed in removeMappingUC.
        /// </summary>
        private MappingUC mappingUC;

        /// <summary>
        /// The owning MappingSetUC and the service are stored before InitializeComponent, so every
        /// handler wired there can use them.
        /// </summary>
        public MappingSetTreeUC(MappingSetUC mappingSetUC, IMappingService mappingService)
        {
            this.mappingSetUC = mappingSetUC;
            this._mappingService = mappingService;
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes the open mapping editor. Nothing happens when no editor is open or when the node
        /// has already been detached from the tree.
        /// </summary>
        public void CancelMappingSet()
        {
            if (this.lastMappingSetNode != null && this.mappingUC != null)
            {
                if (this.lastMappingSetNode.Parent != null)
                {
                    // A set whose ID text is not found in the store exists only in the tree, so
                    // its node is dropped and the parent dataflow gets the dataflow context menu
                    // back; a stored set keeps its node.
                    if (this.GetMapSetID(this.lastMappingSetNode.Text) < 0)
                    {
                        this.lastMappingSetNode.Parent.ContextMenuStrip = this.dataflowContextMenuStrip;
                        this.lastMappingSetNode.Remove();
                    }

                    this.removeMappingUC();
                    categoryTree1.SelectedNode = null;
                }
            }
        }

        /// <summary>
        /// Marks a dataflow as out of production in memory and in the tree, but only when it is the
        /// parent of the currently selected node and its SystemId equals dataflowId; otherwise
        /// nothing changes.
        /// </summary>
        public void RemoveNodeFromProduction(long dataflowId)
        {
            if (categoryTree1.SelectedNode != null && categoryTree1.SelectedNode.Parent != null)
            {
                var node = categoryTree1.SelectedNode.Parent;
                var tag = node.Tag as NodeTag;
                if (tag != null && tag.SystemId == dataflowId)
                {
                    // The Production annotation marks "not in production" (see IsProduction), so
                    // it is added only when absent and never twice.
                    if (tag.SdmxObject.Annotations.All(o => o.FromAnnotation() != CustomAnnotationType.Production))
                    {
                        tag.SdmxObject.Annotations.Add(CustomAnnotationType.Production.ToAnnotation<AnnotationMutableCore>());
                    }

                    categoryTree1.SetDataflowProduction(node, false);
                }
            }
        }

        /// <summary>
        /// Same pattern for usage: the InUsage annotation marks external usage, so it is added at
        /// most once and the tree node is redrawn as not in usage.
        /// </summary>
        public void RemoveNodeFromUsage(long dataflowId)
        {
            if (categoryTree1.SelectedNode != null && categoryTree1.SelectedNode.Parent != null)
            {
                var node = categoryTree1.SelectedNode.Parent;
                var tag = node.Tag as NodeTag;
                if (tag != null && tag.SystemId == dataflowId)
                {
                    if (tag.SdmxObject.Annotations.All(o => o.FromAnnotation() != CustomAnnotationType.InUsage))
                    {
                        tag.SdmxObject.Annotations.Add(CustomAnnotationType.InUsage.ToAnnotation<AnnotationMutableCore>());
                    }

                    categoryTree1.SetDataflowInUsage(node, false);
                }
            }
        }

        /// <summary>
        /// base.OnLoad raises Load, so DataflowTreeUC_Load runs before the following lines.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer leaves both context menus null on the tree; they are attached here,
            // before the tree is built asynchronously in the current language.
            this.categoryTree1.MappingSetContextMenuStrip = this.mappingSetContextMenuStrip;
            this.categoryTree1.DataFlowContextMenuStrip = this.dataflowContextMenuStrip;
            categoryTree1.BeginBuildTreeAsync(LanguageHelper.CurrentLanguage);
        }

        /// <summary>
        /// Shows an error and returns true when the dataflow carries the InUsage annotation, that
        /// is when it is in external usage; callers then abort adding or copying a mapping set.
        /// </summary>
        private static bool CheckExternalUsage(NodeTag nodeTag)
        {
            var isExternalUsage = !IsInUsage(nodeTag);
            if (isExternalUsage)
            {
                MessageBox.Show(
                    Resources.ExternalUsageDataflowCannotMappingSet,
                    Resources.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return isExternalUsage;
        }

        /// <summary>
        /// True when no annotation maps to InUsage; the annotation's presence marks external usage
        /// and its absence normal usage.
        /// </summary>
        private static bool IsInUsage(NodeTag row)
        {
            return row.SdmxObject.Annotations.All(o => o.FromAnnotation() != CustomAnnotationType.InUsage);
        }

        /// <summary>
        /// True when no annotation maps to Production; that annotation marks a dataflow as not in
        /// production, so its absence means in production.
        /// </summary>
        private static bool IsProduction(NodeTag row)
        {
            return row.SdmxObject.Annotations.All(o => o.FromAnnotation() != CustomAnnotationType.Production);
        }

        /// <summary>
        /// Adding the InUsage marker switches the in-memory dataflow to external usage, so
        /// IsInUsage turns false.
        /// </summary>
        private static void SetExternalUsage(NodeTag row)
        {
            row.SdmxObject.Annotations.Add(CustomAnnotationType.InUsage.ToAnnotation<AnnotationMutableCore>());
        }

        /// <summary>
        /// Removes every Production marker so IsProduction turns true; the matches are copied to an
        /// array first because the list being queried is then modified.
        /// </summary>
        private static void SetInProduction(NodeTag row)
        {
            var annotationToRemove = row.SdmxObject.Annotations.Where(
                mutableObject => mutableObject.FromAnnotation() == CustomAnnotationType.Production).ToArray();
            row.SdmxObject.Annotations.RemoveItemList(annotationToRemove);
        }

        /// <summary>
        /// Removes every InUsage marker, putting the dataflow back into usage so IsInUsage turns
        /// true.
        /// </summary>
        private static void SetInUsage(NodeTag row)
        {
            var annotationToRemove = row.SdmxObject.Annotations.Where(
                mutableObject => mutableObject.FromAnnotation() == CustomAnnotationType.InUsage).ToArray();
            row.SdmxObject.Annotations.RemoveItemList(annotationToRemove);
        }

        /// <summary>
        /// Adding the Production marker makes IsProduction false for this dataflow.
        /// </summary>
        private static void SetNotInProduction(NodeTag row)
        {
            row.SdmxObject.Annotations.Add(CustomAnnotationType.Production.ToAnnotation<AnnotationMutableCore>());
        }

        /// <summary>
        /// Copying from a mapping set is offered exactly when adding one is, so the copy button and
        /// menu item follow the add button's state.
        /// </summary>
        private void AddToolStripButtonEnabledChanged(object sender, EventArgs e)
        {
            this.copyButton.Enabled = this.addToolStripButton.Enabled;
            this.copyFromMappingSetToolStripMenuItem.Enabled = this.addToolStripButton.Enabled;
        }

        /// <summary>
        /// Toggles the selected dataflow between usage and external usage. Going into usage runs a
        /// worker that always reports valid and then asks for confirmation; going to external usage
        /// asks first. Either way bwSaveDb saves through the mapping service off the UI thread.
        /// </summary>
        private void btnSetExternalUsage_Click(object sender, EventArgs e)
        {
            var selectedNode = this.categoryTree1.SelectedNode;
            var row = selectedNode.Tag as NodeTag;
            long dfId = row.SystemId;
            // Access rights are checked on the dataflow's SystemId before any other step.
            if (!SecuritySystem.CanAccess(dfId, ProtectedEntity.DataFlow))
            {
                MessageBox.Show(
                    "Can not set dataflow in production because of inefficient rights.",
                    Resources.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // A dataflow that already has a mapping set child cannot change its usage.
            if (selectedNode.Nodes.Count > 0)
            {
                MessageBox.Show(
                    "Can not set the external usage because there is a mapping set.",
                    Resources.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // True when the dataflow is in usage now, so this click switches it to external usage;
            // captured for the completion handler.
            var currentUsageValue = IsInUsage(row);

            var worker = new BackgroundWorker();
            var bwSaveDb = new BackgroundWorker();
            // The argument is the target state: true calls SetDataflowInUsage, false
            // SetDataflowExternalUsage, and the same value is passed back as the result.
            bwSaveDb.DoWork += (o, args) =>
            {
                var value = (bool)args.Argument;
                if (value)
                {
                    this._mappingService.SetDataflowInUsage(dfId);
                }
                else
                {
                    this._mappingService.SetDataflowExternalUsage(dfId);
                }

                args.Result = value;
            };

            // Runs on the UI thread and stops the progress bar first in every path; after an error
            // nothing else is changed.
            bwSaveDb.RunWorkerCompleted += (o, args) =>
            {
                mappingSetUC.MainForm.StopProgressBar();
                if (args.Error != null)
                {
                    MessageBox.Show(args.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The in-memory annotation changes only when the saved state differs from the
                // state captured before the click; a missing result leaves annotations alone and
                // redraws the node as not in usage.
                var actionResult = args.Result as bool?;
                if (actionResult.HasValue)
                {
                    if (currentUsageValue != actionResult.Value)
                    {
                        if (actionResult.Value)
                        {
                            SetInUsage(row);
                        }
                        else
                        {
                            SetExternalUsage(row);
                        }
                    }
                }

                this.categoryTree1.SetDataflowInUsage(selectedNode, actionResult.HasValue && actionResult.Value);
                this.UpdateExternalUsageButton(row);
                // Selecting the node again keeps the dataflow as the selected node after the tree
                // redraw.
                this.categoryTree1.SelectedNode = selectedNode;
            };


            // No check is needed before going into usage, so the result is always valid; the
            // worker keeps the same confirmation flow as the production toggle.
            worker.DoWork += (o, args) =>
            {
                var result = new ProductionActionArgs();
                result.IsValid = true;
                args.Result = result;
            };
            // Each branch either starts bwSaveDb, whose completion stops the progress bar, or
            // stops the bar itself, so the bar started below is stopped once in every path.
            worker.RunWorkerCompleted += (o, args) =>
            {
                if (args.Error != null)
                {
                    MessageBox.Show(args.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mappingSetUC.MainForm.StopProgressBar();
                }
                else
                {
                    var result = args.Result as ProductionActionArgs;
                    if (result != null)
                    {
                        if (result.IsValid)
                        {
                            if (MessageBox.Show(Resources.SetDataflowUsageConfirmation,
                                    Resources.QuestionTitle,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                bwSaveDb.RunWorkerAsync(true);
                            }
                            else
                            {
                                mappingSetUC.MainForm.StopProgressBar();
                            }
                        }
                        else
                        {
                            mappingSetUC.MainForm.StopProgressBar();
                            MessageBox.Show(
                                result.Message,
                                "Warning Incomplete Mapping",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        mappingSetUC.MainForm.StopProgressBar();
                    }
                }
            };

            // Example: a dataflow with the InUsage annotation gives currentUsageValue false, so
            // the checking worker runs and, on Yes, bwSaveDb gets true. Without the annotation the
            // confirmation is asked here and bwSaveDb gets false; declining starts no progress
            // bar.
            if (!currentUsageValue)
            {
                worker.RunWorkerAsync();
                mappingSetUC.MainForm.StartProgressBar("Saving...");
            }
            else
            {
                if (
                    MessageBox.Show(
                        Resources.SetDataflowExternalUsageConfirmation,
                        Resources.QuestionTitle,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bwSaveDb.RunWorkerAsync(false);
                    mappingSetUC.MainForm.StartProgressBar("Saving...");
                }
            }
        }

        /// <summary>
        /// Toggles the selected dataflow into or out of production. Access rights and at least one
        /// mapping set child are required. Setting into production first checks the mappings in a
        /// worker and confirms; removing only confirms. bwSaveDb then saves through the mapping
        /// service.
        /// </summary>
        private void btnSetInProduction_Click(object sender, EventArgs e)
        {
            var selectedNode = this.categoryTree1.SelectedNode;
            var row = selectedNode.Tag as NodeTag;
            var df = row.SdmxObject as IDataflowMutableObject;
            long dfId = row.SystemId;
            if (!SecuritySystem.CanAccess(dfId, ProtectedEntity.DataFlow))
            {
                MessageBox.Show(
                    "Can not set dataflow in production because of inefficient rights.",
                    Resources.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            long msId;
            if (selectedNode.Nodes.Count > 0)
            {
                // Only the first child is used: its SystemId when positive, otherwise a lookup by
                // its ID text, which gives -1 when the set is not stored.
                var msItag = selectedNode.Nodes[0].Tag as NodeTag;
                
                var id = msItag.SystemId > 0
                             ? msItag.SystemId
                             : this.GetMapSetID(selectedNode.Nodes[0].Text);
                msId = id;
            }
            else
            {
                MessageBox.Show(
                    "Can not set in production because there is no mapping set.",
                    Resources.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // True when the dataflow is in production now, so the click removes it from
            // production.
            var currentProductionValue = IsProduction(row);

            var worker = new BackgroundWorker();
            var bwSaveDb = new BackgroundWorker();
            // true calls SetDataflowInProduction, false RemoveDataflowFromProduction; the target
            // state is passed back as the result.
            bwSaveDb.DoWork += (o, args) =>
            {
                var value = (bool)args.Argument;
                if (value)
                {
                    this._mappingService.SetDataflowInProduction(dfId);
                }
                else
                {
                    this._mappingService.RemoveDataflowFromProduction(dfId);
                }

                args.Result = value;
            };

            bwSaveDb.RunWorkerCompleted += (o, args) =>
            {
                mappingSetUC.MainForm.StopProgressBar();
                if (args.Error != null)
                {
                    MessageBox.Show(args.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // As in the usage toggle, annotations change only when the saved state differs
                // from the captured one; a missing result redraws the node as not in production.
                var actionResult = args.Result as bool?;
                if (actionResult.HasValue)
                {
                    if (currentProductionValue != actionResult.Value)
                    {
                        if (actionResult.Value)
                        {
                            SetInProduction(row);
                        }
                        else
                        {
                            SetNotInProduction(row);
                        }
                    }
                }

                this.categoryTree1.SetDataflowProduction(selectedNode, actionResult.HasValue && actionResult.Value);
                this.UpdateProductionButton(row);

                //// needed because the refresh causes proper node to lose focus
                this.categoryTree1.SelectedNode = selectedNode;
            };

            // Checks the mapping set's mappings against the dataflow's data structure reference
            // off the UI thread; an invalid result carries the service's message, later shown as
            // an incomplete-mapping warning.
            worker.DoWork += (o, args) =>
            {
                string message;
                var result = new ProductionActionArgs();
                if (
                    _mappingService.AreMappingsValid(df.DataStructureRef, msId, out message))
                {
                    result.IsValid = true;
                }
                else
                {
                    result.IsValid = false;
                    result.Message = message;
                }
                args.Result = result;
            };
            // Valid mappings and a Yes start the save worker; every other path stops the progress
            // bar here, with a warning when the mappings are incomplete.
            worker.RunWorkerCompleted += (o, args) =>
            {
                if (args.Error != null)
                {
                    MessageBox.Show(args.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mappingSetUC.MainForm.StopProgressBar();
                }
                else
                {
                    var result = args.Result as ProductionActionArgs;
                    if (result != null)
                    {
                        if (result.IsValid)
                        {
                            if (MessageBox.Show(
                                    Resources.SetDataflowProdConfirmation,
                                    Resources.ProductionTitle,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                bwSaveDb.RunWorkerAsync(true);
                            }
                            else
                            {
                                mappingSetUC.MainForm.StopProgressBar();
                            }
                        }
                        else
                        {
                            mappingSetUC.MainForm.StopProgressBar();
                            MessageBox.Show(
                                result.Message,
                                "Warning Incomplete Mapping",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        mappingSetUC.MainForm.StopProgressBar();
                    }
                }
            };
            // Only putting into production is checked; removal goes straight to confirmation and
            // the save, with no progress bar if declined.
            if (!currentProductionValue)
            {
                worker.RunWorkerAsync();
                mappingSetUC.MainForm.StartProgressBar("Saving...");
            }
            else
            {
                if (MessageBox.Show(
                        Resources.RemoveDataflowProdConfirmation,
                        Resources.ProductionTitle,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bwSaveDb.RunWorkerAsync(false);
                    mappingSetUC.MainForm.StartProgressBar("Saving...");
                }
            }
        }

        private void categoryTree1_AfterSelect(object sender, CategoryTreeEventArgs args)
        {
        }

        /// <summary>
        /// Cancels the selection change when HasPendingChanges last found invalid edits in the open
        /// editor.
        /// </summary>
        private void categoryTree1_BeforeSelect(object sender, CategoryTreeCancelEventArgs e)
        {
            e.Cancel = this._cancelSelect;
        }

        /// <summary>
        /// On focus the add, header info and remove buttons are recomputed from the selected node:
        /// the first two for an accessible dataflow, remove for a mapping set whose own SystemId is
        /// accessible. With no selection all three stay off.
        /// </summary>
        private void categoryTree1_Enter(object sender, EventArgs e)
        {
            addToolStripButton.Enabled = false;
            showHeaderInfoButton.Enabled = false;
            removeMSToolStripButton.Enabled = false;

            var node = categoryTree1.SelectedNodeTag;
            if (node != null)
            {
                long dfId = node.SystemId;
                if (node.NodeType == CategoryTreeNodeType.Dataflow)
                {
                    if (SecuritySystem.CanAccess(dfId, ProtectedEntity.DataFlow))
                    {
                        addToolStripButton.Enabled = true;
                        showHeaderInfoButton.Enabled = true;
                    }
                }
                else if (node.NodeType == CategoryTreeNodeType.MappingSet)
                {
                    if (SecuritySystem.CanAccess(dfId, ProtectedEntity.MappingSet))
                    {
                        removeMSToolStripButton.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the tree disables the three buttons tied to its selection; the production and
        /// usage buttons keep their state.
        /// </summary>
        private void categoryTree1_Leave(object sender, EventArgs e)
        {
            addToolStripButton.Enabled = false;
            removeMSToolStripButton.Enabled = false;
            showHeaderInfoButton.Enabled = false;
        }

        /// <summary>
        /// Handles every click on a node. A click that would leave an open editor with invalid
        /// edits is ignored. A right click only selects the node before its context menu opens; a
        /// left click opens it through OpenMapping. For right clicks the context menu items are
        /// then enabled by node type and access rights.
        /// </summary>
        private void categoryTree1_NodeClick(object sender, CategoryTreeNodeClickEventArgs e)
        {
            var selected = e.Node;
            if (selected != null)
            {
                if (this.HasPendingChanges(selected))
                {
                    return;
                }

                if (e.Button == MouseButtons.Right)
                {
                    ((CategoryTree)sender).SelectedNode = selected;
                }
                else
                {
                    var node = selected;
                    this.OpenMapping(node);
                }

                this.clickedNode = selected;
                var tag = selected.Tag as NodeTag;
                if (tag == null)
                {
                    return;
                }

                // Production and usage items belong to the dataflow menu, so they are turned off
                // when a mapping set's menu is used.
                if (tag.NodeType == CategoryTreeNodeType.MappingSet && e.Button == MouseButtons.Right)
                {
                    if (SecuritySystem.CanAccess(tag.SystemId, ProtectedEntity.MappingSet))
                    {
                        this.removeMappingSetToolStripMenuItem.Enabled = true;
                        this.propertiesToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        this.propertiesToolStripMenuItem.Enabled = false;
                        this.removeMappingSetToolStripMenuItem.Enabled = false;
                    }

                    this.productionToolStripMenuItem.Enabled = false;
                    this.toggleToolStripMenuItem.Enabled = false;
                }
                else if (tag.NodeType == CategoryTreeNodeType.Dataflow && e.Button == MouseButtons.Right)
                {
                    if (SecuritySystem.CanAccess(tag.SystemId, ProtectedEntity.DataFlow))
                    {
                        this.headerInfoToolStripMenuItem.Enabled = true;
                        // New and copy are offered only while the dataflow has no mapping set;
                        // with one, the production item is updated and the usage toggle disabled,
                        // and without one the reverse.
                        var newActionEnabled = selected.Nodes.Count == 0;
                        this.newMappingSetToolStripMenuItem.Enabled = newActionEnabled;
                        this.copyFromMappingSetToolStripMenuItem.Enabled = newActionEnabled;
                        if (!newActionEnabled)
                        {
                            this.UpdateProductionButton(tag);
                            this.toggleToolStripMenuItem.Enabled = false;
                        }
                        else
                        {
                            this.productionToolStripMenuItem.Enabled = false;
                            this.UpdateExternalUsageButton(tag);
                        }

                        this.copyButton.Enabled = newActionEnabled;
                    }
                    else
                    {
                        this.headerInfoToolStripMenuItem.Enabled = false;
                        this.newMappingSetToolStripMenuItem.Enabled = false;
                        this.copyButton.Enabled = false;
                        this.copyFromMappingSetToolStripMenuItem.Enabled = false;
                        this.productionToolStripMenuItem.Enabled = false;
                        this.toggleToolStripMenuItem.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a mapping set by copying one chosen in CopyMappingSetDialog. It returns silently
        /// unless an accessible dataflow node without children is selected, and shows an error for
        /// a dataflow in external usage. The dialog gets the user id, the data structure id and the
        /// dataflow id.
        /// </summary>
        private void copyButton_Click(object sender, EventArgs e)
        {
            var node = this.categoryTree1.SelectedNode;
            var tag = this.categoryTree1.SelectedNodeTag;
            if (node == null || tag == null)
            {
                return;
            }

            if (node.Nodes.Count > 0)
            {
                return;
            }

            if (tag.NodeType != CategoryTreeNodeType.Dataflow)
            {
                return;
            }

            var dataflowId = tag.SystemId;
            if (!SecuritySystem.CanAccess(dataflowId, ProtectedEntity.DataFlow))
            {
                return;
            }

            if (CheckExternalUsage(tag))
            {
                return;
            }

            var df = (IDataflowMutableObject)tag.SdmxObject;
            var dataStructureId = _mappingService.GetDataStructureId(df.DataStructureRef);
            using (CopyMappingSetDialog copyMappingSetDialog = new CopyMappingSetDialog(SecuritySystem.UserID, dataStructureId, dataflowId))
            {
                if (copyMappingSetDialog.ShowDialog() == DialogResult.OK)
                {
                    // The copied row gives the new tree node: MAP_SET_ID as system id, the ID
                    // text, the description or null, and the dataflow node's Name parsed as a Uri.
                    MaStoreDataSet.MAPPING_SETRow row = copyMappingSetDialog.DestinationMappingRow;
                    var mappingSetObject = new Ralralor.Ma.Model.MappingSetObject(
                        row.MAP_SET_ID,
                        row.ID,
                        row.IsDESCRIPTIONNull() ? null : row.DESCRIPTION,
                        new Uri(node.Name));

                    // The node then selected in the tree is opened as after a left click.
                    this.categoryTree1.AddMappingSet(mappingSetObject, node);
                    this.OpenMapping(this.categoryTree1.SelectedNode);
                }
            }
        }

        /// <summary>
        /// Fills and matches the parent's size and shows the hint text; the parent form is cast to
        /// MainForm.
        /// </summary>
        private void DataflowTreeUC_Load(object sender, EventArgs e)
        {
            this.Dock = DockStyle.Fill;
            this.Size = this.Parent.Size;
            ((MainForm)this.ParentForm).StatusBarText = statusText;
        }

        /// <summary>
        /// Looks up a mapping set by its ID text and returns its MAP_SET_ID, or -1 when no row
        /// matches, as for a set added in the tree and never saved. With several matching rows the
        /// first is taken.
        /// </summary>
        private long GetMapSetID(string mappingSetID)
        {
            long ID = -1;
            var adapter = new MaStoreDataSetTableAdapters.MAPPING_SETTableAdapter();
            var msTable = new MaStoreDataSet.MAPPING_SETDataTable();
            adapter.FillById(msTable, mappingSetID);
            if (msTable.Count > 0)
            {
                ID = msTable[0].MAP_SET_ID;
            }

            return ID;
        }

        /// <summary>
        /// Returns true and refocuses the editor when an editor is open, a different node is
        /// clicked and mappingSetUC fails validation; clicking the open set's own node never
        /// counts. The result is also stored for categoryTree1_BeforeSelect.
        /// </summary>
        private bool HasPendingChanges(TreeNode selectedNode)
        {
            bool cancel = false;
            if (this.mappingUC != null && !selectedNode.Equals(this.lastMappingSetNode))
            {
                if (!this.mappingSetUC.ValidateChildren(ValidationConstraints.None))
                {
                    cancel = true;
                    this.mappingUC.Select();
                }
            }

            this._cancelSelect = cancel;

            return cancel;
        }

        /// <summary>
        /// Reopens the editor for the clicked node; showMappingUC discards any open editor first.
        /// </summary>
        private void mappingSetEdittoolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tag = this.clickedNode.Tag as NodeTag;
            if (tag != null)
            {
                this.showMappingUC();
            }
        }

        /// <summary>
        /// Adds a new, unsaved mapping set (system id -1) named by the dialog under the clicked
        /// dataflow; an empty ID adds nothing and a dataflow in external usage is refused. Reached
        /// from the context menu and from the add button, which OpenMapping enables after setting
        /// clickedNode.
        /// </summary>
        private void newMappingSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.clickedNode != null)
            {
                if (CheckExternalUsage(this.clickedNode.Tag as NodeTag))
                {
                    return;
                }

                using (MappingSetDialog inputDialog = new MappingSetDialog())
                {
                    if (inputDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(inputDialog.ID))
                        {
                            this.categoryTree1.AddMappingSet(new Ralralor.Ma.Model.MappingSetObject(-1, inputDialog.ID, inputDialog.Description, new Uri(this.clickedNode.Name)), this.clickedNode);
                            this.OpenMapping(categoryTree1.SelectedNode); // the toolbar as after a click on the new node
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Central handler for a left click or a newly added node. It first closes an editor open
        /// on another node, then clears the add, header info and remove buttons and re-enables them
        /// by node type. Dataflow nodes only set toolbar state; mapping set nodes open their
        /// editor.
        /// </summary>
        private void OpenMapping(TreeNode selected)
        {
            if (this.lastMappingSetNode != null && !selected.Equals(this.lastMappingSetNode))
            {
                this.CancelMappingSet();
                this.lastMappingSetNode = null; //// new instance will be created in showMappingUC
                // Mono selects the clicked node before NodeClick, so CancelMappingSet has just cleared
                // its selection: it is selected again, for the toolbar buttons that act on it.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    this.categoryTree1.SelectedNode = selected;
                }
            }

            this.addToolStripButton.Enabled = false;
            this.showHeaderInfoButton.Enabled = false;
            this.removeMSToolStripButton.Enabled = false;

            var tag = selected.Tag as NodeTag;
            if (tag == null)
            {
                return;
            }

            if (tag.NodeType == CategoryTreeNodeType.Dataflow)
            {
                //// a Dataflow node - show the add mapping tool bar button
                this.clickedNode = selected;
                // Example: an accessible dataflow with one mapping set gets production enabled and
                // updated and usage disabled; without children it gets add enabled, production
                // disabled and the usage button updated.
                bool canAccess = SecuritySystem.CanAccess(tag.SystemId, ProtectedEntity.DataFlow);
                if (selected.Nodes.Count == 0)
                {
                    if (canAccess)
                    {
                        this.addToolStripButton.Enabled = true;
                    }
                    else
                    {
                        this.addToolStripButton.Enabled = false;
                    }

                    this.removeMSToolStripButton.Enabled = false;
                }

                // Looked up by the dataflow node's own text; the result only gates the usage
                // button below.
                var msId = this.GetMapSetID(selected.Text);

                if (selected.Nodes.Count > 0)
                {
                    btnSetInProduction.Enabled =
                        canAccess;

                    btnSetExternalUsage.Enabled = canAccess && msId > 0;

                    // Whenever production is enabled the usage button is switched off, so a
                    // dataflow with a mapping set never offers the usage toggle here.
                    if (btnSetInProduction.Enabled)
                    {
                        this.UpdateProductionButton(tag);
                        btnSetExternalUsage.Enabled = false;
                    }
                }
                else
                {
                    btnSetInProduction.Enabled = false;
                    this.UpdateExternalUsageButton(tag);
                }

                showHeaderInfoButton.Enabled = canAccess;
            }
            else if (tag.NodeType == CategoryTreeNodeType.MappingSet)
            {
                // The editor is built only when it is not already showing this set, so clicking
                // the open set again keeps its unsaved edits.
                if (this.lastMappingSetNode == null || !selected.Equals(this.lastMappingSetNode))
                {
                    this.clickedNode = selected;
                    this.showMappingUC();
                }

                this.addToolStripButton.Enabled = false;
                if (SecuritySystem.CanAccess(tag.SystemId, ProtectedEntity.MappingSet))
                {
                    this.removeMSToolStripButton.Enabled = true;
                }
                else
                {
                    this.removeMSToolStripButton.Enabled = false;
                }

                btnSetInProduction.Enabled = false;
                btnSetExternalUsage.Enabled = false;
            }
            else
            {
                this.addToolStripButton.Enabled = false;
                this.removeMSToolStripButton.Enabled = false;
                btnSetInProduction.Enabled = false;
                btnSetExternalUsage.Enabled = false;
            }
        }

        /// <summary>
        /// Edits the clicked mapping set's ID and description through a dialog prefilled from the
        /// node's text and tooltip. On OK with a non-empty ID the stored row and the node are
        /// updated; errors are logged and shown.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var row = this.clickedNode.Tag as NodeTag;
            if (row != null)
            {
                var currentName = this.clickedNode.Text;
                MappingSetDialog inputDialog = new MappingSetDialog();
                inputDialog.ID = this.clickedNode.Text;
                inputDialog.OriginalID = this.clickedNode.Text;
                inputDialog.Description = this.clickedNode.ToolTipText;
                if (inputDialog.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(inputDialog.ID))
                    {
                        try
                        {
                            var id = row.SystemId;

                            // An unsaved set is looked up by its current name; if that also gives
                            // -1, updateMappingSet finds no row and only renames the node.
                            if (id == -1)
                            {
                                id = this.GetMapSetID(currentName);
                            }

                            this.updateMappingSet(
                                id, inputDialog.ID, inputDialog.Description);
                        }
                        catch (Exception ex)
                        {
                            Ralralor.Ma.Helpers.LogHelper.Write(ex);
                            MessageBox.Show(
                                "Could not update mapping set. The error was : \n" + ex.Message,
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then in one transaction detaches the mapping set from the
        /// dataflow and deletes its row, committing before the tree is touched. The tree then marks
        /// the dataflow out of production, drops the node and closes the editor. A failure in the
        /// database steps is rolled back, logged and shown, and leaves the tree as it was.
        /// </summary>
        private bool RemoveMappingSet(long map_set_id, long df_id)
        {
            bool bResult = false;
            var name = this.clickedNode.Text;
            if (MessageBox.Show("Are you sure you want to remove the Mapping Set " + this.clickedNode.Text + "?", "Remove Mapping Set " + this.clickedNode.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    MaGuiDataAdapterFactory.BeginTransaction();
                    var msAdapter = new MaStoreDataSetTableAdapters.MAPPING_SETTableAdapter();
                    var df = new MaStoreDataSetTableAdapters.DATAFLOWTableAdapter();
                    df.MappingSet_SetNull(map_set_id, df_id);
                    msAdapter.DeleteByPK(map_set_id);
                    MaGuiDataAdapterFactory.CommitTransaction();
                    
                    // RemoveNodeFromProduction acts on the selected node's parent, so it takes
                    // effect only while the removed set's node is selected.
                    this.RemoveNodeFromProduction(df_id);
                    this.clickedNode.Remove();
                    this.removeMappingUC();
                }
                catch (Exception ex)
                {
                    MaGuiDataAdapterFactory.RollbackTransaction();
                    Ralralor.Ma.Helpers.LogHelper.Write(ex);
                    MessageBox.Show(
                        "An error occured while trying to remove " + name + ". The error was :\n" + ex.Message,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            return bResult;
        }

        /// <summary>
        /// Only sets found in the store by their ID text are removed; the parent tag's SystemId
        /// gives the dataflow.
        /// </summary>
        private void removeMappingSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.clickedNode != null && this.clickedNode.Tag != null)
            {
                var tag = this.clickedNode.Tag as NodeTag;
                if (tag != null)
                {
                    var msID = GetMapSetID(this.clickedNode.Text);
                    if (msID > -1)
                    {
                        var sdmxId = tag.Parent.SystemId;
                        this.RemoveMappingSet(msID, sdmxId);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches and disposes the editor, then restores the highlighted node's colours, clears
        /// lastMappingSetNode and resets the status text; each part is skipped when its field is
        /// null.
        /// </summary>
        private void removeMappingUC()
        {
            if (this.mappingUC != null)
            {
                this.mappingSetUC.mappingTableLayoutPanel.Controls.Remove(this.mappingUC);
                this.mappingUC.Dispose();
                this.mappingUC = null;
            }

            if (lastMappingSetNode != null)
            {
                this.lastMappingSetNode.BackColor = this.categoryTree1.TreeBackColor;
                this.lastMappingSetNode.ForeColor = this.categoryTree1.TreeForeColor;
                this.lastMappingSetNode = null;
                var parent = (MainForm)this.ParentForm;
                parent.StatusBarText = statusText;
            }
        }

        /// <summary>
        /// Opens the header dialog for the selected node's SystemId, whatever the node type;
        /// nothing happens without a selection or tag.
        /// </summary>
        private void showHeaderInfoButton_Click(object sender, EventArgs e)
        {
            if (this.categoryTree1.SelectedNode != null)
            {
                var tag = this.categoryTree1.SelectedNode.Tag as NodeTag;
                if (tag != null)
                {
                    using (HeaderInformationDialog dialog = new HeaderInformationDialog(tag.SystemId))
                    {
                        dialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the editor for clickedNode. A set not in the store gets the constructor taking
        /// its description and the parent dataflow's SystemId; a stored set is loaded by its ID
        /// text. Both receive the parent dataflow's SDMX object.
        /// </summary>
        private void showMappingUC()
        {
            //// if the mapping UC has been created remove it
            this.removeMappingUC();
            TreeNode currentNode = this.clickedNode;
            var map_set_id = GetMapSetID(currentNode.Text);
            if (map_set_id < 0)
            {
                this.mappingUC = new MappingUC(
                    this.mappingSetUC,
                    currentNode.Text,
                    currentNode.ToolTipText,
                    ((NodeTag)currentNode.Tag).Parent.SystemId,
                    this._mappingService,
                    ((NodeTag)currentNode.Tag).Parent.SdmxObject);
            }
            else
            {
                this.mappingUC = new MappingUC(
                    this.mappingSetUC,
                    currentNode.Text,
                    this._mappingService,
                    ((NodeTag)currentNode.Tag).Parent.SdmxObject);
            }

            //// otherwise create and add it to the display
            this.lastMappingSetNode = currentNode;
            // Mono draws the selected node of an unfocused tree on the tree's own BackColor, where white
            // text does not show: there the open set gets dark text on a light background.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Elsewhere the open set is marked with white text on black.
            this.lastMappingSetNode.BackColor = mono ? Color.LightGray : Color.Black;
            this.lastMappingSetNode.ForeColor = mono ? Color.Black : Color.White;
            var parentForm = (MainForm)this.ParentForm;
            parentForm.StatusBarText = "Modifying Mapping Set  " + this.lastMappingSetNode.Text;

            //// needed to refresh categoryTree1
            this.categoryTree1.SelectedNode = this.lastMappingSetNode;
            Console.Write("skata");
            // The editor fills column 0, row 1 of mappingSetUC's layout panel; layout is suspended
            // while it is added.
            this.mappingUC.Dock = DockStyle.Fill;
            this.mappingSetUC.mappingTableLayoutPanel.SuspendLayout();
            this.mappingSetUC.mappingTableLayoutPanel.Controls.Add(this.mappingUC, 0, 1);
            mappingSetUC.mappingTableLayoutPanel.ResumeLayout();
            // After a save, a set that was new when the editor opened receives the store's id in
            // its tag; a save with incomplete mappings takes the parent dataflow out of
            // production, which RemoveNodeFromProduction applies only while this set's node is
            // selected.
            this.mappingUC.AfterSave += delegate(object sender, AfterSaveMappingSetEventArgs args)
                    {
                        if (map_set_id < 0)
                        {
                            (currentNode.Tag as NodeTag).SystemId = args.MappingSetId;
                        }

                        var tag = currentNode.Parent.Tag as NodeTag;
                        if (!args.CompleteMapping)
                        {
                            this.RemoveNodeFromProduction(tag.SystemId);
                        }
                    };
            Console.Write("melata");
        }

        /// <summary>
        /// Enables the usage menu item and button together, only for an accessible node whose SDMX
        /// object is a dataflow, and sets their text and icon from IsInUsage.
        /// </summary>
        private void UpdateExternalUsageButton(NodeTag row)
        {
            var df = row.SdmxObject as IDataflowMutableObject;
            var toogleUsageEnabled = SecuritySystem.CanAccess(row.SystemId, ProtectedEntity.DataFlow)
                                     && df != null;
            this.toggleToolStripMenuItem.Enabled = toogleUsageEnabled;
            if (toogleUsageEnabled)
            {
                var isInUsage = IsInUsage(row);
                var text = isInUsage
                               ? "Set External Usage"
                               : "Set in Usage";
                this.toggleToolStripMenuItem.Text = text;
                var iconTree = isInUsage
                                   ? Resources.usageout
                                   : Resources.usagein;
                this.toggleToolStripMenuItem.Image = iconTree;
                this.btnSetExternalUsage.Text = text;
                this.btnSetExternalUsage.Image = iconTree;
            }

            this.btnSetExternalUsage.Enabled = toogleUsageEnabled;
        }

        /// <summary>
        /// Renames a stored set: ID and DESCRIPTION are rewritten only when exactly one row has the
        /// key, but the clicked node and the open editor's MappingSetId are always updated.
        /// </summary>
        private void updateMappingSet(long map_set_id, string id, string desc)
        {
            var mapSetAdapter = new MaStoreDataSetTableAdapters.MAPPING_SETTableAdapter();
            var mappingSetTable = new MaStoreDataSet.MAPPING_SETDataTable();
            mapSetAdapter.FillByPK(mappingSetTable, map_set_id);
            if (mappingSetTable.Count == 1)
            {
                mappingSetTable[0].ID = id;
                mappingSetTable[0].DESCRIPTION = desc;
                mapSetAdapter.Update(mappingSetTable);
            }

            clickedNode.Text = id;
            clickedNode.ToolTipText = desc;
            if (this.mappingUC != null)
            {
                this.mappingUC.MappingSetId = id;
            }
        }

        /// <summary>
        /// Sets the production menu item's enabled state and, for an accessible dataflow, the text
        /// and icon of both the item and the toolbar button; the toolbar button's enabled state is
        /// left to callers.
        /// </summary>
        private void UpdateProductionButton(NodeTag row)
        {
            var df = row.SdmxObject as IDataflowMutableObject;
            var productionEnabled = SecuritySystem.CanAccess(row.SystemId, ProtectedEntity.DataFlow) && df != null;
            this.productionToolStripMenuItem.Enabled = productionEnabled;
            if (productionEnabled)
            {
                var isProduction = IsProduction(row);
                var text = isProduction
                               ? "Remove from Production"
                               : "Set in Production";
                this.productionToolStripMenuItem.Text = text;
                var iconTree = isProduction
                                   ? Resources.arrow_prod_down
                                   : Resources.arrow_up;
                this.productionToolStripMenuItem.Image = iconTree;
                this.btnSetInProduction.Text = text;
                this.btnSetInProduction.Image = iconTree;
            }
        }

    }
}

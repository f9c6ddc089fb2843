/*
 * Adds editing to the category/dataflow tree: drag-and-drop reorders category schemes, reorders
 * dataflows inside a category, moves categories under other categories or schemes, and moves,
 * copies or uncategorises dataflows. ItemDrag stores the dragged node in _sourceNode and starts
 * the drag with its NodeTag. DragDrop rejects invalid type combinations, clones the dragged
 * subtree, inserts the clone at the target and removes the original. It then writes the change to
 * the mapping store through CategorisationManager and, for categories, to the SDMX mutable
 * objects. When a drop is ambiguous it shows a context menu, and that menu's handlers finish the
 * work from the menu's Tag array. OnAddedNode and OnRemovingNode attach context menus and clean up
 * lookup data as nodes come and go.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using log4net;
using org.ralralor.ma.Extension;
using org.ralralor.ma.Manager;
using Ralralor.Sri.MappingStore.Store.Model;

namespace org.ralralor.ma.gui.userControls.structure.Tree {
    /// <inheritdoc />
    /// <summary>
    ///     userControl to maintain categorisation in the MappingStore
    /// </summary>
    public class MaintainStructureTree : CategoryDataflowTree {
        /// <summary>
        /// The node being dragged. ItemDrag sets it, and DragDrop and the context-menu handlers
        /// read it; those handlers remove this node after inserting its clone, so it is only valid
        /// between a drag start and the completed drop or menu choice.
        /// </summary>
        private TreeNode _sourceNode;

        /// <summary>
        /// treeView1 comes from the base tree; without these subscriptions no drag ever starts or
        /// lands, whatever AllowDragNDrop says.
        /// </summary>
        public MaintainStructureTree() {
            treeView1.ItemDrag += treeView1_ItemDrag;
            treeView1.DragDrop += treeView1_DragDrop;
            treeView1.DragEnter += treeView1_DragEnter;
        }

        /// <summary>
        /// Defaults to false, so DragEnter reports DragDropEffects.None and DragDrop returns at
        /// once until a caller turns it on.
        /// </summary>
        public bool AllowDragNDrop { get; set; }

        /// <summary>
        /// These menus are only read in OnAddedNode, so a node takes whichever menu was set when it
        /// was added; set them before the tree is loaded.
        /// </summary>
        public ContextMenuStrip CategoryContextMenuStrip { get; set; }
        public ContextMenuStrip CategorySchemeContextMenuStrip { get; set; }

        public ContextMenuStrip DataFlowContextMenuStrip { get; set; }

        /// <summary>
        /// Walks every root node depth-first with one shared dictionary, so a dataflow listed under
        /// several categories is detected across the whole tree, not just within one scheme.
        /// </summary>
        public void RefreshDataflowTreeIcons()
        {
            // Keyed by TreeNode.Name with ordinal comparison, so two dataflow nodes count as the
            // same dataflow only when their names match exactly, case included.
            var dataflowNodes = new Dictionary<string, TreeNode>(StringComparer.Ordinal);
            foreach (TreeNode node in this.treeView1.Nodes)
            {
                this.RefreshDataflowIconsRecursive(node, dataflowNodes);
            }
        }

        /// <summary>
        /// Runs the base handling first, then gives the new node the context menu for its type;
        /// MappingSet and None nodes keep whatever menu they already had.
        /// </summary>
        protected override void OnAddedNode(CategoryTreeEventArgs e)
        {
            base.OnAddedNode(e);

            var node = e.Node;
            switch (e.NodeTag.NodeType)
            {
                case CategoryTreeNodeType.None:
                    break;
                case CategoryTreeNodeType.Dataflow:
                    node.ContextMenuStrip = this.DataFlowContextMenuStrip;
                    break;
                case CategoryTreeNodeType.CategoryScheme:
                    node.ContextMenuStrip = this.CategorySchemeContextMenuStrip;
                    break;
                case CategoryTreeNodeType.Category:
                    node.ContextMenuStrip = this.CategoryContextMenuStrip;
                    break;
            }
        }

        /// <summary>
        /// The base handler runs first and can set Cancel; only if it leaves Cancel false is the
        /// per-type cleanup done.
        /// </summary>
        protected override void OnRemovingNode(CategoryTreeCancelEventArgs e)
        {
            base.OnRemovingNode(e);
            if (e.Cancel)
            {
                return;
            }

            switch (e.NodeTag.NodeType)
            {
                case CategoryTreeNodeType.None:
                    break;
                case CategoryTreeNodeType.CategoryScheme:
                    // The URN-to-system-id map is keyed by the scheme node's Name, so the same key
                    // that was used when the scheme was added must be removed here.
                    this.URNToSystemIdMap.Remove(e.Node.Name);
                    break;
                case CategoryTreeNodeType.Category:
                    this.RemoveCategory(e.Node);
                    break;
                case CategoryTreeNodeType.Dataflow:
                    this.RemoveDataflow(e.Node);
                    break;
                case CategoryTreeNodeType.MappingSet:
                    break;
                // Any node type not listed above fails loudly rather than being removed without
                // cleanup.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirrors a category move in the SDMX mutable objects. The old parent is read from
        /// sourceNodeTag.Parent, which must be set.
        /// </summary>
        private static void MoveCategoryNode(TreeNode copyNode, NodeTag sourceNodeTag, NodeTag targetNodeTag)
        {
            // The copy's tag is a clone, but Clone shares the same SdmxObject reference, so
            // changing sdmxObject changes the object the original tag also points to.
            var tag = (NodeTag) copyNode.Tag;
            Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategoryMutableObject sdmxObject = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategoryMutableObject) tag.SdmxObject;
            Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategoryMutableObject newParentCategory = null;
            // Despite its name, this variable holds the old parent (the source's Parent), and only
            // when that parent is a category; for a category sitting directly under a scheme it
            // stays null.
            newParentCategory = sourceNodeTag.Parent.SdmxObject as Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategoryMutableObject;

            // A category lives either in its parent category's Items list or at the top level of
            // its scheme; the old parent's type decides which one it is taken out of.
            if (newParentCategory != null)
            {
                newParentCategory.Items.Remove(sdmxObject);
            }
            else {
                Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategorySchemeMutableObject oldParentCategoryScheme = (Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategorySchemeMutableObject)sourceNodeTag.Parent.SdmxObject;
                // The scheme removes the item by Id, so the category's Id must still match the one
                // stored in the scheme at this point.
                oldParentCategoryScheme.RemoveItem(sdmxObject.Id);
            }
            // Update the tree-side parent link before re-adding, so later moves start from the new
            // parent. For example, moving B from under A to under C removes B from A.Items and
            // adds it to C.
            tag.Parent = targetNodeTag;

            // The new parent is a category, or a category scheme for a move to the top level.
            var targetCategory = targetNodeTag.SdmxObject as Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategoryMutableObject;
            if (targetCategory != null)
            {
                targetCategory.AddItem(sdmxObject);
            }
            else
            {
                ((Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme.ICategorySchemeMutableObject)targetNodeTag.SdmxObject).AddItem(sdmxObject);
            }
        }

        /// <summary>
        /// The manager takes the scheme id before the category id, which is the reverse of this
        /// method's parameter order.
        /// </summary>
        private void AddCategoryUnderCategory(long sourceCategoryId, long targetCategoryId, long targetCategorySchemeId) {
            this.CategorisationManager.MoveCategoryUnderCategory(sourceCategoryId,targetCategorySchemeId,targetCategoryId);
        }

        private void AddCategoryUnderCategoryScheme(long categoryId, long categorySchemeId) {
            this.CategorisationManager.MoveCategoryUnderCategoryScheme(categoryId, categorySchemeId);
        }

        /// <summary>
        /// Runs the categorisation change in its own transaction on MappingStoreDatabase, with a
        /// manager bound to that transaction's database rather than the shared
        /// CategorisationManager.
        /// </summary>
        private void AddDataFlowUnderCategory(long oldCategoryId, NodeTag dataflowTag, NodeTag categoryTag, NodeTag categorySchemeTag, bool removeold)
        {
            using (DbTransactionState transaction = DbTransactionState.Create(this.MappingStoreDatabase))
            {
                var manager = new CategorisationManager(transaction.Database);
                manager.AddDataFlowUnderCategory(oldCategoryId, dataflowTag, categoryTag, categorySchemeTag, removeold);
                // Commit is reached only if the manager call returns normally; an exception leaves
                // the using block without committing.
                transaction.Commit();
            }
        }

        /// <summary>
        /// The dictionary maps each category SystemId to its new zero-based position among its
        /// siblings, as built by the reorder code.
        /// </summary>
        private void ChangeCategoryOrdersInDB(Dictionary<long, long> idsAndOrders)
        {
            this.CategorisationManager.ChangeCategoryOrdersInDB(idsAndOrders);
        }

        private void ChangeCategoryschemeOrdersInDB(Dictionary<long, long> iIdsAndOrders)
        {
            this.CategorisationManager.ChangeCategorySchemeOrdersInDB(iIdsAndOrders);
        }

        /// <summary>
        /// Dataflow order is stored per category, so the parent category's SystemId is passed
        /// alongside the positions.
        /// </summary>
        private void ChangeDataflowOrdersInDB(Dictionary<long, long> idsAndOrders, long categoryId)
        {
            this.CategorisationManager.ChangeDataflowOrdersInDB(idsAndOrders, categoryId);
        }

        /// <summary>
        /// Deep copy of the subtree: text, images, context menu and a cloned tag. Name, NodeFont
        /// and ToolTipText are not copied, so the drop code copies NodeFont itself. The cloned tag
        /// keeps the source's Parent (a move elsewhere sets another); the cloned children's tags
        /// have the clone as Parent, so later moves and removals find their parents.
        /// </summary>
        private TreeNode CloneTreeNode(TreeNode node)
        {
            // Name is not passed on, so the clone has an empty Name until something sets it.
            TreeNode result = new TreeNode(node.Text, node.ImageIndex, node.SelectedImageIndex);
            result.Tag = ((NodeTag)node.Tag).Clone();
            ((NodeTag)result.Tag).Parent = ((NodeTag)node.Tag).Parent;
            result.ContextMenuStrip = node.ContextMenuStrip;

            foreach (TreeNode n in node.Nodes)
            {
                TreeNode next = this.CloneTreeNode(n);
                ((NodeTag)next.Tag).Parent = (NodeTag)result.Tag;
                result.Nodes.Add(next);
            }
            return result;
        }

        /// <summary>
        /// Handler for "Change Position": the dragged category is reordered among its siblings
        /// instead of being nested under the target.
        /// </summary>
        private void OnCmClickChangePosition(object sender, EventArgs e)
        {
            // The menu Tag holds [source, target, copy] in that order, as set by DragDrop; index 2
            // is the already-built clone.
            TreeNode sourceNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[0];
            TreeNode targetNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[1];
            TreeNode copyNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[2];
            NodeTag sourceNodeTag = (NodeTag)sourceNode.Tag;
            NodeTag targetNodeTag = (NodeTag)targetNode.Tag;

            // The clone lands on the side of the target the drag came from. With siblings [A,B,C],
            // dropping C (2) on A (0) inserts at 0 and gives [C',A,B,C], then [C',A,B]; dropping A
            // (0) on C (2) inserts at 3 and gives [B,C,A'] after removal.
            if (sourceNode.Index > targetNode.Index)
            {
                targetNode.Parent.Nodes.Insert(targetNode.Index, copyNode);
            }
            else
            {
                targetNode.Parent.Nodes.Insert(targetNode.Index + 1, copyNode);
            }
            // The original is removed through the field, not the array entry; both refer to the
            // same node when the menu was built.
            _sourceNode.Remove();

            // Only category siblings are numbered, so dataflow children in the same parent neither
            // take a position nor shift the count: [Cat1, DF, Cat2] gives Cat1→0, Cat2→1.
            long count = 0;
            Dictionary<long, long> idsAndOrders = new Dictionary<long, long>();
            foreach (TreeNode node in targetNode.Parent.Nodes)
            {
                if (node.Tag is NodeTag && ((NodeTag)node.Tag).NodeType == CategoryTreeNodeType.Category)
                {
                    idsAndOrders.Add(((NodeTag)node.Tag).SystemId, count);
                    count++;
                }
            }
            this.ChangeCategoryOrdersInDB(idsAndOrders);
            this.treeView1.Invalidate();

        }

        /// <summary>
        /// Handler for "Copy": the dataflow stays where it was and a second categorisation is added
        /// under the target category.
        /// </summary>
        private void OnCmClickCopy(object sender, EventArgs e)
        {
            TreeNode sourceNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[0];
            TreeNode targetNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[1];
            TreeNode copyNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[2];
            NodeTag sourceNodeTag = (NodeTag)sourceNode.Tag;
            NodeTag targetNodeTag = (NodeTag)targetNode.Tag;
            // A value of -1 means the dragged node had no parent node, so there is no old category
            // to pass on.
            long oldCategoryId = -1;
            if (sourceNode.Parent != null)
            {
                oldCategoryId = ((NodeTag)sourceNode.Parent.Tag).SystemId;
            }

            // Inserting at Nodes.Count appends the copy after all existing children of the target.
            targetNode.Nodes.Insert(targetNode.Nodes.Count, copyNode);

            // Add new Categorisation
            NodeTag categorySchemeTag = targetNode.GetRoot().Tag as NodeTag;

            // removeold false keeps the existing categorisation, so the dataflow now belongs to
            // both categories.
            this.AddDataFlowUnderCategory(oldCategoryId, sourceNodeTag, targetNodeTag, categorySchemeTag, false);

            ((NodeTag)copyNode.Tag).Parent = targetNodeTag;

            // After the copy, both nodes get image 4 when the store reports any categorisation for
            // this dataflow, otherwise image 1.
            if (this.CategorisationManager.NumberOfCategorisation(sourceNodeTag.SystemId) > 0)
            {
                copyNode.ImageIndex = 4;
                copyNode.SelectedImageIndex = 4;
                sourceNode.ImageIndex = 4;
                sourceNode.SelectedImageIndex = 4;
            }
            else
            {
                copyNode.ImageIndex = 1;
                copyNode.SelectedImageIndex = 1;
                sourceNode.ImageIndex = 1;
                sourceNode.SelectedImageIndex = 1;
            }

        }

        /// <summary>
        /// Handler for "Move": like Copy, but the original node is removed and the old
        /// categorisation is dropped (removeold true).
        /// </summary>
        private void OnCmClickMove(object sender, EventArgs e)
        {
            TreeNode sourceNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[0];
            TreeNode targetNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[1];
            TreeNode copyNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[2];
            NodeTag sourceNodeTag = (NodeTag)sourceNode.Tag;
            NodeTag targetNodeTag = (NodeTag)targetNode.Tag;
            long oldCatogoryId = -1;
            if (sourceNode.Parent != null)
            {
                oldCatogoryId = ((NodeTag)sourceNode.Parent.Tag).SystemId;
            }

            // The clone is appended to the target's children before the original goes away, so the
            // subtree is never absent from the tree.
            targetNode.Nodes.Insert(targetNode.Nodes.Count, copyNode);
            _sourceNode.Remove();

            // Add new Categorisation
            NodeTag rootTag = targetNode.GetRoot().Tag as NodeTag;

            // The scheme tag is taken from the target's root, so the new categorisation is
            // recorded under the target's scheme.
            this.AddDataFlowUnderCategory(oldCatogoryId, sourceNodeTag, targetNodeTag, rootTag, true);

            ((NodeTag)copyNode.Tag).Parent = targetNodeTag;
        }

        /// <summary>
        /// Handler for "Move Under": the dragged category becomes a child of the sibling it was
        /// dropped on.
        /// </summary>
        private void OnCmClickMoveUnder(object sender, EventArgs e)
        {
		    TreeNode sourceNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[0];
		    TreeNode targetNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[1];
		    TreeNode copyNode = (TreeNode)((object[])((MenuItem)sender).Parent.Tag)[2];
		    NodeTag sourceNodeTag = (NodeTag)sourceNode.Tag;
		    NodeTag targetNodeTag = (NodeTag)targetNode.Tag;

		    // Categories are kept ahead of dataflows, so the clone goes in at the first dataflow
		    // child of the target.
		    var index = GetPositionAfterDataflow(targetNode);
            targetNode.Nodes.Insert(index, copyNode);
		    _sourceNode.Remove();
		    AddCategoryUnderCategory(sourceNodeTag.SystemId, targetNodeTag.SystemId, targetNodeTag.GetRoot().SystemId);
		    this.treeView1.Invalidate();
		    // Mirrors the move in the SDMX objects last; it reads sourceNodeTag.Parent, which
		    // still names the old parent because only the clone's tag has been changed.
		    MoveCategoryNode(copyNode, sourceNodeTag, targetNodeTag);
	    }

	    /// <summary>
	    /// Returns false when moving a category into another scheme would clash on Id; moves within
	    /// the same scheme always return true without checking.
	    /// </summary>
	    private bool CheckIfMoveIsValid(NodeTag sourceNodeTag, TreeNode targetNode)
	    {
		    var targetCategoryScheme = targetNode.GetRoot();
		    var sourceCategoryScheme = sourceNodeTag.GetRoot();
		    // Compares the target's root tag with the source tag's root; NodeTag has no Equals
		    // override, so this is a reference comparison.
		    if (!Equals((NodeTag)targetCategoryScheme.Tag, sourceCategoryScheme))
		    {
				// Finds the tree node that carries this exact tag instance; if none does, the move
				// is refused.
				var matchingNode = targetNode.TreeView.Nodes.FindFirstNode(node => sourceNodeTag.Equals(node.Tag));
			    if (matchingNode == null)
			    {
				    return false;//nothing found
			    }
				// iterate recursively and search every children for a Category with the same id as the source
			    TreeNodeCollection checkAgainst = targetCategoryScheme.Nodes;
			    // The stack starts with the matching node's direct children plus the source tag
			    // itself; popped tags do not push their own children.
			    var q = new Stack<NodeTag>(matchingNode.Nodes.Cast<TreeNode>().Where(node => node.Tag is NodeTag).Select(node => node.Tag).Cast<NodeTag>());
			    q.Push(sourceNodeTag);
			    while (q.Count > 0)
			    {
				    var currentNodeTag = q.Pop();
					// A match is any node under the target scheme whose tag Id equals the popped
					// tag's Id, compared by string value.
					var matchedNode = checkAgainst.FindFirstNode(node =>  node.Tag is NodeTag && currentNodeTag.Id.Equals(((NodeTag)node.Tag).Id));
				    if (matchedNode != null)
				    {
					    return false;
				    }
			    }
		    }
		    return true;
	    }
        /// <summary>
        /// The first dataflow node seen for a name is stored and gets image 1. Each later node with
        /// that name sets both itself and the stored node to 4, so with three occurrences all three
        /// end up at 4. Every node must carry a NodeTag.
        /// </summary>
        private void RefreshDataflowIconsRecursive(TreeNode node, IDictionary<string, TreeNode> dataflowNodes)
        {
            if (((NodeTag)node.Tag).NodeType == CategoryTreeNodeType.Dataflow)
            {
                var key = node.Name;
                if (dataflowNodes.TryGetValue(key, out TreeNode found))
                {
                    found.ImageIndex = 4;
                    found.SelectedImageIndex = 4;
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 4;
                }
                else
                {
                    dataflowNodes.Add(key, node);
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                }
            }

            foreach (TreeNode n in node.Nodes)
            {
                this.RefreshDataflowIconsRecursive(n, dataflowNodes);
            }
        }

        /// <summary>
        /// Walks up the target's ancestors. For source A and target A/B/C, C's parent B is not A,
        /// so it recurses to B, whose parent is A, and returns true; a target equal to the source
        /// returns false.
        /// </summary>
        private bool TargetNodeIsChildOfSourceNode(TreeNode sourceNode, TreeNode targetNode)
        {
            return targetNode.Parent != null && (targetNode.Parent.Equals(sourceNode) || TargetNodeIsChildOfSourceNode(sourceNode, targetNode.Parent));
        }

        /// <summary>
        /// The drop decides the operation from the pair of node types (source, target) and from how
        /// the two nodes are placed in the tree.
        /// </summary>
        private void treeView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (this.AllowDragNDrop == false)
            {
                return;
            }
            if (e.Data == null)
            {
                return;
            }

            if (!(e.Data.GetData(typeof(NodeTag)) is NodeTag))
            {
                return;
            }

            // Drag coordinates are in screen space; they must be converted to the tree's client
            // space before GetNodeAt can hit-test.
            Point point = this.treeView1.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = this.treeView1.GetNodeAt(point);
            NodeTag targetNodeTag = targetNode?.Tag as NodeTag;
            NodeTag sourceNodeTag = e.Data.GetData(typeof(NodeTag)) as NodeTag;

            if (targetNodeTag == null || sourceNodeTag == null)
            {
                return;
            }
            // A scheme can only be dropped on another scheme; other sources may still target
            // schemes.
            if (sourceNodeTag.NodeType == CategoryTreeNodeType.CategoryScheme && targetNodeTag.NodeType != CategoryTreeNodeType.CategoryScheme)
            {
                return;
            }
            if (targetNodeTag.NodeType == CategoryTreeNodeType.None
                && !(targetNodeTag.NodeType == CategoryTreeNodeType.None
                     && sourceNodeTag.NodeType == CategoryTreeNodeType.Dataflow))
            {
                //The only possibility when target node type is none (in the treeView it is Mapping Sets),
                //is when the dragged tag is dataflow and the user wants to uncategorize it
                return;
            }

            // Each nested check below lets the drop through unless one forbidden case holds: a
            // dataflow target under a None-type parent, a category or scheme onto a dataflow, a
            // dataflow onto a scheme, a category onto its current parent category or scheme, a
            // category onto its own descendant, a dataflow onto its own category, or any node onto
            // itself.
            if (sourceNodeTag.NodeType != CategoryTreeNodeType.None)
            {

                // Check if the target node is a CategoryScheme in the end
                // If the dragged tag is not a dataflow.
                // Also you can't drag a dataflow from a non category.
                if (targetNodeTag.NodeType != CategoryTreeNodeType.Dataflow
                    || ((NodeTag)targetNode.Parent.Tag).NodeType != CategoryTreeNodeType.None
                    )
                {
                    // Dataflow can only be put under a category
                    if (targetNodeTag.NodeType != CategoryTreeNodeType.Dataflow
                        || sourceNodeTag.NodeType != CategoryTreeNodeType.Category
                            && sourceNodeTag.NodeType != CategoryTreeNodeType.CategoryScheme
                        )
                    {
                        // Can't drag dataflow to CategoryScheme
                        if (sourceNodeTag.NodeType != CategoryTreeNodeType.Dataflow
                            || targetNodeTag.NodeType != CategoryTreeNodeType.CategoryScheme)
                        {
                            // cannot move a category to a scheme
                            if (sourceNodeTag.NodeType != CategoryTreeNodeType.Category
                                || targetNodeTag.NodeType != CategoryTreeNodeType.Category
                                || !this._sourceNode.Parent.Equals(targetNode))
                            {
                                // Cannot move a node under itself
                                if (sourceNodeTag.NodeType != CategoryTreeNodeType.Category
                                    || targetNodeTag.NodeType != CategoryTreeNodeType.Category
                                    || !this.TargetNodeIsChildOfSourceNode(this._sourceNode, targetNode))
                                {
                                    // Cannot move a Category to a CategoryScheme that is parent to it
                                    if (sourceNodeTag.NodeType != CategoryTreeNodeType.Category
                                        || targetNodeTag.NodeType != CategoryTreeNodeType.CategoryScheme
                                        || !this._sourceNode.Parent.Equals(targetNode))
                                    {
                                        // Cannot move a dataflow to a Category that is parent to it
                                        if (sourceNodeTag.NodeType != CategoryTreeNodeType.Dataflow
                                            || targetNodeTag.NodeType != CategoryTreeNodeType.Category
                                            || !this._sourceNode.Parent.Equals(targetNode))
                                        {
                                            // Cannot move a node under itself
                                            if (!this._sourceNode.Equals(targetNode))
                                            {
                                                // The subtree is cloned before any branch runs, so
                                                // each branch can insert the copy and then remove
                                                // the original; the context-menu branches hand this
                                                // same clone to their handlers.
                                                TreeNode copyNode = this.CloneTreeNode(this._sourceNode);
                                                // Schemes are top-level nodes, so reordering works
                                                // on treeView1.Nodes, using the same before/after
                                                // rule as a sibling reorder.
                                                if (targetNodeTag.NodeType == CategoryTreeNodeType.CategoryScheme
                                                    && sourceNodeTag.NodeType == CategoryTreeNodeType.CategoryScheme)
                                                {
                                                    // Categoryscheme
                                                    if (this._sourceNode.Index > targetNode.Index)
                                                    {
                                                        this.treeView1.Nodes.Insert(targetNode.Index, copyNode);
                                                    }
                                                    else
                                                    {
                                                        this.treeView1.Nodes.Insert(targetNode.Index + 1, copyNode);
                                                    }
                                                    this._sourceNode.Remove();

                                                    // All root schemes are renumbered from 0 in their
                                                    // new display order, and the full map is written
                                                    // back.
                                                    long count = 0;
                                                    Dictionary<long, long> idsAndOrders = new Dictionary<long, long>();
                                                    foreach (TreeNode node in this.treeView1.Nodes)
                                                    {
                                                        if (node.Tag is NodeTag && ((NodeTag)node.Tag).NodeType == CategoryTreeNodeType.CategoryScheme)
                                                        {
                                                            idsAndOrders.Add(((NodeTag)node.Tag).SystemId, count);
                                                            count++;
                                                        }
                                                    }
                                                    this.ChangeCategoryschemeOrdersInDB(idsAndOrders);
                                                }
                                                else if (sourceNodeTag.NodeType == CategoryTreeNodeType.Dataflow
                                                         && targetNodeTag.NodeType == CategoryTreeNodeType.Dataflow
                                                         && targetNode.Parent.Equals(this._sourceNode.Parent))
                                                {
                                                    // Dataflow under the same ctegory
                                                    long CategoryId = ((NodeTag)this._sourceNode.Parent.Tag).SystemId;
                                                    // For a dataflow dropped on a sibling dataflow, the
                                                    // same rule applies: insert before the target when
                                                    // coming from below, after it when coming from
                                                    // above.
                                                    if (this._sourceNode.Index > targetNode.Index)
                                                    {
                                                        targetNode.Parent.Nodes.Insert(targetNode.Index, copyNode);
                                                    }
                                                    else
                                                    {
                                                        targetNode.Parent.Nodes.Insert(targetNode.Index + 1, copyNode);
                                                    }
                                                    // CloneTreeNode does not copy NodeFont, so the
                                                    // source's font is carried over here.
                                                    copyNode.NodeFont = this._sourceNode.NodeFont;
                                                    this._sourceNode.Remove();

                                                    // Only dataflow siblings are numbered; category
                                                    // children of the same category are skipped when
                                                    // counting positions.
                                                    long count = 0;
                                                    Dictionary<long, long> idsAndOrders = new Dictionary<long, long>();
                                                    foreach (TreeNode node in targetNode.Parent.Nodes)
                                                    {
                                                        if (node.Tag is NodeTag && ((NodeTag)node.Tag).NodeType == CategoryTreeNodeType.Dataflow)
                                                        {
                                                            idsAndOrders.Add(((NodeTag)node.Tag).SystemId, count);
                                                            count++;
                                                        }
                                                    }
                                                    // CategoryId was read from the source's parent
                                                    // before the source was removed.
                                                    this.ChangeDataflowOrdersInDB(idsAndOrders, CategoryId);
                                                }
                                                else
                                                {
                                                    // Category under same category
                                                    if (sourceNodeTag.NodeType == CategoryTreeNodeType.Category
                                                        && targetNodeTag.NodeType == CategoryTreeNodeType.Category
                                                        && this._sourceNode.Parent.Equals(targetNode.Parent))
                                                    {
                                                        // A category dropped on a sibling is ambiguous (nest
                                                        // it or reorder it), so the user chooses and the
                                                        // drop returns without invalidating; the handlers
                                                        // redraw.
                                                        ContextMenu contextMenu = new ContextMenu();
                                                        contextMenu.MenuItems.Add("Move Under", new EventHandler(this.OnCmClickMoveUnder));
                                                        contextMenu.MenuItems.Add("Change Position", new EventHandler(this.OnCmClickChangePosition));
                                                        // The menu handlers read [source, target, copy] from
                                                        // this Tag by position. Set first: on Mono, Show runs the click.
                                                        contextMenu.Tag = new object[] { this._sourceNode, targetNode, copyNode };
                                                        contextMenu.Show(this, this.PointToClient(Cursor.Position));
                                                        return;
                                                    }
                                                    // Category under other category
                                                    if (sourceNodeTag.NodeType == CategoryTreeNodeType.Category
                                                        && targetNodeTag.NodeType == CategoryTreeNodeType.Category)
                                                    {
										                // Checked before anything changes, so a refused move
										                // leaves both the tree and the store untouched.
										                if (!CheckIfMoveIsValid(sourceNodeTag,targetNode)) {
											                MessageBox.Show("Cannot move Category because a category with the same ID already exists", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
											                return;
										                }

                                                        // The clone is placed before the target's first
                                                        // dataflow child, keeping subcategories above
                                                        // dataflows.
                                                        int index = GetPositionAfterDataflow(targetNode);
                                                        targetNode.Nodes.Insert(index, copyNode);
                                                        this._sourceNode.Remove();

                                                        this.AddCategoryUnderCategory(
                                                            sourceNodeTag.SystemId,
                                                            targetNodeTag.SystemId,
                                                            targetNodeTag.GetRoot().SystemId);
                                                        MoveCategoryNode(copyNode, sourceNodeTag, targetNodeTag);
                                                    }
                                                    else if (sourceNodeTag.NodeType == CategoryTreeNodeType.Dataflow
                                                        && targetNodeTag.NodeType == CategoryTreeNodeType.Category)
                                                    {
                                                        // The duplicate check compares SystemId only among
                                                        // the target's direct dataflow children.
                                                        foreach (TreeNode n in targetNode.Nodes)
                                                        {
                                                            if (n.Tag is NodeTag
                                                                && (n.Tag as NodeTag).NodeType
                                                                == CategoryTreeNodeType.Dataflow
                                                                && (n.Tag as NodeTag).SystemId == sourceNodeTag.SystemId)
                                                            {
                                                                MessageBox.Show(
                                                                    "This dataflow already exists in that category.");
                                                                return;
                                                            }
                                                        }
                                                        // When the dataflow sits under a None-type node it
                                                        // has no category to keep, so it is moved directly
                                                        // with no menu.
                                                        if (this._sourceNode.Parent != null
                                                            && this._sourceNode.Parent.Tag != null
                                                            && this._sourceNode.Parent.Tag is NodeTag
                                                            && (this._sourceNode.Parent.Tag as NodeTag)
                                                            .NodeType == CategoryTreeNodeType.None)
                                                        {
                                                            long oldCategoryId = -1;
                                                            if (this._sourceNode.Parent != null)
                                                            {
                                                                oldCategoryId = ((NodeTag)this._sourceNode.Parent.Tag).SystemId;
                                                            }

                                                            // The clone is appended at the end of the target
                                                            // category's children.
                                                            targetNode.Nodes.Insert(targetNode.Nodes.Count, copyNode);
                                                            copyNode.NodeFont = this._sourceNode.NodeFont;
                                                            this._sourceNode.Remove();

                                                            // Add new Categorisation
                                                            NodeTag rootTag = targetNode.GetRoot().Tag as NodeTag;

                                                            // removeold true with the None parent's SystemId as
                                                            // the old id.
                                                            this.AddDataFlowUnderCategory(
                                                                oldCategoryId,
                                                                sourceNodeTag,
                                                                targetNodeTag,
                                                                rootTag,
                                                                true);
                                                        }
                                                        else
                                                        {
                                                            // A dataflow that is already in a category may be
                                                            // moved or copied; the choice is deferred to
                                                            // OnCmClickMove or OnCmClickCopy.
                                                            ContextMenu contextMenu = new ContextMenu();
                                                            contextMenu.MenuItems.Add("Move", new EventHandler(this.OnCmClickMove));
                                                            contextMenu.MenuItems.Add("Copy", new EventHandler(this.OnCmClickCopy));
                                                            contextMenu.Tag = new object[] { this._sourceNode, targetNode, copyNode };
                                                            contextMenu.Show(this, this.PointToClient(Cursor.Position));
                                                            return;
                                                        }
                                                    }
                                                    else if (sourceNodeTag.NodeType == CategoryTreeNodeType.Category
                                                             && targetNodeTag.NodeType == CategoryTreeNodeType.CategoryScheme)
                                                    {
										                // Same Id check as a move into a category, since the
										                // scheme may belong to a different root.
										                if (!CheckIfMoveIsValid(sourceNodeTag,targetNode)) {
											                MessageBox.Show("Cannot move Category because a category with the same ID already exists", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
											                return;
										                }
                                                        // A category moved to the top level of a scheme is
                                                        // appended after all existing children.
                                                        targetNode.Nodes.Insert(targetNode.Nodes.Count, copyNode);
                                                        this._sourceNode.Remove();

                                                        // Only the category and target scheme ids go to the
                                                        // store; no parent category is involved.
                                                        this.AddCategoryUnderCategoryScheme(
                                                            sourceNodeTag.SystemId,
                                                            targetNodeTag.SystemId);
                                                        MoveCategoryNode(copyNode, sourceNodeTag, targetNodeTag);
                                                    }
                                                    else if (sourceNodeTag.NodeType == CategoryTreeNodeType.Dataflow
                                                             && targetNodeTag.NodeType == CategoryTreeNodeType.None)
                                                    {
                                                        // Dropping on a None node uncategorises the
                                                        // dataflow; its current parent is taken as the old
                                                        // category.
                                                        long oldCategoryId = ((NodeTag)this._sourceNode.Parent.Tag).SystemId;
                                                        // With two or more categorisations only a message is
                                                        // shown and nothing moves; with zero or one the node
                                                        // is moved.
                                                        if (this.CategorisationManager.NumberOfCategorisation(sourceNodeTag.SystemId) >= 2)
                                                        {
                                                            MessageBox.Show("The dataflow you want to uncategorized, exists more than once in the tree.");
                                                        }
                                                        else
                                                        {
                                                            targetNode.Nodes.Insert(targetNode.Nodes.Count, copyNode);
                                                            copyNode.NodeFont = this._sourceNode.NodeFont;
                                                            this._sourceNode.Remove();

                                                            // Null category and scheme tags with removeold true
                                                            // ask the manager to drop the old categorisation
                                                            // without adding one.
                                                            this.AddDataFlowUnderCategory(oldCategoryId, sourceNodeTag, null, null, true);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Any other type pair is ignored, and the clone is
                                                        // discarded without ever being inserted.
                                                        return;
                                                    }
                                                }
                                                // Redraws once after any branch that changed the
                                                // tree.
                                                this.treeView1.Invalidate();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first dataflow child, or the child count if there is none:
        /// [Cat1, Cat2, DF1] gives 2, [Cat1] gives 1, and no children gives 0.
        /// </summary>
        private static int GetPositionAfterDataflow(TreeNode targetNode)
        {
            int index = 0;

            foreach (TreeNode node in targetNode.Nodes)
            {
                var tag = node.Tag as NodeTag;
                if (tag != null && tag.NodeType == CategoryTreeNodeType.Dataflow)
                {
                    break;
                }

                index++;
            }

            return index;
        }

        /// <summary>
        /// Sets only the cursor feedback; DragDrop checks AllowDragNDrop again independently.
        /// </summary>
        private void treeView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (this.AllowDragNDrop)
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Move;
            }
            else
            {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
        }

        /// <summary>
        /// Starts a drag only when enabled, recording the node first so DragDrop can find it.
        /// </summary>
        private void treeView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            if (this.AllowDragNDrop)
            {
                this._sourceNode = (TreeNode)e.Item;
                // The NodeTag is the drag data, which DragDrop reads back with
                // GetData(typeof(NodeTag)); Move and Copy are both offered.
                this.DoDragDrop(((TreeNode)e.Item).Tag, System.Windows.Forms.DragDropEffects.Move | System.Windows.Forms.DragDropEffects.Copy);
            }
        }
    }
}

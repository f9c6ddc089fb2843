/*
 * Extends the category and dataflow tree with checkboxes that show and edit which categories and
 * dataflows are selected. While nodes are added, categories whose system id is in Categories and
 * dataflows with a matching DF_ID row in DataFlows start checked, and scheme or untyped nodes are
 * greyed out. After population, every checked node greys out its category and dataflow
 * descendants, and later user checks grey or restore them the same way. Grey nodes cannot be
 * checked because BeforeCheck cancels the change, and CheckedNodes walks the whole tree to collect
 * the tags of checked nodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;




namespace org.ralralor.ma.gui.userControls.structure.Tree
{
    public class UserCategoryTree : CategoryDataflowTree
    {
        private readonly Color _inactiveColor = Color.Gray;

        /// <summary>
        /// Categories and DataFlows are read while nodes are added, so they must be set before the
        /// tree is populated to affect the initial checks.
        /// </summary>
        private ISet<long> _categories;

        private DataTable _dataFlows;

        public UserCategoryTree() : base()
        {
            _categories = new HashSet<long>();
            _dataFlows = new DataTable();
            treeView1.CheckBoxes = true;
            treeView1.AfterCheck += TreeView1AfterCheck;
            treeView1.BeforeCheck += TreeView1BeforeCheck;
        }

        public ISet<long> Categories
        {
            get
            {
                return _categories;
            }

            set
            {
                _categories = value;
            }
        }

        public List<NodeTag> CheckedNodes
        {
            get
            {
                return GetCheckedNodes();
            }
        }

        public DataTable DataFlows
        {
            get
            {
                return _dataFlows;
            }

            set
            {
                _dataFlows = value;
            }
        }

        protected override void OnAddedNode(CategoryTreeEventArgs e)
        {
            base.OnAddedNode(e);
            TreeNode node = e.Node;
            var nodeTag = node.Tag as NodeTag;
            if (nodeTag == null)
            {
                return;
            }

            switch (e.NodeTag.NodeType)
            {
                case CategoryTreeNodeType.Category:
                    {
                        if (_categories.Contains(nodeTag.SystemId))
                        {
                            node.Checked = true;
                        }

                        break;
                    }

                case CategoryTreeNodeType.CategoryScheme:
                case CategoryTreeNodeType.None:
                    {
                        // SetInactive also unchecks, so schemes and untyped nodes stay unchecked
                        // and, being grey, can never be checked by the user.
                        SetInactive(node);
                        break;
                    }

                case CategoryTreeNodeType.Dataflow:
                    {
                        // Builds a DataTable filter such as "DF_ID = 42", so the table must have a
                        // DF_ID column that is comparable with a number.
                        if (_dataFlows.Select("DF_ID = " + nodeTag.SystemId).Length > 0)
                        {
                            node.Checked = true;
                        }

                        break;
                    }
            }
        }

        protected override void OnTreePopulateCompleted()
        {
            base.OnTreePopulateCompleted();
            // Only roots are visited here; InitializeActiveInactive descends on its own.
            foreach (TreeNode node in treeView1.Nodes)
            {
                InitializeActiveInactive(node);
            }
        }

        private static void SetActive(TreeNode n)
        {
            // Restores plain black rather than any earlier colour of the node.
            n.ForeColor = Color.Black;
        }

        private List<NodeTag> GetCheckedNodes()
        {
            var checkedNodes = new List<NodeTag>();
            // Collects depth-first, each parent before its descendants; the casts assume every
            // node's Tag is a NodeTag.
            foreach (TreeNode node in treeView1.Nodes)
            {
                if (node.Checked)
                {
                    checkedNodes.Add((NodeTag)node.Tag);
                }

                checkedNodes.AddRange(GetCheckedNodes(node));
            }

            return checkedNodes;
        }

        private IEnumerable<NodeTag> GetCheckedNodes(TreeNode node)
        {
            var checkedNodes = new List<NodeTag>();
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Checked)
                {
                    var tag = (NodeTag)childNode.Tag;
                    checkedNodes.Add(tag);
                }

                checkedNodes.AddRange(GetCheckedNodes(childNode));
            }

            return checkedNodes;
        }

        /// <summary>
        /// Stops at the first checked node on each branch, because greying its descendants also
        /// unchecks them.
        /// </summary>
        private void InitializeActiveInactive(TreeNode node)
        {
            // init treeview based on checked nodes
            if (node.Checked)
            {
                SetDesendantNodesActiveInactive(node, true);
                return;
            }

            foreach (TreeNode childNode in node.Nodes)
            {
                InitializeActiveInactive(childNode);
            }
        }

        /// <summary>
        /// Only category and dataflow nodes change colour, but the recursion still passes through
        /// other node types to reach their children.
        /// </summary>
        private void SetDesendantNodesActiveInactive(TreeNode node, bool deactivate)
        {
            foreach (TreeNode child in node.Nodes)
            {
                var tag = (NodeTag)child.Tag;
                if (tag.NodeType == CategoryTreeNodeType.Category)
                {
                    if (deactivate)
                    {
                        SetInactive(child);
                    }
                    else
                    {
                        SetActive(child);
                    }
                }

                if (tag.NodeType == CategoryTreeNodeType.Dataflow)
                {
                    if (deactivate)
                    {
                        SetInactive(child);
                    }
                    else
                    {
                        SetActive(child);
                    }
                }

                SetDesendantNodesActiveInactive(child, deactivate);
            }
        }

        private void SetInactive(TreeNode n)
        {
            n.Checked = false;
            n.ForeColor = _inactiveColor;
        }

        private void TreeView1AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Changing Checked in code raises AfterCheck with action Unknown, so this filter keeps
            // SetInactive's own unchecking from cascading again; unchecking a node makes its
            // descendants active again.
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
            {
                SetDesendantNodesActiveInactive(e.Node, e.Node.Checked);
            }
        }

        private void TreeView1BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Colour doubles as the inactive flag, so a check attempt on any grey node is
            // cancelled.
            if (e.Node.ForeColor == _inactiveColor)
            {
                e.Cancel = true;
            }
        }
    }
}

using System.Collections.Generic;
using System.Windows.Forms;

namespace org.ralralor.ma.gui.userControls.structure.Tree
{
    /// <summary>
    /// Tree that allows the attachment of dataflows to categories
    /// </summary>
    public class AttachToCategoryTree : CategoryTree
    {
        public AttachToCategoryTree()
        {
            this.treeView1.CheckBoxes = true;
            // System IDs of the categories to pre-check. They are read only as each node is added,
            // so the set must be filled before the tree loads. Changing it later does not update
            // existing nodes.
            this.Categories = new HashSet<long>();
        }

        private const int TV_FIRST = 0x1100; // TreeView messages

        /// <summary>
        /// With TVIF_STATE, the control reads only the state and stateMask fields of the item.
        /// </summary>
        private const int TVIF_STATE = 0x8;

        /// <summary>
        /// Selects the state image index bits, which hold the checkbox image.
        /// </summary>
        private const int TVIS_STATEIMAGEMASK = 0xF000;

        /// <summary>
        /// 0x1100 + 63 = 0x113F is the wide-character set-item message. It matches CharSet.Auto
        /// marshalling lpszText as Unicode.
        /// </summary>
        private const int TVM_SETITEM = TV_FIRST + 63;

        /// <summary>
        /// Gets or sets the categories.
        /// </summary>
        /// <value>
        /// The categories.
        /// </value>
        public ISet<long> Categories { get; set; }

        /// <summary>
        /// Gets the checked nodes.
        /// </summary>
        /// <value>
        /// The checked nodes.
        /// </value>
        public List<NodeTag> CheckedNodes
        {
            get
            {
                return this.GetCheckedNodes();
            }
        }

        /// <summary>
        /// Hides the check box of category scheme nodes and checks the selected categories.
        /// </summary>
        /// <param name="e">
        /// The <see cref="CategoryTreeEventArgs"/> with the node and its tag.
        /// </param>
        protected override void OnAddedNode(CategoryTreeEventArgs e)
        {
            base.OnAddedNode(e);
            TreeNode treeNode = e.Node;
            var nodeTag = e.NodeTag;
            switch (nodeTag.NodeType)
            {
                case CategoryTreeNodeType.CategoryScheme:
                    // Scheme nodes return here, so they are never pre-checked.
                    this.HideCheckBox(this.treeView1, treeNode);
                    return;
                case CategoryTreeNodeType.Category:
                    // Matched by SystemId, not by the SDMX ID.
                    if (this.Categories.Contains(nodeTag.SystemId))
                    {
                        treeNode.Checked = true;
                    }
                    return;
            }
        }

        /// <summary>
        /// Gets the checked nodes.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        /// <returns>
        /// The checked nodes.
        /// </returns>
        private List<NodeTag> GetCheckedNodes(TreeNode node)
        {
            var checkedNodesList = new List<NodeTag>();
            // Depth-first, parent before its descendants. Children are searched even when the
            // parent is unchecked.
            foreach (TreeNode aNode in node.Nodes)
            {
                if (aNode.Checked)
                {
                    // Every node's Tag must be a NodeTag, or this cast throws
                    // InvalidCastException.
                    var nodeTag = (NodeTag)aNode.Tag;
                    checkedNodesList.Add(nodeTag);
                }

                checkedNodesList.AddRange(this.GetCheckedNodes(aNode));
            }

            return checkedNodesList;
        }

        /// <summary>
        /// Gets checked nodes.
        /// </summary>
        /// <returns>
        /// The checked nodes.
        /// </returns>
        private List<NodeTag> GetCheckedNodes()
        {
            var checkedNodes = new List<NodeTag>();

            //// Iterate through root Nodes
            foreach (TreeNode aNode in this.treeView1.Nodes)
            {
                // Roots are handled here because the recursive overload only visits child nodes.
                if (aNode.Checked)
                {
                    checkedNodes.Add((NodeTag)aNode.Tag);
                }

                checkedNodes.AddRange(this.GetCheckedNodes(aNode));
            }

            return checkedNodes;
        }

        /// <summary>
        /// Do hide the check box.
        /// </summary>
        /// <param name="tvw">
        /// The Tree View
        /// </param>
        /// <param name="node">
        /// The node.
        /// </param>
        private void HideCheckBox(TreeView tvw, TreeNode node)
        {
            // A state of 0 under the state image mask clears the image index, so the node draws no
            // checkbox.
            var tvi = new TVITEM
                          {
                              hItem = node.Handle,
                              mask = TVIF_STATE,
                              stateMask = TVIS_STATEIMAGEMASK,
                              state = 0
                          };

            // The message result is ignored.
            SendMessage(tvw.Handle, TVM_SETITEM, System.IntPtr.Zero, ref tvi);
        }

        #region Imports

        /// <summary>
        /// Send Message
        /// TreeView_SetItem
        /// </summary>
        /// <param name="hWnd">
        /// The window handle.
        /// </param>
        /// <param name="msg">
        /// The message.
        /// </param>
        /// <param name="wParam">
        /// The w Param.
        /// </param>
        /// <param name="lParam">
        /// The l Param.
        /// </param>
        /// <returns>
        /// The result of the message.
        /// </returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, int msg, System.IntPtr wParam, ref TVITEM lParam);

        #endregion

        /// <summary>
        /// Tree View Item. 
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 8)]
        private struct TVITEM
        {
            /// <summary>
            /// Field order and the Pack = 8 layout must match the native TVITEM structure, or the
            /// control reads the wrong fields.
            /// </summary>
            public int mask;

            public System.IntPtr hItem;

            public int state;

            public int stateMask;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string lpszText;

            public int cchTextMax;

            public int iImage;

            public int iSelectedImage;

            public int cChildren;

            /// <summary>
            /// Left unset; the mask does not include the param flag, so the control ignores it.
            /// </summary>
            public System.IntPtr lParam;
        }
    }
}

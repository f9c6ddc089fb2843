using System;
using System.Windows.Forms;
using org.ralralor.ma.gui.userControls.structure.Tree;

namespace org.ralralor.ma.Extension
{
    /// <summary>
    /// Walks of tree nodes and of the <see cref="NodeTag"/> parent chain.
    /// </summary>
    public static class TreeExtension
    {
        /// <summary>The top-level node above <paramref name="node"/>, or the node itself.</summary>
        public static TreeNode GetRoot(this TreeNode node)
        {
            while (node.Parent != null)
            {
                node = node.Parent;
            }

            return node;
        }

        /// <summary>The last tag of the <see cref="NodeTag.Parent"/> chain, or the tag itself.</summary>
        public static NodeTag GetRoot(this NodeTag tag)
        {
            while (tag.Parent != null)
            {
                tag = tag.Parent;
            }

            return tag;
        }

        /// <summary>The first tag of <paramref name="nodeType"/> from the tag up its parents, or null.</summary>
        public static NodeTag GetRoot(this NodeTag tag, CategoryTreeNodeType nodeType)
        {
            while (tag != null && tag.NodeType != nodeType)
            {
                tag = tag.Parent;
            }

            return tag;
        }

        /// <summary>The first node, depth first, that matches <paramref name="predicate"/>, or null.</summary>
        public static TreeNode FindFirstNode(this TreeNodeCollection nodes, Func<TreeNode, bool> predicate)
        {
            foreach (TreeNode node in nodes)
            {
                var found = predicate(node) ? node : node.Nodes.FindFirstNode(predicate);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>Runs <paramref name="action"/> on every node of the tree, parents first.</summary>
        public static void ApplyActionToAllNodes(this TreeView treeView, Action<TreeNode> action)
        {
            ApplyActionToAllNodes(treeView.Nodes, action);
        }

        private static void ApplyActionToAllNodes(TreeNodeCollection nodes, Action<TreeNode> action)
        {
            foreach (TreeNode node in nodes)
            {
                action(node);
                ApplyActionToAllNodes(node.Nodes, action);
            }
        }
    }
}

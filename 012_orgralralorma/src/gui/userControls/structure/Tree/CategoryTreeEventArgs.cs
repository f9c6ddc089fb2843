/*
 * Event data for the category tree: each event carries the TreeNode and its NodeTag; the cancel
 * variant lets a handler veto the action, and the click variant adds the mouse button.
 */
using System.Windows.Forms;

namespace org.ralralor.ma.gui.userControls.structure.Tree
{
	public class CategoryTreeCancelEventArgs : CategoryTreeEventArgs
	{
		public CategoryTreeCancelEventArgs()
		{
		}

		public bool Cancel { get; set; }
	}


	public class CategoryTreeEventArgs : System.EventArgs
	{
		public TreeNode Node { get; set; }

		public NodeTag NodeTag { get; set; }
	}

	public class CategoryTreeNodeClickEventArgs : CategoryTreeEventArgs
	{
		public CategoryTreeNodeClickEventArgs()
		{
		}

		public MouseButtons Button { get; set; }
	}
}

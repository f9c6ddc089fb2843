/*
 * Delegate signatures for category tree events (cancelable, plain and node-click), each taking a
 * sender and its own argument type.
 */
namespace org.ralralor.ma.gui.userControls.structure.Tree
{
    public delegate void CategoryTreeCancelEventHandler(object sender, CategoryTreeCancelEventArgs args);

    public delegate void CategoryTreeEventHandler(object sender, CategoryTreeEventArgs args);

    public delegate void CategoryTreeNodeClickEventHandler(object sender, CategoryTreeNodeClickEventArgs args);
}

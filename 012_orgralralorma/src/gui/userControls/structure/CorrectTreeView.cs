/*
 * A TreeView that skips native handle creation once the control has been disposed.
 */
using System.Windows.Forms;

namespace org.ralralor.ma.gui.userControls.structure
{
    public class CorrectTreeView : TreeView
    {
        protected override void CreateHandle()
        {
            if (!base.IsDisposed)
            {
                base.CreateHandle();
            }
        }
    }
}

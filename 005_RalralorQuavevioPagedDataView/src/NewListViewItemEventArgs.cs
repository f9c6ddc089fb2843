namespace Ralralor.Quavevio.PagedDataView
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Event args used by the NewListViewItem event in <see cref="PagedListView"/>
    /// </summary>
    public class NewListViewItemEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewListViewItemEventArgs"/> class.
        /// </summary>
        /// <param name="item">The list view item just built.</param>
        public NewListViewItemEventArgs(ListViewItem item)
        {
            this.Item = item;
        }

        /// <summary>
        /// Gets the list view item just built.
        /// </summary>
        public ListViewItem Item { get; private set; }
    }
}

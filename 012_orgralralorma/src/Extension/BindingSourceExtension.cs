using System;
using System.Data;
using System.Windows.Forms;

namespace org.ralralor.ma.Extension
{
    /// <summary>
    /// Mono's BindingSource reads a relation of its parent BindingSource once (and not at all while
    /// initialising) and does not follow the parent's current row; this makes the child follow it.
    /// </summary>
    public static class BindingSourceExtension
    {
        /// <summary>
        /// Shows in <paramref name="child"/>, whose data source is a BindingSource of parent rows,
        /// the rows of <paramref name="relation"/> under the parent's current row.
        /// </summary>
        public static void FollowParentRow(this BindingSource child, string relation)
        {
            var parent = (BindingSource)child.DataSource;
            child.DataMember = string.Empty;
            EventHandler follow = (sender, e) =>
                {
                    var row = parent.Current as DataRowView;
                    child.DataSource = row == null || !row.Row.Table.ChildRelations.Contains(relation) ? null : row.CreateChildView(relation);
                };
            parent.CurrentChanged += follow;
            // Nor does it raise CurrentChanged when a filter empties the parent's list.
            parent.ListChanged += (sender, e) => { if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset) follow(sender, e); };
            follow(parent, EventArgs.Empty);
        }
    }
}

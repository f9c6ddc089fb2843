// Stand-in for the DgvFilterPopup DgvFilterManager: only the members this program calls.
namespace DgvFilterPopup
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Filters the rows of a DataGridView bound to a DataView (directly, through a DataTable or a
    /// BindingSource). A right click on a column header opens that column's filter; the row filter
    /// is <see cref="BaseFilter"/> AND every active column filter.
    /// </summary>
    public class DgvFilterManager
    {
        private readonly Dictionary<DataGridViewColumn, DgvTextBoxColumnFilter> _filters = new Dictionary<DataGridViewColumn, DgvTextBoxColumnFilter>();

        private DataGridView _grid;

        private string _baseFilter = string.Empty;

        /// <summary>Whether a column without a filter gets a text filter when its header is right-clicked.</summary>
        public bool AutoCreateFilters { get; set; } = true;

        /// <summary>A row filter expression always applied; empty for none.</summary>
        public string BaseFilter
        {
            get
            {
                return this._baseFilter;
            }

            set
            {
                this._baseFilter = value ?? string.Empty;
                this.ApplyFilter();
            }
        }

        public DataGridView DataGridView
        {
            get
            {
                return this._grid;
            }

            set
            {
                if (this._grid == value)
                {
                    return;
                }

                if (this._grid != null)
                {
                    this._grid.ColumnHeaderMouseClick -= this.GridColumnHeaderMouseClick;
                    this._grid.DataSourceChanged -= this.GridDataSourceChanged;
                    this._filters.Clear();
                }

                this._grid = value;
                if (value != null)
                {
                    value.ColumnHeaderMouseClick += this.GridColumnHeaderMouseClick;
                    value.DataSourceChanged += this.GridDataSourceChanged;
                    this.ApplyFilter();
                }
            }
        }

        /// <summary>Sets the filter of the grid column at the index.</summary>
        public DgvTextBoxColumnFilter this[int columnIndex]
        {
            set
            {
                this._filters[this._grid.Columns[columnIndex]] = value;
                this.ApplyFilter();
            }
        }

        private void GridDataSourceChanged(object sender, System.EventArgs e)
        {
            this.ApplyFilter();
        }

        private void GridColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.ColumnIndex < 0)
            {
                return;
            }

            DataGridViewColumn column = this._grid.Columns[e.ColumnIndex];
            DgvTextBoxColumnFilter filter;
            if (string.IsNullOrEmpty(column.DataPropertyName)
                || (!this._filters.TryGetValue(column, out filter) && !this.AutoCreateFilters))
            {
                return;
            }

            if (filter == null)
            {
                this._filters.Add(column, filter = new DgvTextBoxColumnFilter());
            }

            Rectangle header = this._grid.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            using (var form = new Form())
            {
                form.Text = column.HeaderText;
                form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                form.StartPosition = FormStartPosition.Manual;
                form.ShowInTaskbar = false;
                form.ClientSize = filter.Size;
                form.Location = this._grid.PointToScreen(new Point(header.Left, header.Bottom));
                form.AcceptButton = filter.FilterButton;
                form.Controls.Add(filter);
                DialogResult result = form.ShowDialog(this._grid.FindForm());
                form.Controls.Remove(filter);
                if (result == DialogResult.OK || result == DialogResult.No)
                {
                    filter.Active = result == DialogResult.OK;
                    this.ApplyFilter();
                }
            }
        }

        /// <summary>Sets the joined filter on the grid's BindingSource or DataView; drops filters of removed columns.</summary>
        private void ApplyFilter()
        {
            if (this._grid == null)
            {
                return;
            }

            var parts = new List<string>();
            if (this._baseFilter.Trim().Length > 0)
            {
                parts.Add("(" + this._baseFilter + ")");
            }

            foreach (KeyValuePair<DataGridViewColumn, DgvTextBoxColumnFilter> pair in this._filters.ToList())
            {
                // Mono: a column removed by Columns.Clear() keeps its DataGridView, so membership is asked of the grid.
                if (!this._grid.Columns.Contains(pair.Key))
                {
                    this._filters.Remove(pair.Key);
                }
                else if (pair.Value.Active && !string.IsNullOrEmpty(pair.Key.DataPropertyName))
                {
                    parts.Add(pair.Value.GetExpression(pair.Key.DataPropertyName));
                }
            }

            string filter = string.Join(" AND ", parts);
            var source = this._grid.DataSource as BindingSource;
            if (source != null)
            {
                source.Filter = filter.Length == 0 ? null : filter;
                return;
            }

            var listSource = this._grid.DataSource as IListSource;
            var view = this._grid.DataSource as DataView ?? (listSource == null ? null : listSource.GetList() as DataView);
            if (view != null)
            {
                view.RowFilter = filter;
            }
        }
    }
}

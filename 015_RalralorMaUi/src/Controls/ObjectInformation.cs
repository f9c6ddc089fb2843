namespace Ralralor.Ma.Ui.Controls
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Ralralor.Ma.Ui.Controls.Model;

    /// <summary>
    /// Shows the properties of an object, one titled section per <see cref="PropertyCategory"/>.
    /// </summary>
    public class ObjectInformation : UserControl
    {
        /// <summary>
        /// Two columns: property names, then values.
        /// </summary>
        private readonly TableLayoutPanel _table;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectInformation"/> class.
        /// </summary>
        public ObjectInformation()
        {
            this._table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            this._table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this._table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.Controls.Add(this._table);
        }

        /// <summary>
        /// Removes every property shown.
        /// </summary>
        public void Clear()
        {
            this._table.SuspendLayout();
            while (this._table.Controls.Count > 0)
            {
                this._table.Controls[0].Dispose();
            }

            this._table.RowStyles.Clear();
            this._table.RowCount = 0;
            this._table.ResumeLayout();
        }

        /// <summary>
        /// Shows the given categories in place of the current ones.
        /// </summary>
        /// <param name="categories">The categories in display order.</param>
        public void DisplayProperties(IList<PropertyCategory> categories)
        {
            this.Clear();
            this._table.SuspendLayout();
            foreach (var category in categories)
            {
                var title = new Label { Text = category.Name, AutoSize = true, Margin = new Padding(3, 9, 3, 3) };
                title.Font = new Font(title.Font, FontStyle.Bold);
                this.AddRow(title, null);
                foreach (var pair in category.Values)
                {
                    this.AddRow(
                        new Label { Text = pair.Key, AutoSize = true },
                        new Label { Text = pair.Value, AutoSize = true });
                }
            }

            this._table.ResumeLayout();
        }

        /// <summary>
        /// Appends a row; a row without a value spans both columns.
        /// </summary>
        private void AddRow(Control name, Control value)
        {
            int row = this._table.RowCount++;
            this._table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this._table.Controls.Add(name, 0, row);
            if (value == null)
            {
                this._table.SetColumnSpan(name, 2);
            }
            else
            {
                this._table.Controls.Add(value, 1, row);
            }
        }
    }
}

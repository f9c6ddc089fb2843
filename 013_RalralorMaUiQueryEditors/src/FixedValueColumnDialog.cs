/*
 * Builds a small fixed-size modal form in code that, on OK, either creates a new fixed-value
 * column on the table or updates the value of an existing one. Setting Column before the form is
 * shown switches it into edit mode: the name box becomes read-only and name validation is skipped.
 * In add mode, OkClick checks the name against the query's column ids and the table's column names
 * before it adds the column. A failed check shows a warning and leaves the form open.
 */
namespace Ralralor.Ma.Ui.QueryEditors
{
    using System;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using Ralralor.Ma.Model.Interface;
    using Ralralor.Ma.Ui.QueryEditors.Properties;

    /// <summary>
    /// Adds a column with a fixed value to a table, or edits the value of the column given in Column.
    /// </summary>
    public class FixedValueColumnDialog : BaseFormWithIcon, IFixedValueColumnDialog
    {
        private readonly IQueryMetadata _queryMetadata;

        private readonly ITableInstance _tableInstance;

        private readonly TextBox _name = new TextBox { Left = 90, Top = 12, Width = 200 };

        private readonly TextBox _value = new TextBox { Left = 90, Top = 40, Width = 200 };

        private IColumnInstance _column;

        public FixedValueColumnDialog(IQueryMetadata queryMetadata, ITableInstance tableInstance)
        {
            this._queryMetadata = queryMetadata;
            this._tableInstance = tableInstance;
            var ok = new Button { Text = "OK", Left = 134, Top = 72 };
            // Cancel closes the form through its own DialogResult. OK has none, so the form stays
            // open until OkClick sets DialogResult itself, which lets a failed check keep the
            // dialog up.
            var cancel = new Button { Text = "Cancel", Left = 215, Top = 72, DialogResult = DialogResult.Cancel };
            ok.Click += this.OkClick;
            this.Controls.AddRange(
                new Control[]
                {
                    new Label { Text = "Column name", Left = 8, Top = 15, Width = 80 }, this._name,
                    new Label { Text = Resources.LabelFixedValue, Left = 8, Top = 43, Width = 80 }, this._value, ok, cancel
                });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.ClientSize = new Size(300, 104);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.LabelAddFixedValue;
        }

        /// <summary>
        /// Sets the column to edit; its name stays as it is.
        /// </summary>
        public IColumnInstance Column
        {
            set
            {
                this._column = value;
                // The value is used at once, so the setter needs a non-null column.
                this._name.Text = value.Name;
                this._name.ReadOnly = true;
                this._value.Text = value.FixedValue;
                this.Text = Resources.LabelEditFixedValue;
            }
        }

        private void OkClick(object sender, EventArgs e)
        {
            // A null _column means add mode. After a successful add it holds the new column, so
            // the shared line below sets that column's value.
            if (this._column == null)
            {
                string name = this._name.Text.Trim();
                // The checks run in order and the first failure wins. An empty name fails first.
                // Next comes the pattern: a letter, then letters, digits or underscores, so "2x"
                // or "a-b" fail. Last is a case-insensitive clash with a query column id or a
                // table column name, so "Abc" clashes with "ABC".
                string error = name.Length == 0 ? Resources.ErrorFillColumnName
                    : !Regex.IsMatch(name, "^[A-Za-z][0-9A-Za-z_]*$") ? Resources.ErrorInvalidColumnName
                    : this._queryMetadata.ColumnInstances.Exists(c => string.Equals(c.ID, name, StringComparison.OrdinalIgnoreCase))
                      || this._tableInstance.ColumnInstances.Exists(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)) ? Resources.ErrorColumnAlreadyExists : null;
                if (error != null)
                {
                    MessageBox.Show(error, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                this._column = this._tableInstance.AddColumnInstance();
                this._column.ID = name;
                this._column.Name = name;
                this._column.Type = "fixed";
                this._column.IsFixedValue = true;
                this._column.IsReturned = true;
            }

            this._column.FixedValue = this._value.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}

// Stand-in for the DgvFilterPopup DgvTextBoxColumnFilter: only the members this program calls.
namespace DgvFilterPopup
{
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>A text condition on one column: contains, equals, differs from or starts with a value.</summary>
    public class DgvTextBoxColumnFilter : UserControl
    {
        internal readonly Button FilterButton = new Button { Text = "Filter", DialogResult = DialogResult.OK };

        internal bool Active;

        private readonly ComboBox _operator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        private readonly TextBox _value = new TextBox();

        public DgvTextBoxColumnFilter()
        {
            var removeButton = new Button { Text = "Remove", DialogResult = DialogResult.No };
            this._operator.Items.AddRange(new object[] { "contains", "=", "<>", "starts with" });
            this._operator.SelectedIndex = 0;
            this._operator.SetBounds(3, 3, 90, 21);
            this._value.SetBounds(97, 3, 150, 21);
            this.FilterButton.SetBounds(91, 30, 75, 23);
            removeButton.SetBounds(172, 30, 75, 23);
            this.Controls.AddRange(new Control[] { this._operator, this._value, this.FilterButton, removeButton });
            this.Size = new Size(250, 56);
        }

        /// <summary>The row filter condition on the column, compared as text.</summary>
        internal string GetExpression(string dataPropertyName)
        {
            string column = "Convert([" + dataPropertyName.Replace("\\", "\\\\").Replace("]", "\\]") + "], 'System.String')";
            string value = this._value.Text.Replace("'", "''");
            string pattern = Regex.Replace(value, @"[\*%\[\]]", "[$0]");
            switch (this._operator.SelectedIndex)
            {
                case 1:
                    return column + " = '" + value + "'";
                case 2:
                    return column + " <> '" + value + "'";
                case 3:
                    return column + " LIKE '" + pattern + "%'";
                default:
                    return column + " LIKE '%" + pattern + "%'";
            }
        }
    }
}

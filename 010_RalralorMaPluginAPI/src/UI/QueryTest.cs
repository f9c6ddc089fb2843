using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Ralralor.Ma.Ui;
using Ralralor.Ma.Ui.PreviewQuery;
using Ralralor.Sri.MappingStoreRetrieval.Extensions;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.PluginAPI.UI
{
    /// <summary>
    /// Runs a query against a dissemination database and shows its first rows.
    /// </summary>
    public class QueryTest : BaseFormWithIcon, IQueryTest
    {
        /// <summary>
        /// The most rows shown.
        /// </summary>
        private const int MaxRows = 100;

        /// <summary>
        /// The dissemination database.
        /// </summary>
        private readonly Database _database;

        /// <summary>
        /// The grid showing the rows.
        /// </summary>
        private readonly DataGridView _grid;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryTest"/> class.
        /// </summary>
        /// <param name="database">The dissemination database.</param>
        public QueryTest(Database database)
        {
            this._database = database;
            this._grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
                };
            this.Controls.Add(this._grid);
            this.Text = string.Format(CultureInfo.CurrentCulture, "Query preview (first {0} rows)", MaxRows);
            this.Size = new Size(800, 500);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Gets or sets the SQL query to preview.
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// Runs the query; a failure is shown to the user.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                this._grid.DataSource = this.ReadRows();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private DataTable ReadRows()
        {
            var table = new DataTable { Locale = CultureInfo.InvariantCulture };
            using (var connection = this._database.CreateConnection())
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = this.Query;
                    using (var reader = command.ExecuteReader())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                        }

                        var values = new object[reader.FieldCount];
                        while (table.Rows.Count < MaxRows && reader.Read())
                        {
                            reader.GetValues(values);
                            table.Rows.Add(values);
                        }

                        command.SafeCancel();
                    }
                }
            }

            return table;
        }
    }
}

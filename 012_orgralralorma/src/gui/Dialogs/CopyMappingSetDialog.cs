/*
 * Copies one mapping set of a dataflow with the same DSD into a new mapping set, and makes the new
 * set the target dataflow's mapping set. The constructor lists the candidate sources.
 * OkButtonClick checks the input and runs CopyMappingSet in one transaction. CopyMappingSet walks
 * the mapping tree from parent to child through the two CopyRows overloads. Each new parent key is
 * read back with LastKey before its children are copied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using org.ralralor.ma.store.maTableAdapters;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Copies the mapping set of another dataflow of the same DSD, with its mappings and
    /// transcodings, to a new mapping set of the given dataflow.
    /// </summary>
    public class CopyMappingSetDialog : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private readonly long _userId;
        private readonly long _dataflowId;
        private readonly MaStoreDataSet.DataflowSetDataTable _sources = new MaStoreDataSet.DataflowSetDataTable();
        private Label sourceLabel;
        private DataGridView sourcesDataGridView;
        private Label idLabel;
        private Label descriptionLabel;
        private TextBox idTextBox;
        private TextBox descriptionTextBox;
        private Button okButton;
        private Button cancelButton;

        public CopyMappingSetDialog(long userId, long dataStructureId, long dataflowId)
        {
            this._userId = userId;
            this._dataflowId = dataflowId;
            this.InitializeComponent();
            // The list holds the dataflows compatible with the DSD. The target dataflow's own row
            // is deleted so that it cannot be copied onto itself. AcceptChanges then drops the
            // deleted rows before the table is bound to the grid.
            new DataflowSetTableAdapter().FillByCompatibleSourceDataflows(this._sources, dataStructureId);
            foreach (DataRow row in this._sources.Select("DF_ID = " + dataflowId))
            {
                row.Delete();
            }

            this._sources.AcceptChanges();
            this.sourcesDataGridView.DataSource = this._sources;
        }

        /// <summary>
        /// The new mapping set, once the copy is done.
        /// </summary>
        public MaStoreDataSet.MAPPING_SETRow DestinationMappingRow { get; private set; }

        private static List<MaGuiParameter> Parameters(long source, long target)
        {
            return new List<MaGuiParameter> { new MaGuiParameter("src", DbType.Int64, source), new MaGuiParameter("dst", DbType.Int64, target) };
        }

        /// <summary>
        /// Returns the largest value of the key column. Callers use it, right after an insert, as
        /// the key of the row just inserted.
        /// </summary>
        private static long LastKey(string table, string key)
        {
            return Convert.ToInt64(MaGuiDataAdapter.CustomExecuteScalar(string.Format("SELECT max({0}) FROM {1}", key, table), new List<MaGuiParameter>()));
        }

        /// <summary>
        /// Copies the rows of table under source to target.
        /// </summary>
        private static void CopyRows(string table, string parentColumn, string columns, long source, long target)
        {
            // Copies all child rows in one INSERT ... SELECT, with only the parent column replaced
            // by @dst. For example, CopyRows("COM_COL_MAPPING_COMPONENT", "MAP_ID", "COMP_ID", 5,
            // 9) copies every COMP_ID under MAP_ID 5 to MAP_ID 9.
            MaGuiDataAdapter.CustomExecute(
                string.Format("INSERT INTO {0} ({1}, {2}) SELECT @dst, {2} FROM {0} WHERE {1} = @src", table, parentColumn, columns), Parameters(source, target));
        }

        /// <summary>
        /// Copies one by one the rows of table under source to target, then their children.
        /// </summary>
        private static void CopyRows(string table, string key, string parentColumn, string columns, long source, long target, Action<long, long> copyChildren)
        {
            // Rows that have their own children are copied one at a time, so that each old key can
            // be paired with the new key for copyChildren.
            var keys = new DataTable();
            MaGuiDataAdapter.GetDataAdapterForCustomFillMethod(
                string.Format("SELECT {0} FROM {1} WHERE {2} = @src", key, table, parentColumn),
                new List<MaGuiParameter> { new MaGuiParameter("src", DbType.Int64, source) }).Fill(keys);
            foreach (DataRow row in keys.Rows)
            {
                long oldKey = Convert.ToInt64(row[0]);
                // Here the WHERE clause is on the row's own key, so @src is the old row's key
                // while @dst is still the new parent.
                MaGuiDataAdapter.CustomExecute(
                    string.Format("INSERT INTO {0} ({1}, {2}) SELECT @dst, {2} FROM {0} WHERE {3} = @src", table, parentColumn, columns, key), Parameters(oldKey, target));
                // The new key must be read before copyChildren runs, because the child copies
                // insert rows of other tables.
                copyChildren(oldKey, LastKey(table, key));
            }
        }

        private long CopyMappingSet(long source)
        {
            // The new set gets the ID entered in the dialog and the source set's DS_ID. An empty
            // description is stored as NULL.
            MaGuiDataAdapter.CustomExecute(
                "INSERT INTO MAPPING_SET (ID, DESCRIPTION, DS_ID, USER_ID) SELECT @id, @description, DS_ID, @user FROM MAPPING_SET WHERE MAP_SET_ID = @src",
                new List<MaGuiParameter>
                {
                    new MaGuiParameter("id", DbType.String, this.idTextBox.Text.Trim()),
                    new MaGuiParameter("description", DbType.String, this.descriptionTextBox.Text.Length == 0 ? (object)DBNull.Value : this.descriptionTextBox.Text),
                    new MaGuiParameter("user", DbType.Int64, this._userId),
                    new MaGuiParameter("src", DbType.Int64, source)
                });
            long target = LastKey("MAPPING_SET", "MAP_SET_ID");
            // The copy goes down the tree in this order. Component mappings bring their component
            // and column links and their transcodings. Transcodings bring their script, time
            // transcoding and rules. Rules bring their local and DSD code links.
            CopyRows("COMPONENT_MAPPING", "MAP_ID", "MAP_SET_ID", "TYPE, CONSTANT, DEFAULT_VALUE", source, target, (oldMap, newMap) =>
            {
                CopyRows("COM_COL_MAPPING_COMPONENT", "MAP_ID", "COMP_ID", oldMap, newMap);
                CopyRows("COM_COL_MAPPING_COLUMN", "MAP_ID", "COL_ID", oldMap, newMap);
                CopyRows("TRANSCODING", "TR_ID", "MAP_ID", "EXPRESSION", oldMap, newMap, (oldTr, newTr) =>
                {
                    CopyRows("TRANSCODING_SCRIPT", "TR_ID", "SCRIPT_TITLE, SCRIPT_CONTENT", oldTr, newTr);
                    CopyRows("TIME_TRANSCODING", "TR_ID", "FREQ, YEAR_COL_ID, PERIOD_COL_ID, DATE_COL_ID, EXPRESSION", oldTr, newTr);
                    CopyRows("TRANSCODING_RULE", "TR_RULE_ID", "TR_ID", "UNCODED_VALUE", oldTr, newTr, (oldRule, newRule) =>
                    {
                        CopyRows("TRANSCODING_RULE_LOCAL_CODE", "TR_RULE_ID", "LCD_ID", oldRule, newRule);
                        CopyRows("TRANSCODING_RULE_DSD_CODE", "TR_RULE_ID", "CD_ID", oldRule, newRule);
                    });
                });
            });
            return target;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // The source is the grid's current row, or null if no row is current.
            var source = this.sourcesDataGridView.CurrentRow == null ? null : this.sourcesDataGridView.CurrentRow.DataBoundItem as DataRowView;
            var existing = new MaStoreDataSet.MAPPING_SETDataTable();
            new MAPPING_SETTableAdapter().FillById(existing, this.idTextBox.Text.Trim());
            // The ID is trimmed and must be free. FillById has just looked it up, so existing
            // stays empty when the ID is unused.
            if (source == null || this.idTextBox.Text.Trim().Length == 0 || existing.Count > 0)
            {
                MessageBox.Show("Please select the mapping set to copy and enter an ID that no other mapping set has.", "Copy Mapping Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            long target;
            try
            {
                // The copy and the dataflow's MAP_SET_ID update commit together. Any exception
                // rolls both back and leaves the dialog open.
                MaGuiDataAdapterFactory.BeginTransaction();
                target = this.CopyMappingSet(Convert.ToInt64(source["MAP_SET_ID"]));
                new DATAFLOWTableAdapter().SetMAP_SET_ID(this._dataflowId, target);
                MaGuiDataAdapterFactory.CommitTransaction();
            }
            catch (Exception ex)
            {
                MaGuiDataAdapterFactory.RollbackTransaction();
                LogHelper.Write(ex);
                MessageBox.Show("Could not copy the mapping set. The error was:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Because existing held no rows, existing[0] is the new mapping set once FillByPK has
            // loaded it.
            new MAPPING_SETTableAdapter().FillByPK(existing, target);
            this.DestinationMappingRow = existing[0];
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.sourceLabel = new Label { Location = new Point(12, 9), Size = new Size(460, 16), Text = "Mapping set to copy (dataflows of the same DSD):" };
            this.sourcesDataGridView = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Location = new Point(12, 28),
                MultiSelect = false,
                Name = "sourcesDataGridView",
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Size = new Size(460, 180)
            };
            this.sourcesDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "MAPSETIDENT", HeaderText = "Mapping Set" });
            this.sourcesDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ID", HeaderText = "Dataflow" });
            this.sourcesDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "AGENCY", HeaderText = "Agency" });
            this.sourcesDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "VERSION", HeaderText = "Version" });
            this.sourcesDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "TEXT", HeaderText = "Name" });
            this.idLabel = new Label { Location = new Point(12, 223), Size = new Size(90, 13), Text = "New ID" };
            this.descriptionLabel = new Label { Location = new Point(12, 252), Size = new Size(90, 13), Text = "Description" };
            this.idTextBox = new TextBox { Location = new Point(108, 220), MaxLength = 255, Name = "idTextBox", Size = new Size(364, 20) };
            this.descriptionTextBox = new TextBox { Location = new Point(108, 249), MaxLength = 1024, Name = "descriptionTextBox", Size = new Size(364, 20) };
            this.okButton = new Button { Location = new Point(316, 282), Name = "okButton", Size = new Size(75, 23), Text = "Copy" };
            this.cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(397, 282), Name = "cancelButton", Size = new Size(75, 23), Text = "Cancel" };
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(484, 317);
            this.Controls.AddRange(new Control[] { this.sourceLabel, this.sourcesDataGridView, this.idLabel, this.idTextBox, this.descriptionLabel, this.descriptionTextBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyMappingSetDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Copy Mapping Set";
            this.ResumeLayout(false);
        }
    }
}

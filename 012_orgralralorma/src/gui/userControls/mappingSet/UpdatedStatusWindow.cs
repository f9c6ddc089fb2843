/*
 * Lets the user link the update-status mapping of a mapping set to one dataset column, with one
 * local code for each update-status action, or turn the mapping off. The constructor reads the
 * actions and the stored rules and fills the grid. It then selects the stored column and only
 * after that hooks the column combo, so LoadLocalCodes runs once at start and again on each later
 * column change. SaveButtonClick writes either the off state or the column and its rules.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure.Retrieval;
using org.ralralor.ma.store.maTableAdapters;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
    /// <summary>
    /// Maps the local codes of one dataset column to the update-status actions (the codes of the
    /// update-status codelist), or switches the Updated Status mapping off.
    /// </summary>
    public class UpdatedStatusWindow : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        /// <summary>
        /// The component mapping TYPE shared by the rule query, the lookup of the stored mapping
        /// and both save paths.
        /// </summary>
        private const string MappingType = "UP_STATUS";
        /// <summary>
        /// Shown for an action that has no local code; such rows are left out on save.
        /// </summary>
        private const string NoCode = "None";
        private readonly string _mappingSetId;
        private readonly long _datasetId;
        private readonly LocalCodesRetriever _localCodesRetriever;
        private readonly DatabaseExecutor _databaseExecutor = new DatabaseExecutor();
        private RadioButton offRadioButton;
        private RadioButton columnRadioButton;
        private ComboBox datasetColumnCombo;
        private DataGridView actionsDataGridView;
        private DataGridViewComboBoxColumn localCodeColumn;
        private Button saveButton;
        private Button closeButton;

        public UpdatedStatusWindow(List<Tuple<string, long>> datasetColumns, string mappingSetId, long datasetId, MaStoreDataSet maStoreDataSet, long connectionId)
        {
            this.InitializeComponent();
            this._mappingSetId = mappingSetId;
            this._datasetId = datasetId;
            this._localCodesRetriever = new LocalCodesRetriever(connectionId, maStoreDataSet, datasetId);
            // Added before any row exists, so the None value the rows get below is already one of
            // the column's choices.
            this.localCodeColumn.Items.Add(NoCode);
            // Item1 is the code's system id, Item2 the action.
            List<Tuple<object, object>> actions;
            // The actions are read inside their own connection and transaction. Both are disposed
            // once the list is read, and nothing is committed.
            var database = new MappingStoreConnectionManager().MappingStoreDatabase;
            using (var connection = database.CreateConnection())
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    actions = new UpdateStatusColumnsIdsWithAction(transaction).Get(database);
                }
            }

            var current = this.GetCurrentRules();
            foreach (var action in actions)
            {
                string code;
                // A stored rule is found by the code's system id. Convert.ToInt64 makes that id
                // match the long keys of GetCurrentRules. Any action with no stored rule starts as
                // None.
                this.actionsDataGridView.Rows.Add(action.Item2, current.TryGetValue(Convert.ToInt64(action.Item1), out code) ? code : NoCode);
            }

            this.datasetColumnCombo.DataSource = datasetColumns;
            this.datasetColumnCombo.DisplayMember = "Item1";
            // Binding the list selects its first column; -1 clears the selection for the case
            // where no column is stored.
            this.datasetColumnCombo.SelectedIndex = -1;
            // A stored mapping means the column option. Its column id is turned into a name and
            // looked up in datasetColumns. A name that is not in the list gives -1, which leaves
            // nothing selected.
            var mapping = this._databaseExecutor.GetMapIdAndConstant(mappingSetId, MappingType);
            if (mapping != null)
            {
                var columnName = this._databaseExecutor.GetColumnNameAndId(mapping.Item1, datasetId).Item1 as string;
                this.datasetColumnCombo.SelectedIndex = datasetColumns.FindIndex(x => x.Item1 == columnName);
                // Checking this runs ColumnRadioButtonCheckedChanged, which enables the combo and
                // the grid. With Off they stay disabled, as InitializeComponent left them.
                this.columnRadioButton.Checked = true;
            }
            else
            {
                this.offRadioButton.Checked = true;
            }

            // Hooked only after the selection is set, so neither the binding nor the stored
            // selection starts a load; the next line loads once.
            this.datasetColumnCombo.SelectedIndexChanged += new EventHandler(this.DatasetColumnComboSelectedIndexChanged);
            this.LoadLocalCodes();
        }

        /// <summary>
        /// The stored rules: the update-status code's system id to the local code.
        /// </summary>
        private Dictionary<long, string> GetCurrentRules()
        {
            var rules = new DataTable();
            MaGuiDataAdapter.GetDataAdapterForCustomFillMethod(
                @"SELECT D.CD_ID, I.ID FROM COMPONENT_MAPPING C INNER JOIN MAPPING_SET M ON C.MAP_SET_ID = M.MAP_SET_ID
                  INNER JOIN TRANSCODING T ON T.MAP_ID = C.MAP_ID INNER JOIN TRANSCODING_RULE R ON R.TR_ID = T.TR_ID
                  INNER JOIN TRANSCODING_RULE_DSD_CODE D ON D.TR_RULE_ID = R.TR_RULE_ID
                  INNER JOIN TRANSCODING_RULE_LOCAL_CODE L ON L.TR_RULE_ID = R.TR_RULE_ID INNER JOIN ITEM I ON I.ITEM_ID = L.LCD_ID
                  WHERE M.ID = @mapsetid AND C.TYPE = @type",
                new List<MaGuiParameter> { new MaGuiParameter("mapsetid", DbType.String, this._mappingSetId), new MaGuiParameter("type", DbType.String, MappingType) }).Fill(rules);
            var result = new Dictionary<long, string>();
            foreach (DataRow row in rules.Rows)
            {
                // Maps D.CD_ID to the ITEM ID of the local code; if two rows share a code id, the
                // later one wins.
                result[Convert.ToInt64(row[0])] = (string)row[1];
            }

            return result;
        }

        /// <summary>
        /// Offers the codes of the selected column; assignments whose code is not among them go
        /// back to None.
        /// </summary>
        private void LoadLocalCodes()
        {
            var column = this.datasetColumnCombo.SelectedItem as Tuple<string, long>;
            var codes = new List<string> { NoCode };
            // With no column selected, codes stays as just None, so every assignment is reset.
            if (column != null)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // If this throws, codes stays {None}: the error is logged and shown, and every
                    // row goes back to None.
                    codes = this._localCodesRetriever.Get(column.Item1, column.Item2);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(ex);
                    MessageBox.Show("Could not retrieve the local codes of " + column.Item1 + ":\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            // Cells are reset before the choices are replaced, so no cell keeps a value that is
            // missing from the new items. A null cell also becomes None.
            foreach (DataGridViewRow row in this.actionsDataGridView.Rows)
            {
                if (!codes.Contains(row.Cells[1].Value as string))
                {
                    row.Cells[1].Value = NoCode;
                }
            }

            this.localCodeColumn.Items.Clear();
            // Distinct drops repeated codes, and None goes first when the list lacks it; for
            // example, [A, B, A] gives None, A, B.
            this.localCodeColumn.Items.AddRange(codes.Distinct().ToArray<object>());
            if (!codes.Contains(NoCode))
            {
                this.localCodeColumn.Items.Insert(0, NoCode);
            }
        }

        private void DatasetColumnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadLocalCodes();
        }

        private void ColumnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons in one container uncheck each other, so this also runs when Off is
            // chosen and then disables both controls.
            this.datasetColumnCombo.Enabled = this.columnRadioButton.Checked;
            this.actionsDataGridView.Enabled = this.columnRadioButton.Checked;
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Off writes the off state and closes without reading the column or the grid.
                if (this.offRadioButton.Checked)
                {
                    this._databaseExecutor.SaveOff(this._mappingSetId, MappingType);
                    this.Close();
                    return;
                }

                var column = this.datasetColumnCombo.SelectedItem as Tuple<string, long>;
                var rules = new Dictionary<string, string>();
                foreach (DataGridViewRow row in this.actionsDataGridView.Rows)
                {
                    var code = row.Cells[1].Value as string;
                    if (!string.IsNullOrEmpty(code) && code != NoCode)
                    {
                        // Keyed by the action text shown in column 0.
                        rules[(string)row.Cells[0].Value] = code;
                    }
                }

                if (column == null || rules.Count == 0)
                {
                    MessageBox.Show("Please select a dataset column and a local code for at least one action.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // A local code may stand for only one action. For example, A→X and B→X give one
                // distinct value for two rules, so the save is refused.
                if (rules.Values.Distinct().Count() != rules.Count)
                {
                    MessageBox.Show("A local code can stand for one action only.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The column is stored first, then the transcoding is built from the rules. If
                // either step throws, the error is logged and shown and the window stays open.
                this._databaseExecutor.SaveDatasetColumn(column, this._mappingSetId, this._datasetId, MappingType);
                new CreateTranscodingAndSave().Run(column, this._mappingSetId, rules);
                this.Close();
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
                MessageBox.Show("Could not save the Updated Status mapping:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.offRadioButton = new RadioButton { AutoSize = true, Location = new Point(12, 12), Name = "offRadioButton", Text = "Off" };
            this.columnRadioButton = new RadioButton { AutoSize = true, Location = new Point(12, 38), Name = "columnRadioButton", Text = "Dataset column" };
            this.datasetColumnCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false, Location = new Point(130, 37), Name = "datasetColumnCombo", Size = new Size(242, 21) };
            this.localCodeColumn = new DataGridViewComboBoxColumn { HeaderText = "Local code", Name = "localCodeColumn" };
            this.actionsDataGridView = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Enabled = false,
                Location = new Point(12, 68),
                Name = "actionsDataGridView",
                RowHeadersVisible = false,
                Size = new Size(360, 150)
            };
            this.actionsDataGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Action", Name = "actionColumn", ReadOnly = true });
            this.actionsDataGridView.Columns.Add(this.localCodeColumn);
            this.saveButton = new Button { Location = new Point(216, 228), Name = "saveButton", Size = new Size(75, 23), Text = "Save" };
            this.closeButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(297, 228), Name = "closeButton", Size = new Size(75, 23), Text = "Close" };
            this.columnRadioButton.CheckedChanged += new EventHandler(this.ColumnRadioButtonCheckedChanged);
            this.saveButton.Click += new EventHandler(this.SaveButtonClick);
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(384, 263);
            this.Controls.AddRange(new Control[] { this.offRadioButton, this.columnRadioButton, this.datasetColumnCombo, this.actionsDataGridView, this.saveButton, this.closeButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdatedStatusWindow";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Updated Status";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Edits the DESC_SOURCE row of one dataset column: which dissemination table, code field and
 * description field supply the descriptions of its local codes. The caller sets ColumnId,
 * ColumnName and Controller and calls FillTables before showing the dialog. FillTables lists the
 * tables and restores a stored choice, and choosing a table reloads both field lists from that
 * table's schema through the Controller. Save updates the row for the column, inserts one when
 * none was updated, then closes with OK; on an error it logs, shows the message and stays open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.PluginAPI.Controller;
using org.ralralor.ma.store.maTableAdapters;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Picks where the descriptions of a dataset column's local codes come from: a table of the
    /// dissemination database, its field that holds the code and its field that holds the
    /// description. The choice is kept in DESC_SOURCE.
    /// </summary>
    public class SelectDescriptionSource : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label columnLabel;
        private Label tableLabel;
        private Label relatedFieldLabel;
        private Label descriptionFieldLabel;
        private ComboBox tableComboBox;
        private ComboBox relatedFieldComboBox;
        private ComboBox descriptionFieldComboBox;
        private Button saveButton;
        private Button cancelButton;

        public SelectDescriptionSource()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Key of the DESC_SOURCE row that is read and written.
        /// </summary>
        public long ColumnId { get; set; }

        public string ColumnName { get; set; }

        public long DatasetId { get; set; }

        /// <summary>
        /// Reads the tables and fields of the dissemination database.
        /// </summary>
        public ILocalDatabaseController Controller { get; set; }

        /// <summary>
        /// Lists the tables of the dissemination database and selects the stored choice, if any.
        /// </summary>
        public void FillTables()
        {
            this.columnLabel.Text = "Descriptions of the local codes of column " + this.ColumnName;
            DataTable tables = this.Controller.RetrieveTables();
            // Takes DATABASE_OBJECT_NAME as the name column when the controller's table has it,
            // else TABLE_NAME.
            string nameColumn = tables.Columns.Contains("DATABASE_OBJECT_NAME") ? "DATABASE_OBJECT_NAME" : "TABLE_NAME";
            // Names are sorted before being added, so the list order does not depend on the order
            // the controller returns them in.
            this.tableComboBox.Items.AddRange(tables.Rows.Cast<DataRow>().Select(row => row[nameColumn].ToString()).OrderBy(name => name).ToArray<object>());

            var source = new MaStoreDataSet.DESC_SOURCEDataTable();
            new DESC_SOURCETableAdapter().FillBy_COL_ID(source, this.ColumnId);
            if (source.Count > 0)
            {
                // Set first: selecting the table raises SelectedIndexChanged, which fills the
                // field lists that the next two lines select from.
                this.tableComboBox.SelectedItem = source[0]["DESC_TABLE"] as string;
                this.relatedFieldComboBox.SelectedItem = source[0]["RELATED_FIELD"] as string;
                this.descriptionFieldComboBox.SelectedItem = source[0]["DESC_FIELD"] as string;
            }
        }

        private void TableComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The COLUMN_NAME of each schema row becomes a field name, and both combo boxes get
            // the same list.
            object[] fields = this.Controller.GetSchema((string)this.tableComboBox.SelectedItem).Rows.Cast<DataRow>()
                .Select(row => row["COLUMN_NAME"].ToString()).ToArray<object>();
            foreach (ComboBox fieldComboBox in new[] { this.relatedFieldComboBox, this.descriptionFieldComboBox })
            {
                // Cleared first, so switching tables drops the previous fields and their
                // selection.
                fieldComboBox.Items.Clear();
                fieldComboBox.Items.AddRange(fields);
            }
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            // A field can only be picked after a table, so these two checks also cover the table.
            if (this.descriptionFieldComboBox.SelectedItem == null || this.relatedFieldComboBox.SelectedItem == null)
            {
                MessageBox.Show("Please select a table, the field with the codes and the field with the descriptions.", "Description source", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string table = (string)this.tableComboBox.SelectedItem;
            string relatedField = (string)this.relatedFieldComboBox.SelectedItem;
            string descriptionField = (string)this.descriptionFieldComboBox.SelectedItem;
            try
            {
                // UpdateBy_COL_ID returns the number of rows changed; 0 means the column has no
                // row yet, so one is inserted with the same values.
                if (new DESC_SOURCETableAdapter().UpdateBy_COL_ID(table, relatedField, descriptionField, this.ColumnId) == 0)
                {
                    MaGuiDataAdapter.CustomExecute(
                        "INSERT INTO DESC_SOURCE (DESC_TABLE, RELATED_FIELD, DESC_FIELD, COL_ID) VALUES (@p_table, @p_field, @p_description, @p_colid)",
                        new List<MaGuiParameter>
                        {
                            new MaGuiParameter("p_table", DbType.String, table),
                            new MaGuiParameter("p_field", DbType.String, relatedField),
                            new MaGuiParameter("p_description", DbType.String, descriptionField),
                            new MaGuiParameter("p_colid", DbType.Int64, this.ColumnId)
                        });
                }

                // Reached only when the update and any insert both succeeded.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
                MessageBox.Show("Could not save the description source:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.columnLabel = new Label { Location = new Point(12, 12), Size = new Size(360, 16) };
            this.tableLabel = new Label { Location = new Point(12, 43), Size = new Size(100, 13), Text = "Table" };
            this.relatedFieldLabel = new Label { Location = new Point(12, 72), Size = new Size(100, 13), Text = "Code field" };
            this.descriptionFieldLabel = new Label { Location = new Point(12, 101), Size = new Size(100, 13), Text = "Description field" };
            this.tableComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(118, 40), Name = "tableComboBox", Size = new Size(254, 21), TabIndex = 0 };
            this.relatedFieldComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(118, 69), Name = "relatedFieldComboBox", Size = new Size(254, 21), TabIndex = 1 };
            this.descriptionFieldComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(118, 98), Name = "descriptionFieldComboBox", Size = new Size(254, 21), TabIndex = 2 };
            this.saveButton = new Button { Location = new Point(216, 132), Name = "saveButton", Size = new Size(75, 23), TabIndex = 3, Text = "Save" };
            this.cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(297, 132), Name = "cancelButton", Size = new Size(75, 23), TabIndex = 4, Text = "Cancel" };
            this.tableComboBox.SelectedIndexChanged += new EventHandler(this.TableComboBoxSelectedIndexChanged);
            this.saveButton.Click += new EventHandler(this.SaveButtonClick);
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(384, 167);
            this.Controls.AddRange(new Control[]
            {
                this.columnLabel, this.tableLabel, this.tableComboBox, this.relatedFieldLabel, this.relatedFieldComboBox,
                this.descriptionFieldLabel, this.descriptionFieldComboBox, this.saveButton, this.cancelButton
            });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDescriptionSource";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Description Source";
            this.ResumeLayout(false);
        }
    }
}

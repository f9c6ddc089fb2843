using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ralralor.Ma.Ui.QueryEditors.Manager;
using Ralralor.Ma.Model.Interface;
using log4net;

namespace Ralralor.Ma.Ui.QueryEditors
{
    public partial class AddConstraints : BaseFormWithIcon, IConstraintsDialog
    {
        /// <summary>
        /// Gets the QueryMetadata
        /// </summary>
        /// <value>The QueryMetadata</value>
        public IQueryMetadata QueryMetadata
        {
            get
            {
                // Returns null when the dialog was built without a manager.
                IAddConstraintManager constraintManager = _constraintManager;
                if (constraintManager != null)
                {
                    return constraintManager.QueryMetadata;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the Table Instance
        /// </summary>
        /// <value>The Table Instance</value>
        public ITableInstance TableInstance
        {
            get
            {
                IAddConstraintManager constraintManager = _constraintManager;
                if (constraintManager != null)
                {
                    return constraintManager.TableInstance;
                }
                return null;
            }
        }

        /// <summary>
        /// The operator column name
        /// </summary>
        private const string OperatorColumnName = "Operator";

        /// <summary>
        /// The va lue column name
        /// </summary>
        private const string ValColumnName = "Val";

        /// <summary>
        /// The constraint manager
        /// </summary>
        private readonly IAddConstraintManager _constraintManager;

        /// <summary>
        /// The _delete row strip item
        /// </summary>
        private readonly ToolStripMenuItem _deleteRowStripItem;

        /// <summary>
        /// The _delete row strip menu
        /// </summary>
        private readonly ContextMenuStrip _deleteRowStripMenu;

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(AddConstraints));

        /// <summary>
        /// The _current allowed values
        /// </summary>
        private IAllowedValues _currentAllowedValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddConstraints"/> class.
        /// </summary>
        /// <param name="constraintManager">The constraint manager.</param>
        public AddConstraints(IAddConstraintManager constraintManager)
        {
            this._constraintManager = constraintManager;

            this.InitializeComponent();

            this.InitializeTableInstanceColumns(this.cmbColumns);
            this.dgvConstraints.ReadOnly = true;

            this._deleteRowStripMenu = new ContextMenuStrip();
            this._deleteRowStripItem = new ToolStripMenuItem("Delete Constraint");
            this._deleteRowStripItem.Click += this.DeleteRowStripItemClick;
            this._deleteRowStripMenu.Items.Add(this._deleteRowStripItem);
        }

        /// <summary>
        /// Builds the constraints.
        /// </summary>
        /// <param name="selectedConstraints">The selected constraints.</param>
        /// <returns>List of <see cref="TableColumnConstraint"/></returns>
        private static List<TableColumnConstraint> BuildColumnConstraints(IEnumerable<IAllowedValues> selectedConstraints)
        {
            var constraints = new List<TableColumnConstraint>();
            foreach (IAllowedValues selectedConstraint in selectedConstraints)
            {
                var constraint = new TableColumnConstraint
                {
                    DatasetColumn = selectedConstraint.ColumnInstance.ID,
                };
                // Example: values (=, 5) and (>, 3) with And give " = 5 And > 3 ". The separator
                // goes only between entries, and an empty Values list gives an empty string.
                int j = 0;
                var valueStringBuilder = new System.Text.StringBuilder();
                foreach (Value value in selectedConstraint.Values)
                {
                    j++;
                    valueStringBuilder.AppendFormat(" {0} {1} ", value.Operator, value.Val);
                    if (j != selectedConstraint.Values.Count)
                    {
                        valueStringBuilder.Append(selectedConstraint.LogicalOperator);
                    }
                }

                constraint.Values = valueStringBuilder.ToString();

                constraints.Add(constraint);
            }

            return constraints;
        }

        /// <summary>
        /// CBOs the validating.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private static void CboValidating(object sender, CancelEventArgs e)
        {
            DataGridViewComboBoxEditingControl cbo = sender as DataGridViewComboBoxEditingControl;
            if (cbo != null)
            {
                string text = cbo.Text;
                if (!string.IsNullOrEmpty(text) && cbo.Items.IndexOf(text) == -1)
                {
                    // Text typed in the Val cell is added to the editing control's list. The typed
                    // value then counts as a valid item when the cell commits.
                    cbo.Items.Add(text);
                }
            }
        }

        /// <summary>
        /// Adds the allowed values.
        /// </summary>
        /// <returns>A <see cref="IAllowedValues"/>.</returns>
        private IAllowedValues AddAllowedValues()
        {
            var selectedItem = (IColumnInstance)this.cmbColumns.SelectedItem;
            IAllowedValues ret = this._constraintManager.AddNewConstraint();
            // The column instance is taken from the manager by ID rather than from the combo item.
            ret.ColumnInstance = this._constraintManager.GetColumnInstanceById(selectedItem.ID);
            return ret;
        }

        /// <summary>
        /// Binds the grid.
        /// </summary>
        private void BindGrid()
        {
            // Reset first so the radio, delete and clear handlers do nothing while the overview is
            // shown.
            this._currentAllowedValues = null;
            if (this.cmbColumns.SelectedItem is IColumnInstance)
            {
                this.groupBox1.Visible = true;
                // The first visit to a column creates an empty entry for it. If it is still empty
                // on return to the overview, ClearUnusedConstrains removes it.
                this._currentAllowedValues = this.FindCurrentAllowedValues() ?? this.AddAllowedValues();
                this.dgvConstraints.DataSource = this._currentAllowedValues.Values;
                this.dgvConstraints.ReadOnly = false;

                var valCol = (DataGridViewComboBoxColumn)this.dgvConstraints.Columns[ValColumnName];
                if (valCol == null)
                {
                    throw new InvalidOperationException("Column Val doesn't exist");
                }

                var opCol = (DataGridViewComboBoxColumn)this.dgvConstraints.Columns[OperatorColumnName];
                if (opCol == null)
                {
                    throw new InvalidOperationException("Column Operator doesn't exist");
                }

                // Codes suggested for the previously selected column are cleared before this
                // column's codes are loaded.
                valCol.Items.Clear();
                valCol.Visible = true;
                opCol.DataSource = Operators.Items;
                opCol.Visible = true;
                // _currentAllowedValues is already the new entry at this point. Changing the radio
                // buttons fires OrRadioButtonCheckedChanged, which writes the same operator back
                // to this entry and not to the previous column's.
                this.andRadioButton.Checked = this._currentAllowedValues.LogicalOperator == LogicalOperators.And;

                this.GetAvailableCodes(valCol);
            }
            else
            {
                this.groupBox1.Visible = false;
                // Cleared entries keep their slot with a null ColumnInstance and no values. They
                // must be removed here, before BuildColumnConstraints reads ColumnInstance.ID.
                // Entries created by merely visiting a column and adding nothing are dropped here
                // too.
                this.ClearUnusedConstrains();
                List<TableColumnConstraint> constraints = BuildColumnConstraints(this._constraintManager.Constraints);
                this.dgvConstraints.DataSource = constraints;
                this.dgvConstraints.ReadOnly = true;
                // The overview binds TableColumnConstraint rows, so its columns are generated from
                // that type. The designer's Operator and Val columns have no data there and are
                // hidden.
                foreach (DataGridViewColumn column in this.dgvConstraints.Columns)
                {
                    string columnName = column.Name;
                    if (columnName == ValColumnName || columnName == OperatorColumnName)
                    {
                        column.Visible = false;
                    }
                }
            }

            // In the overview, DataGridViewConstraintsSelectionChanged narrows this further to
            // exactly one selected row.
            this.ClearColumnConstraints.Enabled = this.dgvConstraints.Rows.Count != 0;
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the Click event of the btnClearConstraints control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnClearConstraintsClick(object sender, EventArgs e)
        {
            foreach (IAllowedValues allowedValues in this._constraintManager.Constraints)
            {
                // Each entry is reset to OR with no values, matching the designer default where OR
                // is checked.
                allowedValues.ColumnInstance = null;
                allowedValues.LogicalOperator = LogicalOperators.Or;
                allowedValues.Values.Clear();
            }
            this._constraintManager.ClearConstraints();
            this.BindGrid();
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnOkClick(object sender, EventArgs e)
        {
            // Mono's grid keeps a row for every click on its new row: those left without an operator are dropped.
            if (Type.GetType("Mono.Runtime") != null)
            {
                foreach (IAllowedValues allowedValues in this._constraintManager.Constraints)
                {
                    for (int i = allowedValues.Values.Count - 1; i >= 0; i--)
                    {
                        if (string.IsNullOrEmpty(allowedValues.Values[i].Operator))
                        {
                            allowedValues.Values.RemoveAt(i);
                        }
                    }
                }
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// CBOs the text changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CboTextChanged(object sender, EventArgs e)
        {
            // Marks the cell dirty on every keystroke so typed text is committed like a picked
            // item.
            this.dgvConstraints.NotifyCurrentCellDirty(true);
        }

        /// <summary>
        /// Clears the column constraints.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ClearColumnConstraints_Click(object sender, EventArgs e)
        {
            if (this.cmbColumns.SelectedItem is IColumnInstance)
            {
                if (this._currentAllowedValues != null)
                {
                    // In column mode only the values are cleared. The entry and its logical
                    // operator stay.
                    this._currentAllowedValues.Values.Clear();
                }
            }
            else if (this.dgvConstraints.SelectedRows.Count == 1)
            {
                // The overview row names the dataset column. The matching entry is reset like in
                // the clear-all handler, and BindGrid then removes it because its values are
                // empty.
                var columnInstanceId = (string)this.dgvConstraints.SelectedRows[0].Cells["DataSetColumn"].Value;
                foreach (IAllowedValues allowedValues in this._constraintManager.Constraints)
                {
                    if (allowedValues.ColumnInstance.ID == columnInstanceId)
                    {
                        allowedValues.ColumnInstance = null;
                        allowedValues.LogicalOperator = LogicalOperators.Or;
                        allowedValues.Values.Clear();
                        break;
                    }
                }
                this.BindGrid();
            }
        }

        /// <summary>
        /// Clears the unused constrains.
        /// </summary>
        private void ClearUnusedConstrains()
        {
            var list = new List<IAllowedValues>();
            foreach (IAllowedValues allowedValues in this._constraintManager.Constraints)
            {
                if (allowedValues.Values.Count == 0)
                {
                    list.Add(allowedValues);
                }
            }

            foreach (IAllowedValues allowedValues in list)
            {
                this._constraintManager.RemoveConstraint(allowedValues);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbColumns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CmbColumnsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Editing is re-enabled before binding. The overview branch of BindGrid sets it back
            // to read-only.
            this.dgvConstraints.ReadOnly = false;
            this.BindGrid();
        }

        /// <summary>
        /// Deletes the row strip item click.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DeleteRowStripItemClick(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;

            var value = (Value)menuItem.Tag;
            if (value != null && this._currentAllowedValues != null)
            {
                // The grid is bound to this list, so removing the Value removes the row.
                this._currentAllowedValues.Values.Remove(value);
            }
        }

        private void DataGridViewConstraintsSelectionChanged(object sender, EventArgs e)
        {
            if (!(this.cmbColumns.SelectedItem is IColumnInstance))
            {
                this.ClearColumnConstraints.Enabled = this.dgvConstraints.SelectedRows.Count == 1;
            }
        }

        /// <summary>
        /// Handles the DataBindingComplete event of the dgvConstraints control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewBindingCompleteEventArgs"/> instance containing the event data.</param>
        private void DgvConstraintsDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Index 0 is the "[All Constraints]" string, not a column. Rows get the delete menu
            // only while a single column is being edited.
            if (this.cmbColumns.SelectedIndex != 0)
            {
                foreach (DataGridViewRow dr in this.dgvConstraints.Rows)
                {
                    dr.ContextMenuStrip = this._deleteRowStripMenu;

                    if (dr.DataBoundItem != null)
                    {
                        var cell = dr.Cells[ValColumnName] as DataGridViewComboBoxCell;
                        if (cell != null)
                        {
                            // Free-typed values that are not among the available codes are added
                            // to each cell's own Items. Without this, those cells raise DataError
                            // when displayed. The new-row placeholder has no bound item and is
                            // skipped.
                            object value = ((Value)dr.DataBoundItem).Val;
                            if (value != null && !string.IsNullOrEmpty(value.ToString()) && cell.Items.IndexOf(value) == -1)
                            {
                                cell.Items.Add(value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DataError event of the dgvConstraints control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        private void DgvConstraintsDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // This matches the framework's exact message text. A combo cell whose value is missing
            // from its Items raises it. Adding the value to the cell makes it valid, so the error
            // is not shown again.
            if (e.Exception.Message == "DataGridViewComboBoxCell value is not valid.")
            {
                var cell = this.dgvConstraints.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                if (cell != null)
                {
                    object value = cell.Value;
                    if (value != null && !string.IsNullOrEmpty(value.ToString()) && cell.Items.IndexOf(value) == -1)
                    {
                        cell.Items.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the EditingControlShowing event of the dgvConstraints control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewEditingControlShowingEventArgs" /> instance containing the event data.</param>
        private void DgvConstraintsEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            var cbo = e.Control as DataGridViewComboBoxEditingControl;
            if (cbo != null)
            {
                // The Operator cell keeps the designer's DropDownList style, so only listed
                // operators can be chosen. Only the Val cell allows free text.
                if (this.dgvConstraints.CurrentCell.OwningColumn == dataGridView.Columns[OperatorColumnName])
                {
                    return;
                }

                cbo.DropDownStyle = ComboBoxStyle.DropDown;

                // hook up validating event 
                cbo.Validating -= CboValidating;
                // The grid reuses one editing control across cells. Each handler is removed before
                // it is added, so it is attached exactly once.
                cbo.Validating += CboValidating;
                cbo.TextChanged -= CboTextChanged;
                cbo.TextChanged += CboTextChanged;
            }
        }

        /// <summary>
        /// Handles the RowContextMenuStripNeeded event of the dgvConstraints control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewRowContextMenuStripNeededEventArgs"/> instance containing the event data.</param>
        private void DgvConstraintsRowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            if (this.cmbColumns.SelectedIndex != 0)
            {
                // Tag carries the bound Value for DeleteRowStripItemClick. The new-row placeholder
                // has no bound item, so the item is disabled for it.
                this._deleteRowStripItem.Tag = this.dgvConstraints.Rows[e.RowIndex].DataBoundItem;
                this._deleteRowStripItem.Enabled = this._deleteRowStripItem.Tag != null;
            }
            else
            {
                this._deleteRowStripItem.Enabled = false;
            }
        }

        /// <summary>
        /// Finds the current allowed values.
        /// </summary>
        /// <returns>a <see cref="IAllowedValues"/>.</returns>
        private IAllowedValues FindCurrentAllowedValues()
        {
            IAllowedValues result = null;
            var columnInstance = (IColumnInstance)this.cmbColumns.SelectedItem;
            // Stops at the first entry with the selected column's ID.
            for (int i = 0; i < this._constraintManager.Constraints.Count && result == null; i++)
            {
                IAllowedValues value = this._constraintManager.Constraints[i];
                if (value.ColumnInstance.ID == columnInstance.ID)
                {
                    result = value;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the available codes.
        /// </summary>
        /// <param name="cboCol">The cbo col.</param>
        private void GetAvailableCodes(DataGridViewComboBoxColumn cboCol)
        {
            try
            {
                var selectedItem = (IColumnInstance)this.cmbColumns.SelectedItem;
                IList<object> values = this._constraintManager.GetAvailableCodes(selectedItem);
                foreach (object val in values)
                {
                    cboCol.Items.Add(val);
                }
            }
            catch (Exception exception)
            {
                // On failure the error is logged and the Val column has no suggestions. Free text
                // can still be typed.
                _log.Error("While getting codes from DDB", exception);
            }
        }

        /// <summary>
        /// Initializes the table instance columns.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        private void InitializeTableInstanceColumns(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            // Columns are listed by ID. The placeholder string at index 0 is shown as its own
            // text.
            comboBox.DisplayMember = "ID";
            comboBox.Items.Add("[All Constraints]");
            foreach (IColumnInstance columnInstance in this._constraintManager.ShowColumns)
            {
                comboBox.Items.Add(columnInstance);
            }
            // Going from -1 to 0 raises SelectedIndexChanged, so BindGrid runs inside the
            // constructor in overview mode. That is why _constraintManager is assigned before this
            // call. The delete menu does not exist yet, but overview mode never uses it.
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the orRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OrRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Only the OR button is wired. Both buttons share one group, so toggling either
            // changes its state. The operator is read from the AND button.
            if (this._currentAllowedValues != null)
            {
                this._currentAllowedValues.LogicalOperator = this.andRadioButton.Checked ? LogicalOperators.And : LogicalOperators.Or;
            }
        }

        /// <summary>
        /// Shows all button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ShowAllButtonClick(object sender, EventArgs e)
        {
            // This triggers BindGrid through SelectedIndexChanged only when the index actually
            // changes.
            this.cmbColumns.SelectedIndex = 0;
        }
    }
}

/*
 * A Windows Forms control that edits how a time dimension is read from local columns, keeping
 * every choice in one shared FrequencyInfo. The user either picks a single date/time column, or
 * picks a year column and optionally a period column, highlighting the part of a sample value that
 * holds the year or the period. The highlight offsets are written back as start and length values.
 * When the format has periods, a grid maps each SDMX period code to a local code and validates it
 * as the grid draws. Every event handler writes straight into the FrequencyInfo, but each one
 * returns early until _initialized is true. The constructor sets that flag only after
 * InitializeGui has loaded the saved state, so loading the controls does not write over the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ralralor.Ma.Model;
using Ralralor.Ma.Model.Export;
using log4net;

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    /// <summary>
    /// Transcoding details of the Time Dimension
    /// </summary>
    public class TimeDimensionTranscodingUC : UserControl
    {
        /// <summary>
        /// The _log
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The _frequency information
        /// </summary>
        private readonly FrequencyInfo _frequencyInfo;

        /// <summary>
        /// The _initialized
        /// </summary>
        private readonly bool _initialized;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeDimensionTranscodingUC"/> class.
        /// </summary>
        /// <param name="frequencyInfo">The frequency information.</param>
        public TimeDimensionTranscodingUC(FrequencyInfo frequencyInfo)
        {
            // Must run first, because it creates every control that the following lines and
            // InitializeGui touch.
            InitializeComponent();
            periodDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // With auto-generation off, binding the PeriodMap array in ShowPeriodGrid fills only
            // the two designer columns through their DataPropertyName values, instead of adding a
            // column for each public property.
            periodDataGridView.AutoGenerateColumns = false;
            _frequencyInfo = frequencyInfo;
            // The flag is still false while InitializeGui runs, so the SelectedIndexChanged,
            // SelectionChanged and CheckedChanged events that it raises are ignored by the
            // handlers. InitializeGui always returns true, so the flag is true once construction
            // ends.
            _initialized = this.InitializeGui(frequencyInfo);
        }

        /// <summary>
        /// Gets the frequency information.
        /// </summary>
        /// <value>
        /// The frequency information.
        /// </value>
        public FrequencyInfo FrequencyInfo
        {
            get
            {
                return _frequencyInfo;
            }
        }

        /// <summary>
        /// Applies the expression.
        /// </summary>
        /// <param name="colId">The col identifier.</param>
        /// <param name="start">The start.</param>
        /// <param name="length">The length.</param>
        /// <param name="columnCombo">The column combo.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="info">The information.</param>
        private static void ApplyExpression(string colId, int start, int length, ComboBox columnCombo, RichTextBox selection, FrequencyInfo info)
        {
            // A null or whitespace column leaves the combo and the sample box as InitializeGui
            // left them: nothing is selected and the text is empty.
            if (!string.IsNullOrWhiteSpace(colId))
            {
                // Clears any earlier selection before the saved column is chosen by value.
                columnCombo.SelectedIndex = -1;
                columnCombo.SelectedItem = colId;
                // The sample text replaces the box's content, so the highlight below is applied to
                // the sample of the chosen column.
                selection.Text = info.GetSample(colId);
                // Start at zero or above with a positive length selects that exact range. A length
                // of -1 means the selection runs to the end of the sample: for "2020Q1" with start
                // 4, it selects 6 - 4 = 2 characters. Any other length leaves nothing selected.
                if (start > -1 && length > 0)
                {
                    selection.Select(start, length);
                }
                else if (length == -1)
                {
                    selection.Select(start, selection.Text.Length - start);
                }
            }
        }

        /// <summary>
        /// Checks the date time field.
        /// </summary>
        /// <param name="isDateTimeField">if set to <c>true</c> [is date time field].</param>
        private void CheckDateTimeField(bool isDateTimeField)
        {
            // Setting Checked raises CheckedChanged. During construction the handler returns at
            // once, so IsDateTime is not written back.
            this.dateFieldCheckBox.Checked = isDateTimeField;
        }

        /// <summary>
        /// Dates the combo box selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DateComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the selection change raised when InitializeGui binds the DataSource.
            if (!_initialized)
            {
                return;
            }

            // SelectedValue is null when nothing is selected, so DateColumn can be set to null
            // here. This runs in both modes, even while the date panel is disabled.
            var dateCol = this.dateComboBox.SelectedValue as string;
            this._frequencyInfo.DateColumn = dateCol;
        }

        /// <summary>
        /// Dates the field check box checked changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DateFieldCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (!_initialized)
            {
                return;
            }

            // Date mode always hides the period controls. Clearing the checkbox re-enables the
            // text panel and shows the period grid again when the format has periods. The flag is
            // stored first, as HasPeriods reads it, and only when the user toggles the checkbox.
            _frequencyInfo.IsDateTime = this.dateFieldCheckBox.Checked;
            if (this.dateFieldCheckBox.Checked)
            {
                this.textDatePanel.Enabled = false;
                this.datePanel.Enabled = true;
                this.HidePeriod();
                // Copies the column currently shown in the date combo, so the model matches the
                // display even if the user never touches the combo. In text mode InitializeGui
                // leaves that combo on its first item, so that column is the one stored.
                this._frequencyInfo.DateColumn = this.dateComboBox.SelectedValue as string;
            }
            else
            {
                this.textDatePanel.Enabled = true;
                this.datePanel.Enabled = false;
                // When there are no periods nothing is shown, and the period controls keep their
                // current visibility.
                if (this._frequencyInfo.HasPeriods)
                {
                    this.ShowPeriodGrid(this._frequencyInfo.PeriodMapping, this._frequencyInfo);
                }
            }
        }

        /// <summary>
        /// An exception occured when we try to commit value of current Cell to datasource.
        /// This method handles that exception so that its not propagated to the top.
        /// Exception is not set handled (e.ThrowException = false in effort to show the
        /// exception to the user.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        private void GridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            var dgv = ((DataGridView)sender);
            // Logs the grid name, the cell position and the context before trying to mark the
            // cell.
            _log.ErrorFormat("----- Data error occurred with datagridview '{0}' at row '{1}' column '{2}'", dgv.Name, e.RowIndex, e.ColumnIndex);
            _log.ErrorFormat("Context of the error {0}", e.Context);
            _log.Error(e.Exception.Message, e.Exception);
            try
            {
                // The indexer throws for positions outside the grid, such as a row index of -1.
                // That failure is only logged, so the handler still reaches the ThrowException
                // line.
                dgv[e.ColumnIndex, e.RowIndex].ErrorText = e.Exception.Message;
            }
            catch (Exception ex)
            {
                _log.Error("Could not set error text", ex);
            }
            // Stops the grid from rethrowing the exception. The error is then visible only through
            // the log and the cell's error text.
            e.ThrowException = false;
        }

        /// <summary>
        /// Hides the period.
        /// </summary>
        private void HidePeriod()
        {
            // The grid sits inside periodGroupBox, so hiding the group box also hides the grid.
            // ShowPeriodGrid reverses every line here.
            this.periodGroupBox.Visible = false;
            this.periodColumnLabel.Visible = false;
            this.label4.Visible = false;
            this.periodComboBox.Visible = false;
            this.periodSelectionTextBox.Visible = false;
        }

        /// <summary>
        /// Initializes the GUI.
        /// </summary>
        /// <param name="frequencyInfo">The frequency information.</param>
        /// <returns>Whether the loading succeeded</returns>
        private bool InitializeGui(FrequencyInfo frequencyInfo)
        {
            // Each combo gets its own array from this list. If two combos were bound to the same
            // array object, they would share one CurrencyManager, and choosing a column in one
            // combo would move the others.
            var columns = new List<string>(frequencyInfo.Parent.GetColumns());

            // Period controls start hidden. Only text mode with HasPeriods shows them again,
            // through ShowPeriodGrid.
            this.HidePeriod();

            this.yearSelectionTextBox.Text = string.Empty;
            this.periodSelectionTextBox.Text = string.Empty;

            this.yearComboBox.DataSource = columns.ToArray();
            // Binding a DataSource selects the first item, so the year and period combos are
            // cleared until ApplyExpression restores a saved column. The date combo is not cleared
            // and keeps its first item.
            this.yearComboBox.SelectedIndex = -1;
            this.periodComboBox.DataSource = columns.ToArray();
            this.periodComboBox.SelectedIndex = -1;
            this.dateComboBox.DataSource = columns.ToArray();
            // Exactly one of the two panels is enabled, according to the saved mode.
            // DateFieldCheckBoxCheckedChanged keeps the same rule.
            this.textDatePanel.Enabled = !frequencyInfo.IsDateTime;
            this.datePanel.Enabled = frequencyInfo.IsDateTime;

            CheckDateTimeField(frequencyInfo.IsDateTime);
            if (!frequencyInfo.IsDateTime)
            {
                // In text mode the year selection and highlight are restored first. The period
                // ones follow only when the format has periods.
                ApplyExpression(
                    frequencyInfo.YearColumn,
                    frequencyInfo.YearStart,
                    frequencyInfo.YearLen,
                    this.yearComboBox,
                    this.yearSelectionTextBox,
                    frequencyInfo);

                if (frequencyInfo.HasPeriods)
                {
                    ApplyExpression(
                        frequencyInfo.PeriodColumn,
                        frequencyInfo.PeriodStart,
                        frequencyInfo.PeriodLen,
                        this.periodComboBox,
                        this.periodSelectionTextBox,
                        frequencyInfo);
                    this.ShowPeriodGrid(frequencyInfo.PeriodMapping, frequencyInfo);
                }
                else
                {
                    this.HidePeriod();
                }
            }
            else
            {
                // In date mode only the date column is restored. The year and period combos stay
                // unselected, and their sample boxes stay empty.
                this.dateComboBox.SelectedItem = frequencyInfo.DateColumn;
            }

            // Always true. The handlers depend on this value, through _initialized, to start
            // writing to the model.
            return true;
        }

        /// <summary>
        /// Periods the combo box selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void PeriodComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the change raised by the DataSource binding and by ApplyExpression during
            // loading.
            if (!_initialized)
            {
                return;
            }

            var periodCol = this.periodComboBox.SelectedValue as string;
            // Stored even when null, so clearing the combo also clears PeriodColumn in the model.
            this._frequencyInfo.PeriodColumn = periodCol;
            // The sample is loaded only when a column is actually selected and the combo is
            // visible, which means the format has periods.
            if (((this.periodComboBox.SelectedIndex > -1) && periodComboBox.Visible) && periodCol != null)
            {
                this.periodSelectionTextBox.Text = this._frequencyInfo.GetSample(periodCol);
            }

            // Forces a repaint, which runs PeriodDataGridViewCellFormatting again over the visible
            // local codes.
            this.periodDataGridView.Invalidate();
        }

        /// <summary>
        /// Periods the data grid view cell formatting.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellFormattingEventArgs"/> instance containing the event data.</param>
        private void PeriodDataGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!this._initialized)
            {
                return;
            }

            // Without periods the grid is hidden, and no validation colours are applied.
            if (!this._frequencyInfo.HasPeriods)
            {
                return;
            }

            // Only the editable local-code column is validated. The SDMX column is read-only and
            // keeps its default style.
            if (e.ColumnIndex == this.localPeriodColumn.Index)
            {
                var localCode = e.Value as string;
                // A null or empty value is marked yellow as missing, a code rejected by
                // IsValidCode is marked red, and a valid one is painted white with its error text
                // cleared.
                if (!string.IsNullOrEmpty(localCode))
                {
                    if (this._frequencyInfo.IsValidCode(localCode))
                    {
                        e.CellStyle.BackColor = Color.White;
                        this.periodDataGridView[e.ColumnIndex, e.RowIndex].ErrorText = null;
                    }
                    else
                    {
                        e.CellStyle.BackColor = Color.Red;
                        this.periodDataGridView[e.ColumnIndex, e.RowIndex].ErrorText = "Invalid code";
                    }
                }
                else
                {
                    e.CellStyle.BackColor = Color.Yellow;
                    this.periodDataGridView[e.ColumnIndex, e.RowIndex].ErrorText = "Missing value";
                }
            }
        }

        /// <summary>
        /// Periods the data grid view cell value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void PeriodDataGridViewCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this._initialized)
            {
                return;
            }

            // A row index of -1 is the header row. Only edits to a local-code cell are pushed to
            // the model.
            if (e.ColumnIndex == this.localPeriodColumn.Index && e.RowIndex > -1)
            {
                // The grid is bound to PeriodMap copies, not to the dictionary itself. This
                // handler writes each edit back as an SDMX-to-local pair, and a cleared cell sends
                // a null local code.
                var sdmxCode = this.periodDataGridView[this.sdmxPeriodColumn.Index, e.RowIndex].Value as string;
                var localCode = this.periodDataGridView[e.ColumnIndex, e.RowIndex].Value as string;
                this._frequencyInfo.SetPeriodMapping(sdmxCode, localCode);
            }
        }

        /// <summary>
        /// Periods the selection text box selection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void PeriodSelectionTextBoxSelectionChanged(object sender, EventArgs e)
        {
            if (!_initialized)
            {
                return;
            }

            var selectionTextBox = (RichTextBox)sender;
            // An empty selection stores start 0, whatever the caret position is.
            this._frequencyInfo.PeriodStart = selectionTextBox.SelectionLength > 0 ? selectionTextBox.SelectionStart : 0;
            // A selection that reaches the end of the text is stored as length -1, the same form
            // ApplyExpression reads back. For example, text "2020-M01" with start 5 and length 3
            // gives 5 + 3 = 8, the text length, so PeriodStart is 5 and PeriodLen is -1.
            if (selectionTextBox.SelectionLength > 0
                && ((selectionTextBox.SelectionLength + selectionTextBox.SelectionStart) == selectionTextBox.Text.Length))
            {
                this._frequencyInfo.PeriodLen = -1;
            }
            else
            {
                // Otherwise the exact length is stored. A length of 0 means no highlight, and
                // ApplyExpression then selects nothing on reload.
                this._frequencyInfo.PeriodLen = selectionTextBox.SelectionLength;
            }
        }

        /// <summary>
        /// Shows the period grid.
        /// </summary>
        /// <param name="periodTable">The period table.</param>
        /// <param name="frequencyInfo">The frequency information.</param>
        private void ShowPeriodGrid(IDictionary<string, string> periodTable, FrequencyInfo frequencyInfo)
        {
            // Reverses HidePeriod, including making localPeriodColumn editable again.
            this.periodGroupBox.Visible = true;
            this.periodComboBox.Visible = true;
            this.periodColumnLabel.Visible = true;
            this.localPeriodColumn.ReadOnly = false;

            // Builds a new array each call, with rows ordered by SDMX code. Each PeriodMap is
            // created from the key, and its LocalCode is copied from the value.
            var view = periodTable.OrderBy(row => row.Key)
                .Select(row => new PeriodMap(row.Key) { LocalCode = row.Value })
                .ToArray();
            this.periodDataGridView.DataSource = view;
            // These names replace the quoted designer values, so the columns bind to the SdmxCode
            // and LocalCode properties of PeriodMap.
            this.sdmxPeriodColumn.DataPropertyName = "SdmxCode";
            this.localPeriodColumn.DataPropertyName = "LocalCode";
            // Sorting is turned off so the rows keep the key order set above.
            this.sdmxPeriodColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The group box title shows the readable code of the current time format.
            this.periodGroupBox.Text = frequencyInfo.TimeFormat.ReadableCode;
            this.periodSelectionTextBox.Visible = true;
            this.label4.Visible = true;
        }

        /// <summary>
        /// Years the combo box selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void YearComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_initialized)
            {
                return;
            }

            // As with the period column, the model is updated even when nothing is selected, in
            // which case null is stored.
            var yearCol = this.yearComboBox.SelectedValue as string;
            this._frequencyInfo.YearColumn = yearCol;
            if (this.yearComboBox.SelectedIndex > -1 && yearCol != null)
            {
                // Replacing the text resets the highlight, so the user must highlight the year
                // part again for the new column.
                this.yearSelectionTextBox.Text = this._frequencyInfo.GetSample(yearCol);
            }
        }

        /// <summary>
        /// Years the selection text box selection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void YearSelectionTextBoxSelectionChanged(object sender, EventArgs e)
        {
            if (!_initialized)
            {
                return;
            }

            var selectionTextBox = (RichTextBox)sender;
            // Unlike the period handler, the year length is always stored as is, never as -1. A
            // highlight that runs to the end keeps its exact length.
            this._frequencyInfo.YearStart = selectionTextBox.SelectionLength > 0 ? selectionTextBox.SelectionStart : 0;
            this._frequencyInfo.YearLen = selectionTextBox.SelectionLength;
        }

#region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent, so disposing it also
            // releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeDimensionTranscodingUC));
            this.timeDimensionGroupBox = new System.Windows.Forms.GroupBox();
            this.datePanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.dateComboBox = new System.Windows.Forms.ComboBox();
            this.textDatePanel = new System.Windows.Forms.Panel();
            this.periodSelectionTextBox = new System.Windows.Forms.RichTextBox();
            this.yearSelectionTextBox = new System.Windows.Forms.RichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.periodComboBox = new System.Windows.Forms.ComboBox();
            this.periodColumnLabel = new System.Windows.Forms.Label();
            this.yearComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dateFieldCheckBox = new System.Windows.Forms.CheckBox();
            this.periodGroupBox = new System.Windows.Forms.GroupBox();
            this.periodDataGridView = new System.Windows.Forms.DataGridView();
            this.sdmxPeriodColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.localPeriodColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectionToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timeDimensionGroupBox.SuspendLayout();
            this.datePanel.SuspendLayout();
            this.textDatePanel.SuspendLayout();
            this.periodGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // timeDimensionGroupBox
            // 
            this.timeDimensionGroupBox.Controls.Add(this.datePanel);
            this.timeDimensionGroupBox.Controls.Add(this.textDatePanel);
            this.timeDimensionGroupBox.Controls.Add(this.dateFieldCheckBox);
            this.timeDimensionGroupBox.Controls.Add(this.periodGroupBox);
            this.timeDimensionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeDimensionGroupBox.Location = new System.Drawing.Point(0, 0);
            this.timeDimensionGroupBox.Name = "timeDimensionGroupBox";
            this.timeDimensionGroupBox.Size = new System.Drawing.Size(734, 335);
            this.timeDimensionGroupBox.TabIndex = 2;
            this.timeDimensionGroupBox.TabStop = false;
            this.timeDimensionGroupBox.Text = "Time dimension rules";
            // 
            // datePanel
            // 
            this.datePanel.Controls.Add(this.label3);
            this.datePanel.Controls.Add(this.dateComboBox);
            this.datePanel.Location = new System.Drawing.Point(14, 68);
            this.datePanel.Name = "datePanel";
            this.datePanel.Size = new System.Drawing.Size(358, 55);
            this.datePanel.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Date column";
            // 
            // dateComboBox
            // 
            this.dateComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dateComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateComboBox.FormattingEnabled = true;
            this.dateComboBox.Location = new System.Drawing.Point(131, 21);
            this.dateComboBox.Name = "dateComboBox";
            this.dateComboBox.Size = new System.Drawing.Size(180, 21);
            this.dateComboBox.TabIndex = 12;
            this.dateComboBox.SelectedIndexChanged += new System.EventHandler(this.DateComboBoxSelectedIndexChanged);
            // 
            // textDatePanel
            // 
            this.textDatePanel.Controls.Add(this.periodSelectionTextBox);
            this.textDatePanel.Controls.Add(this.yearSelectionTextBox);
            this.textDatePanel.Controls.Add(this.label4);
            this.textDatePanel.Controls.Add(this.label2);
            this.textDatePanel.Controls.Add(this.periodComboBox);
            this.textDatePanel.Controls.Add(this.periodColumnLabel);
            this.textDatePanel.Controls.Add(this.yearComboBox);
            this.textDatePanel.Controls.Add(this.label1);
            this.textDatePanel.Location = new System.Drawing.Point(13, 134);
            this.textDatePanel.Name = "textDatePanel";
            this.textDatePanel.Size = new System.Drawing.Size(360, 192);
            this.textDatePanel.TabIndex = 14;
            // 
            // periodSelectionTextBox
            // 
            this.periodSelectionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.periodSelectionTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.periodSelectionTextBox.HideSelection = false;
            this.periodSelectionTextBox.Location = new System.Drawing.Point(132, 135);
            this.periodSelectionTextBox.MaxLength = 50;
            this.periodSelectionTextBox.Multiline = false;
            this.periodSelectionTextBox.Name = "periodSelectionTextBox";
            this.periodSelectionTextBox.Size = new System.Drawing.Size(180, 20);
            this.periodSelectionTextBox.TabIndex = 5;
            this.periodSelectionTextBox.Text = string.Empty;
            this.selectionToolTip.SetToolTip(this.periodSelectionTextBox, resources.GetString("periodSelectionTextBox.ToolTip"));
            this.periodSelectionTextBox.SelectionChanged += new System.EventHandler(this.PeriodSelectionTextBoxSelectionChanged);
            // 
            // yearSelectionTextBox
            // 
            this.yearSelectionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.yearSelectionTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.yearSelectionTextBox.HideSelection = false;
            this.yearSelectionTextBox.Location = new System.Drawing.Point(132, 57);
            this.yearSelectionTextBox.MaxLength = 50;
            this.yearSelectionTextBox.Multiline = false;
            this.yearSelectionTextBox.Name = "yearSelectionTextBox";
            this.yearSelectionTextBox.Size = new System.Drawing.Size(182, 20);
            this.yearSelectionTextBox.TabIndex = 2;
            this.yearSelectionTextBox.Text = string.Empty;
            this.selectionToolTip.SetToolTip(this.yearSelectionTextBox, "Please note that the year highlight should be 4 digits. In case of two column tra" +
        "nscoding year highlighting is not supported.");
            this.yearSelectionTextBox.SelectionChanged += new System.EventHandler(this.YearSelectionTextBoxSelectionChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Highlight Period part";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Highlight Year part";
            // 
            // periodComboBox
            // 
            this.periodComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.periodComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.periodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodComboBox.FormattingEnabled = true;
            this.periodComboBox.Location = new System.Drawing.Point(132, 108);
            this.periodComboBox.Name = "periodComboBox";
            this.periodComboBox.Size = new System.Drawing.Size(180, 21);
            this.periodComboBox.TabIndex = 4;
            this.periodComboBox.Visible = false;
            this.periodComboBox.SelectedIndexChanged += new System.EventHandler(this.PeriodComboBoxSelectedIndexChanged);
            // 
            // periodColumnLabel
            // 
            this.periodColumnLabel.AutoSize = true;
            this.periodColumnLabel.Location = new System.Drawing.Point(6, 108);
            this.periodColumnLabel.Name = "periodColumnLabel";
            this.periodColumnLabel.Size = new System.Drawing.Size(74, 13);
            this.periodColumnLabel.TabIndex = 2;
            this.periodColumnLabel.Text = "Period column";
            // 
            // yearComboBox
            // 
            this.yearComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.yearComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.yearComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearComboBox.FormattingEnabled = true;
            this.yearComboBox.Location = new System.Drawing.Point(130, 30);
            this.yearComboBox.Name = "yearComboBox";
            this.yearComboBox.Size = new System.Drawing.Size(180, 21);
            this.yearComboBox.TabIndex = 1;
            this.yearComboBox.SelectedIndexChanged += new System.EventHandler(this.YearComboBoxSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Year column";
            // 
            // dateFieldCheckBox
            // 
            this.dateFieldCheckBox.AutoSize = true;
            this.dateFieldCheckBox.Location = new System.Drawing.Point(22, 44);
            this.dateFieldCheckBox.Name = "dateFieldCheckBox";
            this.dateFieldCheckBox.Size = new System.Drawing.Size(271, 17);
            this.dateFieldCheckBox.TabIndex = 0;
            this.dateFieldCheckBox.Text = "Is the local column data type date/time or timestamp";
            this.dateFieldCheckBox.UseVisualStyleBackColor = true;
            this.dateFieldCheckBox.CheckedChanged += new System.EventHandler(this.DateFieldCheckBoxCheckedChanged);
            // 
            // periodGroupBox
            // 
            this.periodGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.periodGroupBox.Controls.Add(this.periodDataGridView);
            this.periodGroupBox.Location = new System.Drawing.Point(379, 28);
            this.periodGroupBox.Name = "periodGroupBox";
            this.periodGroupBox.Size = new System.Drawing.Size(336, 298);
            this.periodGroupBox.TabIndex = 4;
            this.periodGroupBox.TabStop = false;
            this.periodGroupBox.Text = "Period transcoding";
            this.periodGroupBox.Visible = false;
            // 
            // periodDataGridView
            // 
            this.periodDataGridView.AllowUserToAddRows = false;
            this.periodDataGridView.AllowUserToDeleteRows = false;
            this.periodDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.periodDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.periodDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sdmxPeriodColumn,
            this.localPeriodColumn});
            this.periodDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.periodDataGridView.Location = new System.Drawing.Point(3, 16);
            this.periodDataGridView.Name = "periodDataGridView";
            this.periodDataGridView.RowHeadersVisible = false;
            this.periodDataGridView.Size = new System.Drawing.Size(330, 279);
            this.periodDataGridView.TabIndex = 0;
            this.periodDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.PeriodDataGridViewCellFormatting);
            this.periodDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.PeriodDataGridViewCellValueChanged);
            this.periodDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.GridDataError);
            // 
            // sdmxPeriodColumn
            // 
            this.sdmxPeriodColumn.DataPropertyName = "\"ID\"";
            this.sdmxPeriodColumn.HeaderText = "SDMX Code";
            this.sdmxPeriodColumn.Name = "sdmxPeriodColumn";
            this.sdmxPeriodColumn.ReadOnly = true;
            // 
            // localPeriodColumn
            // 
            this.localPeriodColumn.DataPropertyName = "\"Local code\"";
            this.localPeriodColumn.HeaderText = "Local code";
            this.localPeriodColumn.Name = "localPeriodColumn";
            // 
            // selectionToolTip
            // 
            this.selectionToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.selectionToolTip.ToolTipTitle = "Time transcoding";
            // 
            // TimeDimensionTranscodingUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.timeDimensionGroupBox);
            this.Name = "TimeDimensionTranscodingUC";
            this.Size = new System.Drawing.Size(734, 335);
            this.timeDimensionGroupBox.ResumeLayout(false);
            this.timeDimensionGroupBox.PerformLayout();
            this.datePanel.ResumeLayout(false);
            this.datePanel.PerformLayout();
            this.textDatePanel.ResumeLayout(false);
            this.textDatePanel.PerformLayout();
            this.periodGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.periodDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
#endregion

        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The time dimension group box
        /// </summary>
        private System.Windows.Forms.GroupBox timeDimensionGroupBox;

        /// <summary>
        /// The period group box
        /// </summary>
        private System.Windows.Forms.GroupBox periodGroupBox;

        /// <summary>
        /// The period data grid view
        /// </summary>
        private System.Windows.Forms.DataGridView periodDataGridView;

        /// <summary>
        /// The SDMX period column
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn sdmxPeriodColumn;

        /// <summary>
        /// The local period column
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn localPeriodColumn;

        /// <summary>
        /// The period combo box
        /// </summary>
        private System.Windows.Forms.ComboBox periodComboBox;

        /// <summary>
        /// The period column label
        /// </summary>
        private System.Windows.Forms.Label periodColumnLabel;

        /// <summary>
        /// The year combo box
        /// </summary>
        private System.Windows.Forms.ComboBox yearComboBox;

        /// <summary>
        /// The label1
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// The date field check box
        /// </summary>
        private System.Windows.Forms.CheckBox dateFieldCheckBox;

        /// <summary>
        /// The label2
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// The label4
        /// </summary>
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// The year selection text box
        /// </summary>
        private System.Windows.Forms.RichTextBox yearSelectionTextBox;

        /// <summary>
        /// The period selection text box
        /// </summary>
        private System.Windows.Forms.RichTextBox periodSelectionTextBox;

        /// <summary>
        /// The selection tool tip
        /// </summary>
        private System.Windows.Forms.ToolTip selectionToolTip;

        /// <summary>
        /// The date panel
        /// </summary>
        private System.Windows.Forms.Panel datePanel;

        /// <summary>
        /// The label3
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// The date combo box
        /// </summary>
        private System.Windows.Forms.ComboBox dateComboBox;

        /// <summary>
        /// The text date panel
        /// </summary>
        private System.Windows.Forms.Panel textDatePanel;
    }
}

/*
 * Edits transcoding rules that map values of one or more local database columns to SDMX codelist
 * codes for one or more components, shown as a DataGridView with one text column per local column
 * and one combo box column per component. The rules table comes from one of three managers
 * (existing, empty or new) through the TableInfo setter. After populateGui builds the columns, the
 * table is bound through a BindingSource. save writes it back, first deleting any transcoding the
 * current one replaced. Rules can be imported and exported as semicolon CSV, filled automatically
 * by exact code or by description similarity (run through background workers that hand the grid
 * work to the UI thread), and checked by validate. The table info, localCodes and the two filter
 * flags are shared state, so fill, showEmpty or an import must run before populateGui and before
 * the grid operations.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DgvFilterPopup;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Ma.Transcoding.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Entities;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

using log4net;

using org.ralralor.ma.Builder;
using org.ralralor.ma.Controller;
using org.ralralor.ma.gui.Dialogs;
using org.ralralor.ma.Helper;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Properties;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    public partial class CodedComponentTranscodingUC : UserControl, ITranscodingView
    {
        /// <summary>
        /// Logger shared by all instances; it records export failures, grid data errors, combo
        /// selections and auto-match write failures.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(CodedComponentTranscodingUC));
        /// <summary>
        /// All five managers are built from the same mapping store connection settings. The
        /// existing, empty and new managers return a TranscodingTableInfo for _mappingId through
        /// Run; the delete and save managers write one back through Save.
        /// </summary>
        private readonly DeleteTranscodingManager _deleteTranscodingManager;
        private readonly EmptyTranscodingManager _emptyTranscodingManager;
        private readonly ExistingTranscodingManager _existingTranscodingManager;
        /// <summary>
        /// Mapping id taken from the parent dialog's mapping item at construction; every Run call
        /// loads rules for this id.
        /// </summary>
        private readonly long _mappingId;
        private readonly NewTranscodingManager _newTranscoding;
        /// <summary>
        /// Owning dialog: supplies the dataset query, the connection row, the codelist adapter, and
        /// the column and component names used in messages and expected CSV headers.
        /// </summary>
        private readonly TranscodingDialog _parentDialog;
        private readonly SaveRulesManager _saveRulesManager;
        /// <summary>
        /// For each local column name (compared without regard to case), a map from code to
        /// description, read by the string overload of autoMatchDescription. When the map is empty,
        /// that method returns -1 at once. clear empties it.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> columnCodeDescriptionMap = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Filter popup manager for the grid. Its BaseFilter is rebuilt by BuildFilterExpression
        /// whenever HideAssignedCodes or ShowNonExistingCodes changes a flag.
        /// </summary>
        private readonly DgvFilterManager filterManager = new DgvFilterManager();
        /// <summary>
        /// Controller for the dissemination database named by the dialog's connection row. It
        /// supplies the available codes for Sync and GetAvailableCodesFromDDB, and the codes with
        /// descriptions for initializeDescription.
        /// </summary>
        private readonly ILocalDatabaseController localDbController;
        /// <summary>
        /// Sits between the rules DataTable and the grid. Its Filter decides which rules appear as
        /// grid rows, which GetDataTable relies on when it swaps the filter.
        /// </summary>
        private readonly BindingSource transcodingSource;
        private string _filterExpression = string.Empty;
        /// <summary>
        /// Per local column, the codes that GetNonExistingFilter turns into an IN filter while
        /// showNonExisingCodes is on.
        /// </summary>
        private TranscodingCodesList _nonExistingCodes;
        /// <summary>
        /// Table info that was replaced while it still had a transcoding id; save deletes it before
        /// saving the current one.
        /// </summary>
        private TranscodingTableInfo _toDeleteTranscodingInfo;
        /// <summary>
        /// Current rules. Assigned only through the TableInfo setter, so the replacement
        /// bookkeeping always runs.
        /// </summary>
        private TranscodingTableInfo _transcodingTableInfo;
        /// <summary>
        /// Static, so every instance shares one connection manager; the constructor reads its
        /// mapping store connection settings.
        /// </summary>
        private static readonly MappingStoreConnectionManager _mappingStoreConnectionManager = new MappingStoreConnectionManager();
        /// <summary>
        /// Cached handler delegates for the combo editing control. A null componentComboBox marks
        /// that no editing control has been set up yet. The same four delegates are removed and
        /// re-added in transcodingGrid_EditingControlShowing.
        /// </summary>
        private EventHandler componentComboBox;
        private DrawItemEventHandler componentComboBoxDrawItemHandler;
        private EventHandler componentComboBoxDropDown;
        private MeasureItemEventHandler componentComboBoxMeasureItem;
        private bool hideAssignedCodes;
        /// <summary>
        /// The rules DataTable. After fill, showEmpty or an import it is the same object as
        /// _transcodingTableInfo.TranscodingDataTable; clear disposes it and sets it to null.
        /// </summary>
        private DataTable localCodes;
        /// <summary>
        /// Item width in pixels for the combo drop-down. Set in
        /// transcodingGrid_EditingControlShowing from the current cell's width and read by the
        /// measure and drop-down handlers.
        /// </summary>
        private int maxWidth;
        /// <summary>
        /// Flipped by each ShowNonExistingCodes call; while true, BuildFilterExpression adds the
        /// non-existing code filter.
        /// </summary>
        private bool showNonExisingCodes;


        /// <summary>
        /// Needs a parent dialog whose MappingItem, ConnectionRow, DatasetRow and CodeSetAdapter
        /// are read now or later. The constructor only builds helpers: no rules are loaded until
        /// fill, showEmpty or an import, and no grid columns exist until populateGui.
        /// </summary>
        public CodedComponentTranscodingUC(TranscodingDialog parentDialog)
        {
            // Creates the grid and its group box, so it must run before the grid settings below.
            InitializeComponent();
            _mappingId = parentDialog.MappingItem.Map_id;
            ConnectionStringSettings connectionString = _mappingStoreConnectionManager.MappingStoreConnectionStringSettings;
            _existingTranscodingManager = new ExistingTranscodingManager(connectionString);
            _newTranscoding = new NewTranscodingManager(connectionString);
            _saveRulesManager = new SaveRulesManager(connectionString);
            _emptyTranscodingManager = new EmptyTranscodingManager(connectionString);
            _deleteTranscodingManager = new DeleteTranscodingManager(connectionString);

            _parentDialog = parentDialog;

            transcodingSource = new BindingSource();
            transcodingGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            transcodingGrid.AutoGenerateColumns = false;

            // The local database is built from the dialog's connection row, and the provider
            // chosen by that row's DB_TYPE gives the controller that reads codes from it.
            var ddbProviderManager = new DdbProviderManager();

            var ddbDataBuilder = new DdbDatabaseBuilder();

            Database localDb = ddbDataBuilder.Build(parentDialog.ConnectionRow);

            IDdbProvider provider = ddbProviderManager.GetInstance(parentDialog.ConnectionRow.DB_TYPE);


            localDbController = provider.GetLocalDatabaseController(localDb);

            // Null here makes the first combo editing control receive its one-time style setup.
            this.componentComboBox = null;

            // Filters are not generated for every column; SetTranscodingGridSource attaches text
            // filters to the local columns only.
            filterManager.AutoCreateFilters = false;

            // The two auto-match workers are created and wired here rather than in
            // InitializeComponent. Their DoWork bodies pass the grid work to the UI thread with
            // Invoke.
            this.backgroundWorkerAutoMatch = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerAutoMatch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerAutoMatch_DoWork);
            this.backgroundWorkerAutoMatch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerAutoMatch_RunWorkerCompleted);

            this.backgroundWorkerAutoMatchExport = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerAutoMatchExport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerAutoMatchExport_DoWork);
            this.backgroundWorkerAutoMatchExport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerAutoMatchExport_RunWorkerCompleted);



            // Removing the handler before adding it keeps a single subscription, even if it was
            // already attached.
            transcodingGrid.CellFormatting -= transcodingGrid_CellFormatting;
            transcodingGrid.CellFormatting += transcodingGrid_CellFormatting;

            // LanguageHelper's event is static and would otherwise keep a reference to this
            // control; the Disposed handler removes the subscription again.
            LanguageHelper.CurrentLanguageChanged -= LanguageHelper_CurrentLanguageChanged;
            LanguageHelper.CurrentLanguageChanged += LanguageHelper_CurrentLanguageChanged;

            Disposed += CodedComponentTranscodingUC_Disposed;
        }

        /// <summary>
        /// Setting the flag rebuilds the filter manager's base filter. When true, only rules with
        /// at least one empty component stay visible.
        /// </summary>
        public bool HideAssignedCodes
        {
            get
            {
                return hideAssignedCodes;
            }

            set
            {
                hideAssignedCodes = value;
                filterManager.BaseFilter = BuildFilterExpression();
            }
        }

        public bool ShowSync => true;

        public TranscodingTableInfo TableInfo
        {
            get
            {
                return _transcodingTableInfo;
            }

            // Swaps in new rules. When the outgoing info had a transcoding id, it is kept in
            // _toDeleteTranscodingInfo so save can remove it. An incoming info with that same id
            // gets -1, so the new rules are not stored under the id being deleted. The outgoing
            // DataTable is disposed, which is why every caller points localCodes at the new table
            // right after assigning. On the first assignment there is nothing to keep or dispose.
            private set
            {
                if (_transcodingTableInfo != null)
                {
                    if (_transcodingTableInfo.ComponentMapping.HasTranscodingId)
                    {
                        _toDeleteTranscodingInfo = _transcodingTableInfo;
                        if (value.ComponentMapping.TranscodingId == _toDeleteTranscodingInfo.ComponentMapping.TranscodingId)
                        {
                            // No need to assign to deleted transcoding id.
                            value.ComponentMapping.TranscodingId = -1;
                        }
                    }

                    _transcodingTableInfo.TranscodingDataTable.Dispose();
                }

                _transcodingTableInfo = value;
            }
        }

        /// <summary>
        /// Fills empty component cells by exact code. For each grid row with a local value in
        /// fromColumn and no code in the target component, it takes the first codelist entry whose
        /// ID equals the value, stores its LCD_ID and counts it. Cells that already hold a code are
        /// never overwritten. fromColumn is the grid column Name, the bare local column name;
        /// toComponent is a component id. Returns the count, or 0 when either grid column is
        /// missing.
        /// </summary>
        public int autoMatch(string fromColumn, string toComponent)
        {
            int resultSetMaxCount = 0;
            string targetName = "Component " + toComponent;

            // Matches every character other than ASCII letters, digits, @, _, - and $. It strips
            // the local value for a second try, so 'A.1 ' is retried as 'A1'.
            Regex getColumnSpecification = new Regex(@"[^A-Za-z0-9@_\-\$]");

            if (transcodingGrid.Columns.Contains(targetName) && transcodingGrid.Columns.Contains(fromColumn))
            {
                if (transcodingGrid.Columns[targetName] is DataGridViewComboBoxColumn targetColumn)
                {
                    // The combo column's DataSource is the codelist table built in
                    // addComponentToGrid, including its blank first row. That row has a null ID
                    // and is filtered out below.
                    MaStoreDataSet.CodeSetDataTable codeSetDataTable = (MaStoreDataSet.CodeSetDataTable)targetColumn.DataSource;
                    DataGridViewTextBoxColumn sourceColumn = transcodingGrid.Columns[fromColumn] as DataGridViewTextBoxColumn;
                    // Commits a pending cell edit first, so the loop reads the value the user was
                    // typing.
                    if (transcodingGrid.IsCurrentCellDirty)
                    {
                        transcodingGrid.EndEdit(DataGridViewDataErrorContexts.Commit);
                    }

                    for (int rowIndex = 0; rowIndex < transcodingGrid.Rows.Count; rowIndex++)
                    {
                        DataGridViewRow row = transcodingGrid.Rows[rowIndex];
                        object columnValue = row.Cells[sourceColumn.Index].Value;
                        // Rows without a local value are skipped, including the grid's new-row
                        // placeholder, whose value is null.
                        if (!Convert.IsDBNull(columnValue) && !string.IsNullOrEmpty((string)columnValue))
                        {
                            string columnValueString = (string)columnValue;
                            // Only cells that isCellValueEmpty reports as empty are matched.
                            if (isCellValueEmpty(((DataGridViewComboBoxCell)row.Cells[targetColumn.Index]).Value))
                            {
                                // Exact, case-sensitive comparison of the codelist ID with the
                                // local value; the first matching row wins.
                                MaStoreDataSet.CodeSetRow codeSetRow = codeSetDataTable.AsEnumerable().Where(setRow => !setRow.IsIDNull()).FirstOrDefault(setRow => setRow.ID.Equals(columnValueString));
                                if (codeSetRow == null)
                                {
                                    // found no match, try a regex and retry again
                                    columnValueString = getColumnSpecification.Replace(columnValueString, string.Empty);
                                    codeSetRow = codeSetDataTable.AsEnumerable().Where(setRow => !setRow.IsIDNull()).FirstOrDefault(setRow => setRow.ID.Equals(columnValueString));
                                }
                                // The LCD_ID is written to the underlying DataRow rather than to
                                // the cell, so it lands in the table that save and export read.
                                if (codeSetRow != null)
                                {
                                    ((DataRowView)row.DataBoundItem).Row[targetColumn.DataPropertyName] = codeSetRow.LCD_ID;
                                    resultSetMaxCount++;
                                }

                            }
                        }
                    }
                    // If the current row is still in edit, ending the BindingSource edit commits
                    // it, and the current cell is redrawn to show the new value.
                    if (transcodingGrid.IsCurrentRowDirty)
                    {
                        ((BindingSource)transcodingGrid.DataSource).EndEdit();
                        transcodingGrid.UpdateCellValue(targetColumn.Index, transcodingGrid.CurrentRow.Index);
                    }
                }
            }

            return resultSetMaxCount;
        }

        public void autoMatchDescription(Ralralor.Ma.Model.DataSetColumn fromColumn, Ralralor.Ma.Model.DsdComponent toComponent, TranscodingDialog transcodingDialog)
        {
            this._transcodingDialog = transcodingDialog;
            // Runs through a background worker, which hands the grid work to the UI thread. The
            // dialog is kept so the completion handler can stop its progress bar.
            backgroundWorkerAutoMatch.RunWorkerAsync(new Tuple<DataSetColumn, DsdComponent>(fromColumn, toComponent));
        }

        /// <summary>
        /// Builds and shows a small modal form asking for a threshold and a comparison method. OK
        /// returns the threshold text as typed, the chosen method and OK; any other close returns
        /// an empty string, Jaccard and Cancel. The combo index is cast straight to
        /// StringCompareMethodology, so the item order must follow the enum's numeric values.
        /// </summary>
        public Tuple<String, StringCompareMethodology, DialogResult> ShowDialog(string text, string caption)
        {
            // Updated by the SelectedIndexChanged lambda, which captures this local and supplies
            // the returned method.
            int comboBoxIndx = 0;

            Form prompt = new Form()
            {
                Width = 300,
                Height = 170,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                Text = caption,
                StartPosition = FormStartPosition.CenterScreen
            };
            Label textLabel = new Label() { Left = 15, Top = 20, Text = text };
            TextBox threshold = new TextBox() { Left = 15, Top = 40, Width = 40 };

            // The key handler receives the box's text as it is before the key is applied.
            threshold.KeyPress += ((sender, e) => Numeric_KeyPress(sender, e, threshold.Text));


            Label scoringLabel = new Label() { Left = 15, Top = 75, Text = text };
            ComboBox comboBox1 = new ComboBox() { Left = 15, Top = 95 };

            comboBox1.DroppedDown = true;
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Items.Insert(0, StringCompareMethodology.Jaccard.ToString());
            comboBox1.Items.Insert(1, StringCompareMethodology.DamerauLevenshtein.ToString());
            // The lambda both refills the threshold box and records the selected index.
            comboBox1.SelectedIndexChanged += ((sender, e) => comboBoxIndx = comboBox1_SelectedIndexChanged(sender, e, threshold));
            // Assigned after the handler is attached, so it fires once and prefills the threshold
            // with the configured Jaccard value.
            comboBox1.SelectedIndex = 0; // select Jaccard by default


            // The button's DialogResult makes ShowDialog return OK; AcceptButton below lets Enter
            // do the same.
            Button confirmation = new Button() { Text = "Ok", Left = 150, Width = 100, Top = 95, DialogResult = DialogResult.OK };
            confirmation.Click += ((sender, e) => prompt.Close());

            prompt.Controls.Add(threshold);
            prompt.Controls.Add(comboBox1);
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);
            prompt.Controls.Add(scoringLabel);
            prompt.AcceptButton = confirmation;

            if (prompt.ShowDialog() == DialogResult.OK)
            {
                return new Tuple<String, StringCompareMethodology, DialogResult>(threshold.Text, (StringCompareMethodology)comboBoxIndx, DialogResult.OK);
            }
            else
            {
                // Closing the form any other way gives Cancel, and both auto-match workers then
                // set their result to DialogResult.Cancel.
                return new Tuple<String, StringCompareMethodology, DialogResult>(string.Empty, StringCompareMethodology.Jaccard, DialogResult.Cancel);
            }

        }

        /// <summary>
        /// Taken together, the condition is true only for a '.' typed while the text already holds
        /// one. That key is swallowed and every other key reaches the box: with '0.5' in the box, a
        /// second '.' is ignored but 'x' is accepted.
        /// </summary>
        private void Numeric_KeyPress(object sender, KeyPressEventArgs e, string text)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '\b' && text.Contains('.') && e.KeyChar == '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Prefills the threshold from the AutoMatchMaxValue setting of the chosen method, or
        /// clears it when that setting is missing. Returns the selected index for ShowDialog's
        /// result.
        /// </summary>
        private int comboBox1_SelectedIndexChanged(object sender, EventArgs e, TextBox textBox)
        {
            ComboBox comboBox = (ComboBox)sender;
            int selectedIndex = comboBox.SelectedIndex;

            if (selectedIndex == 0) 
            {
                textBox.Text = ConfigurationManager.AppSettings["AutoMatchMaxValueJaccardDistance"] != null ? ConfigurationManager.AppSettings["AutoMatchMaxValueJaccardDistance"] : string.Empty;
            }
            if (selectedIndex == 1) {
                textBox.Text = ConfigurationManager.AppSettings["AutoMatchMaxValueDamerauLevenshteinDistance"] != null ? ConfigurationManager.AppSettings["AutoMatchMaxValueDamerauLevenshteinDistance"] : string.Empty;
            }

            return comboBox.SelectedIndex;
        }

        /// <summary>
        /// Description auto-match over columnCodeDescriptionMap. Returns -1 when the map is empty
        /// or has no entry for fromColumn. For each row with a local value, an empty target cell
        /// and a known description, every codelist row's TEXT is scored with SentenceMatch.compare,
        /// and the highest score above 0 wins. On a tie the earlier codelist row is kept. Returns
        /// the number of cells filled, or 0 when either grid column is missing.
        /// </summary>
        public int autoMatchDescription(string fromColumn, string toComponent)
        {
            if (this.columnCodeDescriptionMap == null || this.columnCodeDescriptionMap.Count == 0)
            {
                return -1;
            }

            int resultSetMaxCount = 0;
            string targetName = "Component " + toComponent;

            // This local shadows the field and holds only fromColumn's code-to-description map.
            Dictionary<string, string> columnCodeDescriptionMap = null;
            if (!this.columnCodeDescriptionMap.TryGetValue(fromColumn, out columnCodeDescriptionMap))
            {
                return -1;
            }
            if (transcodingGrid.Columns.Contains(targetName) && transcodingGrid.Columns.Contains(fromColumn))
            {
                if (transcodingGrid.Columns[targetName] is DataGridViewComboBoxColumn targetColumn)
                {
                    MaStoreDataSet.CodeSetDataTable codeSetDataTable = (MaStoreDataSet.CodeSetDataTable)targetColumn.DataSource;
                    DataGridViewTextBoxColumn sourceColumn = transcodingGrid.Columns[fromColumn] as DataGridViewTextBoxColumn;
                    if (transcodingGrid.IsCurrentCellDirty)
                    {
                        transcodingGrid.EndEdit(DataGridViewDataErrorContexts.Commit);
                    }

                    for (int rowIndex = 0; rowIndex < transcodingGrid.Rows.Count; rowIndex++)
                    {
                        DataGridViewRow row = transcodingGrid.Rows[rowIndex];
                        string columnValueString = row.Cells[sourceColumn.Index].Value as string;
                        if (!string.IsNullOrEmpty(columnValueString))
                        {
                            DataGridViewComboBoxCell cell = row.Cells[targetColumn.Index] as DataGridViewComboBoxCell;
                            string description = null;
                            if (isCellValueEmpty(cell.Value) && columnCodeDescriptionMap.TryGetValue(columnValueString, out description))
                            {

                                // Starting at 0 means a code scoring 0 or less is never chosen.
                                // Scores 0, 3 and 3 pick the second row, because the third is not
                                // strictly greater.
                                int max = 0;
                                MaStoreDataSet.CodeSetRow codeSetRow = null;
                                SentenceMatch match = new SentenceMatch(description);
                                foreach (MaStoreDataSet.CodeSetRow setRow in codeSetDataTable)
                                {
                                    int similarity = match.compare(setRow.TEXT);
                                    if (similarity > max)
                                    {
                                        max = similarity;
                                        codeSetRow = setRow;
                                    }
                                }
                                if (codeSetRow != null)
                                {
                                    ((DataRowView)row.DataBoundItem).Row[targetColumn.DataPropertyName] = codeSetRow.LCD_ID;
                                    resultSetMaxCount++;
                                }
                            }
                        }

                    }
                    if (transcodingGrid.IsCurrentRowDirty)
                    {
                        ((BindingSource)transcodingGrid.DataSource).EndEdit();
                        transcodingGrid.UpdateCellValue(targetColumn.Index, transcodingGrid.CurrentRow.Index);
                    }
                }
            }

            return resultSetMaxCount;
        }

        /// <summary>
        /// Unbinds the grid and the binding source before emptying and disposing localCodes, so
        /// neither refers to the table while its rows are removed. Nothing happens when localCodes
        /// is already null, which also leaves the description map untouched.
        /// </summary>
        public void clear()
        {
            if (localCodes != null)
            {
                transcodingGrid.DataSource = null;
                transcodingSource.DataSource = null;
                localCodes.Rows.Clear();
                localCodes.Dispose();
                localCodes = null;
                if (_transcodingTableInfo != null)
                {
                    _transcodingTableInfo.TranscodingDataTable.Clear();
                }

                columnCodeDescriptionMap.Clear();
            }
        }

        /// <summary>
        /// Writes the rules to a semicolon-separated file. The header holds the quoted DataTable
        /// column names of the local columns, then of the components. Then comes one line per
        /// non-deleted rule: local values quoted, and each component's LCD_ID turned back into its
        /// codelist ID. An empty component gives an empty, unquoted field. A rule with A='x' and
        /// component B holding the LCD_ID of code 'X1' becomes "x";"X1". Any error is shown and
        /// logged, and the file may be left partly written.
        /// </summary>
        public void exportRules(string fileName)
        {
            try
            {
                // Opened before the codelist maps are read, and closed in finally so the
                // connection is released on success and on failure.
                MappingStoreDbManager.Open();

                // Per codelist id, each LCD_ID mapped to its code ID; built once before anything
                // is written.
                Dictionary<long, Dictionary<long, string>> codesPkToIdMap = BuildCodesPkToIdMap();
                using (var textWriter = new StreamWriter(fileName))
                {
                    Collection<DsdComponent> components = _transcodingTableInfo.Components;
                    // One slot per local column plus one per component. The same array is reused
                    // for the header and for every rule line.
                    int firstCsvColumnIndex = _transcodingTableInfo.Columns.Count + _transcodingTableInfo.Components.Count;
                    int firstComponentPosition = components[0].Position;

                    var csvFields = new string[firstCsvColumnIndex];
                    int csvColumn = 0;
                    foreach (DataSetColumn localColumn in _transcodingTableInfo.Columns)
                    {
                        // Header names are read from localCodes at each column's Position, so they
                        // carry the 'Column ' or 'Component ' prefix that importRules accepts.
                        csvFields[csvColumn++] = $"\"{localCodes.Columns[localColumn.Position].ColumnName}\"";
                    }

                    foreach (DsdComponent component in _transcodingTableInfo.Components)
                    {
                        csvFields[csvColumn++] = $"\"{localCodes.Columns[component.Position].ColumnName}\"";
                    }

                    textWriter.WriteLine(string.Join(";", csvFields));
                    foreach (DataRow row in localCodes.Rows)
                    {
                        // Rows marked Deleted are skipped; reading their values would throw.
                        if (row.RowState != DataRowState.Deleted)
                        {
                            csvColumn = 0;
                            foreach (DataSetColumn localColumn in _transcodingTableInfo.Columns)
                            {
                                csvFields[csvColumn++] = $"\"{row[localColumn.Position]}\"";
                            }

                            foreach (DsdComponent component in _transcodingTableInfo.Components)
                            {
                                if (!row.IsNull(component.Position))
                                {
                                    // An LCD_ID missing from the codelist map throws here, and the
                                    // catch below reports it as an export error.
                                    csvFields[csvColumn++] = $"\"{codesPkToIdMap[component.CodelistId][Convert.ToInt64(row[component.Position])]}\"";
                                }
                                else
                                {
                                    csvFields[csvColumn++] = string.Empty;
                                }
                            }

                            textWriter.WriteLine(string.Join(";", csvFields));
                        }
                    }

                    textWriter.Flush();
                    textWriter.Close();
                }

                // The success message names the mapping's columns and components as the parent
                // dialog lists them.
                MessageBox.Show(
                                "The transcoding rules for mappings between local columns " + string.Join(",", _parentDialog.MappingItem.Columns.ToArray()) + " and SDMX Components " + string.Join(",", _parentDialog.MappingItem.Components.ToArray()) +
                                " were successfuly exported to file " +
                                fileName,
                                "Success",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                                "An error occurred while trying to export transcoding rules to file " + fileName + " . The error message is :\n" + ex.Message,
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                _log.Error(ex.Message, ex);
            }
            finally
            {
                MappingStoreDbManager.Close();
            }
        }

        /// <summary>
        /// Loads the saved rules for the mapping, points localCodes at their table, then loads
        /// local code descriptions. populateGui must follow to show them.
        /// </summary>
        public void fill()
        {
            TableInfo = _existingTranscodingManager.Run(_mappingId);
            localCodes = _transcodingTableInfo.TranscodingDataTable;
            this.initializeDescription();
        }

        /// <summary>
        /// Passes the dataset's query and the mapped local columns to the local database
        /// controller.
        /// </summary>
        public TranscodingCodesList GetAvailableCodesFromDDB()
        {
            return localDbController.GetAvailableCodes(_parentDialog.DatasetRow.QUERY, _transcodingTableInfo.Columns);
        }

        /// <summary>
        /// Copies grid rows into a new all-string DataTable whose columns are named by each grid
        /// column's DataPropertyName. All clears the binding filter for the copy, Unassigned swaps
        /// in GetUnassignedFilter, and Selection keeps the current filter but takes only selected
        /// rows. The old filter is restored at the end. Grid rows follow transcodingSource.Filter,
        /// so changing the filter changes which rows are read.
        /// </summary>
        public DataTable GetDataTable(DataTableType type)
        {
            var result = new DataTable();

            foreach (DataGridViewColumn col in transcodingGrid.Columns)
            {
                // Every column is text here; component cells give their stored LCD_ID as a string,
                // not the code ID.
                result.Columns.Add(new DataColumn(col.DataPropertyName, typeof(string)));
            }

            string oldFilter = transcodingSource.Filter;
            if (type == DataTableType.All)
            {
                // A null or empty filter is left alone, since there is nothing to clear.
                if (oldFilter != null && oldFilter.Length > 0)
                {
                    transcodingSource.Filter = string.Empty;
                }
            }
            else if (type == DataTableType.Unassigned)
            {
                string unassignedFilter = GetUnassignedFilter();
                if (unassignedFilter != oldFilter)
                {
                    transcodingSource.Filter = unassignedFilter;
                }
            }

            // The grid's new-row placeholder has empty local cells and is dropped by the check
            // below.
            foreach (DataGridViewRow row in transcodingGrid.Rows)
            {
                if (type != DataTableType.Selection || row.Selected)
                {
                    bool newRow = true;
                    DataRow col = result.NewRow();
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        DataGridViewColumn gridCol = transcodingGrid.Columns[cell.ColumnIndex];
                        if (gridCol.DataPropertyName.StartsWith("Column "))
                        {
                            // A row is kept only if every local column has non-blank text. The
                            // first blank one stops copying that row and drops it, so a rule with
                            // A='x' and B=' ' is left out.
                            newRow = cell.Value != null && (string.Empty + cell.Value).Trim().Length > 0;
                            if (!newRow)
                            {
                                break;
                            }
                        }

                        col[gridCol.DataPropertyName] = (string.Empty + cell.Value).Trim();
                    }

                    if (newRow)
                    {
                        result.Rows.Add(col);
                    }
                    else
                    {
                        col = null;
                    }
                }
            }

            // Puts back the filter that was active on entry, so the visible rows are as before.
            if (transcodingSource.Filter != oldFilter)
            {
                transcodingSource.Filter = oldFilter;
            }

            return result;
        }

        public string getExpression()
        {
            return null;
        }

        /// <summary>
        /// Rows.Count also counts rows marked Deleted that have not yet been accepted.
        /// </summary>
        public bool hasRules()
        {
            return localCodes.Rows.Count > 0;
        }

        /// <summary>
        /// Replaces the rules with local codes read from a CSV file, optionally with descriptions.
        /// The header needs one field per local column, or two when descriptions are added. Each
        /// field is 'Column X' or just 'X', or 'Description X', quotes allowed, matched to column
        /// names without regard to case. Each data line becomes one rule with no components. A
        /// description field adds a LocalColumnCode with that text to its column's CodeMap, keyed
        /// by the code read on the same line. Any bad header or field aborts with an exception.
        /// </summary>
        public void importCodes(string fileName)
        {
            // Splits on a comma or semicolon only when an even number of double quotes follows,
            // that is, outside quoted text: "a;b";c splits into "a;b" and c.
            var csvSeparatorRegex = new Regex("[,;](?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");
            // Strips trailing commas and semicolons from the header only, so 'Column A;Column B;;'
            // yields two fields; data lines keep theirs.
            var finalSemicolonsRegex = new Regex(@"[;,]+$");
            // Removes every double quote from a field value, not only the enclosing pair.
            var quoteEscape = new Regex("\"");
            // Accepts an optional quote, an optional 'Column ' prefix and a name of word
            // characters; a name containing spaces does not match.
            var columnHeaderRegex = new Regex("^\"?(?:Column )?(?<column>\\w+)\"?$");
            var descHeaderRegex = new Regex("^\"?Description (?<column>\\w+)\"?$");

            // Starts from an empty transcoding. The old info passes through the TableInfo setter
            // and may be queued for deletion.
            TableInfo = _emptyTranscodingManager.Run(_mappingId);
            localCodes = _transcodingTableInfo.TranscodingDataTable;

            using (var textReader = new StreamReader(fileName))
            {
                string line = textReader.ReadLine() ?? string.Empty;
                line = finalSemicolonsRegex.Replace(line, string.Empty);
                string[] fields = csvSeparatorRegex.Split(line);
                int count = _transcodingTableInfo.Columns.Count;
                // With 2 local columns, a header of 2 or 4 fields passes and one of 3 fails.
                if (fields.Length != count && fields.Length != count * 2)
                {
                    throw new Exception($"Number of columns, {fields.Length}, in the CSV file {fileName} do not match the number of local columns, {count}");
                }

                var columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataSetColumn columnInfo in _transcodingTableInfo.Columns)
                {
                    columns.Add(columnInfo.Name.ToLowerInvariant(), columnInfo.Name);
                }

                var dds = new List<string>();
                // Case-insensitive lookup of the mapped columns by name, so the lower-cased header
                // names below still find them.
                var metadataColumns = new Dictionary<string, DataSetColumn>(StringComparer.OrdinalIgnoreCase);

                foreach (DataSetColumn column in _transcodingTableInfo.Columns)
                {
                    metadataColumns.Add(column.Name, column);
                }


                // columnsNames and dds run parallel to the header fields. columnsNames holds the
                // column name; dds holds either 'Column X', the DataTable column to fill, or
                // 'Description X'.
                var columnsNames = new List<string>();
                for (int i = 0; i < fields.Length; i++)
                {
                    // A description header is tested first; otherwise colName comes from the
                    // column pattern. A header matching neither leaves both names empty and ends
                    // in the exception below.
                    Match headerMatch = descHeaderRegex.Match(fields[i]);
                    string descColumnName = string.Empty;
                    string colName = string.Empty;
                    if (headerMatch.Success)
                    {
                        descColumnName = headerMatch.Groups["column"].Value.ToLowerInvariant();
                    }
                    else
                    {
                        headerMatch = columnHeaderRegex.Match(fields[i]);
                        if (headerMatch.Success)
                        {
                            colName = headerMatch.Groups["column"].Value.ToLowerInvariant();
                        }
                    }

                    // A repeated column header is not added again, and having no description name
                    // it also ends in the exception.
                    if (metadataColumns.TryGetValue(colName, out _) && !dds.Contains("Column " + colName))
                    {
                        columnsNames.Add(colName);
                        dds.Add("Column " + colName);
                    }
                    else
                    {
                        if (descColumnName.Length > 0 && metadataColumns.TryGetValue(descColumnName, out DataSetColumn ds))
                        {
                            columnsNames.Add(descColumnName);
                            dds.Add("Description " + ds.Name);
                            if (metadataColumns.TryGetValue(descColumnName, out DataSetColumn column))
                            {
                                //first of all clear codemap containing auto generated code map.
                                column.CodeMap.Clear();
                            }
                        }
                        else
                        {
                            // The message lists the header the file should start with, built from
                            // the mapping's column names.
                            throw new Exception($"The field {fields[i]} at position {i} doesn't match any of the mapped columns or no header was included.Please include the following header in the first line of the csv file\nColumn {string.Join(";Column ", _parentDialog.MappingItem.Columns.ToArray())}");
                        }
                    }
                }

                // Per line, maps a column name to the code read for it, so that column's
                // description field can find its code; emptied after each line. A description
                // field must therefore come after its column's code field on the line, or the
                // lookup below fails.
                var descriptions = new Dictionary<string, string>();
                // The header is row 1, so the first data line is reported as row 2.
                int rowNo = 1;
                while (!textReader.EndOfStream)
                {
                    string row = textReader.ReadLine();
                    rowNo++;
                    if (row != null)
                    {
                        // Fields past the header's count are ignored; a line with fewer fields
                        // fails on the missing index.
                        string[] fieldValueList = csvSeparatorRegex.Split(row);
                        DataRow newRow = localCodes.NewRow();
                        for (int i = 0; i < fields.Length; i++)
                        {
                            fieldValueList[i] = quoteEscape.Replace(fieldValueList[i], string.Empty);
                            // The case-insensitive lookup gives the column's declared name, even
                            // though columnsNames holds it lower-cased.
                            string columnName = metadataColumns[columnsNames[i]].Name;
                            if (dds[i].StartsWith("Column"))
                            {
                                string value = fieldValueList[i];
                                DataColumn dataTableColumn = localCodes.Columns[dds[i]];
                                // Values longer than the DataTable column's MaxLength are rejected
                                // with the row number and the value.
                                int maxValueLength = dataTableColumn.MaxLength;
                                if (!string.IsNullOrEmpty(value))
                                {
                                    if (value.Length <= maxValueLength)
                                    {
                                        newRow[dataTableColumn] = value;
                                        if (!descriptions.ContainsKey(columnName))
                                        {
                                            descriptions.Add(columnName, value);
                                        }
                                    }
                                    else
                                    {
                                        throw new InvalidDataException(string.Format(
                                                                                      "Field at column '{0}' at row {1} exceeds maximum length {2}. The field value was: {3}",
                                                                                      dds[i],
                                                                                      rowNo,
                                                                                      maxValueLength,
                                                                                      value));
                                    }
                                }
                                else
                                {
                                    // Every local column must have a value on every line.
                                    throw new InvalidDataException(string.Format(
                                                                                  "Field at column '{0}' at row {1} was empty",
                                                                                  dds[i],
                                                                                  rowNo));
                                }
                            }
                            else if (dds[i].StartsWith("Description"))
                            {
                                DataSetColumn columnInfo = metadataColumns[columnName];
                                string code = descriptions[columnName];
                                // Only the first description seen for a code is kept; later lines
                                // with the same code leave it unchanged.
                                if (!columnInfo.CodeMap.ContainsKey(code))
                                {
                                    var localColumnCode = new LocalColumnCode(columnInfo.DatasetColumnId, code);
                                    columnInfo.CodeMap.Add(code, localColumnCode);
                                    LocalisedStringCollection descs = localColumnCode.Descriptions;
                                    descs.Add(new LocalisedDescription() { Text = fieldValueList[i] });
                                }
                            }
                        }

                        // The row is added only after all its fields have passed, so a failing
                        // line adds nothing while lines before it stay in the table.
                        localCodes.Rows.Add(newRow);

                        descriptions.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the rules with ones read from a CSV file whose header names every local column
        /// and every component exactly once, in any order, as 'Column X' or 'X' and 'Component Y'
        /// or 'Y'. Local values are copied after the length and emptiness checks. Component values
        /// are codelist IDs turned into LCD_IDs; an unknown or empty ID leaves that component empty
        /// without error. The layout matches what exportRules writes.
        /// </summary>
        public void importRules(string fileName)
        {
            var csvSeparatorRegex = new Regex("[,;](?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");
            var finalSemicolonsRegex = new Regex(@"[;,]+$");
            var quoteEscape = new Regex("\"");
            // These patterns are applied with Replace, so a field that does not match comes back
            // unchanged and then fails the name lookups. '"Column FREQ"' becomes 'FREQ'.
            var columnHeaderRegex = new Regex("^\"?(Column )?(?<column>\\w+)\"?$");
            var componentHeaderRegex = new Regex("^\"?(Component )?(?<component>\\w+)\"?$");

            TableInfo = _emptyTranscodingManager.Run(_mappingId);
            localCodes = _transcodingTableInfo.TranscodingDataTable;

            using (var textReader = new StreamReader(fileName))
            {
                string firstLine = textReader.ReadLine() ?? string.Empty;
                firstLine = finalSemicolonsRegex.Replace(firstLine, string.Empty);
                string[] fields = csvSeparatorRegex.Split(firstLine);
                // 2 local columns and 3 components need exactly 5 header fields.
                int columnAndComponentsCount = _transcodingTableInfo.Columns.Count + _transcodingTableInfo.Components.Count;
                if (fields.Length != columnAndComponentsCount)
                {
                    throw new Exception($"Number of columns, {fields.Length}, in the CSV file {fileName} do not match the number of local columns and sdmx components, total {columnAndComponentsCount}");
                }

                // Holds, in header order, the DataTable column name for each field ('Column X' or
                // 'Component Y'), which lets fields come in any order.
                var columns = new List<string>();
                var metadataColumns = new Dictionary<string, DataSetColumn>(StringComparer.OrdinalIgnoreCase);

                foreach (DataSetColumn column in _transcodingTableInfo.Columns)
                {
                    metadataColumns.Add(column.Name, column);
                }

                var components = new Dictionary<string, DsdComponent>(StringComparer.OrdinalIgnoreCase);

                foreach (DsdComponent component in _transcodingTableInfo.Components)
                {
                    components.Add(component.Id, component);
                }

                // For each component column, the codelist whose IDs its values are looked up in.
                var associatedCodelists = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

                //identify columns and components
                for (int i = 0; i < fields.Length; i++)
                {
                    string columnFieldMatch = columnHeaderRegex.Replace(fields[i], "${column}");
                    // A name is tried as a local column first. Only if it is not one, or that
                    // column was already taken, is it tried as a component id.
                    if (metadataColumns.ContainsKey(columnFieldMatch) && !columns.Contains("Column " + columnFieldMatch))
                    {
                        columns.Add("Column " + columnFieldMatch);
                    }
                    else
                    {
                        string componentFieldMatch = componentHeaderRegex.Replace(fields[i], "${component}");
                        string componentColumnName = "Component " + componentFieldMatch;

                        if (components.TryGetValue(componentFieldMatch, out var component) && !columns.Contains(componentColumnName))
                        {
                            columns.Add(componentColumnName);
                            associatedCodelists.Add(componentColumnName, component.CodelistId);
                        }
                        else
                        {
                            throw new Exception($"The following field,  '{fields[i]}', at position {i} doesn't match any of the mapped columns or components or no header was included.\r\nPlease include the following header in the first line of the csv file\nColumn {string.Join(";Column ", _parentDialog.MappingItem.Columns.ToArray())};Component {string.Join(";Component ", _parentDialog.MappingItem.Components.ToArray())}");
                        }
                    }
                }

                // Built once: per codelist id, code ID to LCD_ID, compared with exact case.
                var associatedCodes = BuildCodesMap();

                int rowNo = 1;
                while (!textReader.EndOfStream)
                {
                    string row = textReader.ReadLine();
                    rowNo++;
                    if (row != null)
                    {
                        string[] fieldValueList = csvSeparatorRegex.Split(row);
                        DataRow newRow = localCodes.NewRow();
                        for (int i = 0; i < fields.Length; i++)
                        {
                            fieldValueList[i] = quoteEscape.Replace(fieldValueList[i], string.Empty);
                            if (columns[i].StartsWith("Column"))
                            {
                                string value = fieldValueList[i];
                                DataColumn dataTableColumn = localCodes.Columns[columns[i]];
                                int maxValueLength = dataTableColumn.MaxLength;
                                if (!string.IsNullOrEmpty(value))
                                {
                                    if (value.Length <= maxValueLength)
                                    {
                                        newRow[dataTableColumn] = value;
                                    }
                                    else
                                    {
                                        throw new InvalidDataException(string.Format(
                                                                                      "Field at column '{0}' at row {1} exceeds maximum length {2}. The field value was: {3}",
                                                                                      columns[i],
                                                                                      rowNo,
                                                                                      maxValueLength,
                                                                                      value));
                                    }
                                }
                                else
                                {
                                    throw new InvalidDataException(
                                                                    string.Format("Field at column '{0}' at row {1} was empty", columns[i], rowNo));
                                }
                            }
                            else // Component
                            {
                                long codelistId = associatedCodelists[columns[i]];
                                // An ID not in the codelist, including an empty field, leaves the
                                // component DBNull; validate later rejects a rule with only some
                                // components set.
                                if (associatedCodes[codelistId].TryGetValue(fieldValueList[i], out long pkId))
                                {
                                    newRow[columns[i]] = pkId;
                                }
                            }
                        }

                        // Same table as localCodes.
                        _transcodingTableInfo.TranscodingDataTable.Rows.Add(newRow);
                    }
                }

                // The previous table was disposed by the TableInfo setter, so the binding source
                // is pointed at the new one.
                transcodingSource.DataSource = _transcodingTableInfo.TranscodingDataTable;
            }
        }

        /// <summary>
        /// Builds the grid columns for the current table info and binds the rules. The error box is
        /// queued with BeginInvoke, so it opens after the current call returns rather than in the
        /// middle of it.
        /// </summary>
        public void populateGui()
        {
            SetTranscodingGridSource();

            BeginInvoke(new MethodInvoker(() => ShowTableInfoErrors()));
        }

        /// <summary>
        /// Deletes the replaced transcoding first, then saves the current rules. If the new info
        /// shared the deleted id, the TableInfo setter has already set it to -1.
        /// </summary>
        public void save()
        {
            // Null when no transcoding with an id has been replaced.
            if (_toDeleteTranscodingInfo != null)
            {
                _deleteTranscodingManager.Save(_toDeleteTranscodingInfo);
            }

            _saveRulesManager.Save(_transcodingTableInfo);
        }

        public bool showActionComboBox()
        {
            return true;
        }

        /// <summary>
        /// Starts a new transcoding. When the manager returns no rules, Sync fills them from the
        /// dissemination database. If the table is still empty, a message is queued for
        /// ShowTableInfoErrors instead of loading descriptions.
        /// </summary>
        public void showEmpty()
        {
            TableInfo = _newTranscoding.Run(_mappingId);
            if (_transcodingTableInfo.TranscodingDataTable.Rows.Count == 0)
            {
                Sync();
            }

            localCodes = _transcodingTableInfo.TranscodingDataTable;
            if (_transcodingTableInfo.TranscodingDataTable.Rows.Count > 0)
            {
                initializeDescription();
            }
            else
            {
                _transcodingTableInfo.ErrorMessages.Add("No suitable codes found in the dissemination database.");
            }
        }

        public bool showExport()
        {
            return true;
        }

        public bool showExpression()
        {
            return true;
        }

        /// <summary>
        /// Stores the list and flips the flag, so successive calls alternate between showing only
        /// the listed codes and dropping that filter, whatever list is passed.
        /// </summary>
        public void ShowNonExistingCodes(TranscodingCodesList nonExistingCodes)
        {
            _nonExistingCodes = nonExistingCodes;
            showNonExisingCodes = !showNonExisingCodes;
            filterManager.BaseFilter = BuildFilterExpression();
        }

        /// <summary>
        /// Shows every pending table info message once in a scrollable box, separated by dashed
        /// lines, then clears them. Returns whether any were shown.
        /// </summary>
        public bool ShowTableInfoErrors()
        {
            bool hasErrors = false;
            if (TableInfo != null && TableInfo.ErrorMessages.Count > 0)
            {
                using (var msgBox = new ScrollableMessageBox())
                {
                    var errors = new string[TableInfo.ErrorMessages.Count];
                    TableInfo.ErrorMessages.CopyTo(errors, 0);
                    msgBox.Text = Resources.Warning;
                    msgBox.Message = string.Join("\r\n-----\r\n", errors);
                    msgBox.ShowDialog();
                }

                TableInfo.ErrorMessages.Clear();
                hasErrors = true;
            }

            return hasErrors;
        }

        /// <summary>
        /// Merges the codes the dissemination database currently returns for the dataset query into
        /// the rules table. Merge with preserveChanges true keeps the current values of rows
        /// matched by primary key, so assigned components survive, and adds rows that are new. When
        /// the control has a handle, the binding is refreshed through Invoke on the control's
        /// thread; before that, populateGui binds the table later.
        /// </summary>
        public void Sync()
        {
            using (DataTable dt = localDbController.GetAvailableCodes(_parentDialog.DatasetRow.QUERY, _transcodingTableInfo))
            {
                if (dt.Rows.Count > 0)
                {
                    // Load mode suspends notifications and constraint checks while the rows are
                    // merged.
                    _transcodingTableInfo.TranscodingDataTable.BeginInit();
                    _transcodingTableInfo.TranscodingDataTable.BeginLoadData();
                    _transcodingTableInfo.TranscodingDataTable.Merge(dt, true);
                    _transcodingTableInfo.TranscodingDataTable.EndLoadData();
                    _transcodingTableInfo.TranscodingDataTable.EndInit();

                    if (IsHandleCreated)
                    {
                        var action = new MethodInvoker(() =>
                        {
                            transcodingSource.DataSource = TableInfo.TranscodingDataTable;
                            transcodingGrid.DataSource = transcodingSource;
                        });
                        Invoke(action);
                    }
                }
            }
        }

        /// <summary>
        /// For each component's combo column, reloads the codelist through the dialog's adapter and
        /// copies each code's TEXT into the column's own table by LCD_ID. The repaint then shows
        /// the new text through the 'ID : TEXT' formatting. Runs when the application language
        /// changes. The blank first row has no ID and is skipped.
        /// </summary>
        public void TranslateGrid()
        {
            foreach (DsdComponent component in _transcodingTableInfo.Components)
            {
                foreach (DataGridViewColumn dataGridColumn in transcodingGrid.Columns)
                {
                    // Only the combo column named for this component and bound to a codelist table
                    // is updated.
                    if (!(dataGridColumn is DataGridViewComboBoxColumn) ||
                        dataGridColumn.Name != "Component " + component.Id ||
                        !(((DataGridViewComboBoxColumn)dataGridColumn).DataSource is MaStoreDataSet.CodeSetDataTable))
                    {
                        continue;
                    }

                    var triplets = ((DataGridViewComboBoxColumn)dataGridColumn).DataSource as MaStoreDataSet.CodeSetDataTable;
                    MaStoreDataSet.CodeSetDataTable cstdt = _parentDialog.CodeSetAdapter.GetDataByCodeListID(component.CodelistId);

                    foreach (MaStoreDataSet.CodeSetRow ctrs in triplets.Rows)
                    {
                        if (!ctrs.IsIDNull())
                        {
                            // LCD_ID is numeric, so the filter needs no quoting; the first
                            // matching row is used.
                            DataRow[] rows = cstdt.Select("LCD_ID=" + ctrs.LCD_ID);
                            if (rows.Length != 0 && rows[0] is MaStoreDataSet.CodeSetRow cstr1)
                            {
                                ctrs.TEXT = cstr1.TEXT;
                            }
                        }
                    }
                }
            }

            transcodingGrid.Refresh();
        }

        /// <summary>
        /// Writes component values from a table shaped like GetDataTable's output back into the
        /// rules. Each row's 'Column ' values build a filter such as (`Column A` = 'O''Neil'), and
        /// a rule's components are updated only when exactly one rule matches. Each component value
        /// is looked up by the combo column's DisplayMember, the code ID. A match stores its
        /// ValueMember, the LCD_ID; no match clears the component.
        /// </summary>
        public void UpdateDataTable(DataTable dt)
        {
            foreach (DataRow dataRow in dt.Rows)
            {
                string filter = string.Empty;
                foreach (DataColumn dtCol in dt.Columns)
                {
                    if (dtCol.ColumnName.StartsWith("Column "))
                    {
                        filter = filter + (filter.Length > 0 ? " AND " : string.Empty) + "(`" + dtCol.ColumnName + "` = '" + EscapeLikeValue(string.Empty + dataRow[dtCol]) + "')";
                    }
                }

                // No match or several matches leave the rules untouched for that row.
                DataRow[] row = localCodes.Select(filter);
                if (row != null && row.Length == 1)
                {
                    foreach (DataColumn dtCol in dt.Columns)
                    {
                        if (dtCol.ColumnName.StartsWith("Component "))
                        {
                            if (transcodingGrid.Columns[dtCol.ColumnName] is DataGridViewComboBoxColumn dataGridViewCol && dataGridViewCol.DataSource is DataTable col)
                            {
                                string value = string.Empty + dataRow[dtCol.ColumnName];
                                DataRow[] row2 = col.Select("`" + dataGridViewCol.DisplayMember + "` = '" + EscapeLikeValue(value) + "'");

                                if (row2 != null && row2.Length != 0)
                                {
                                    row[0][dtCol.ColumnName] = row2[0][dataGridViewCol.ValueMember];
                                }
                                else
                                {
                                    row[0][dtCol.ColumnName] = DBNull.Value;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks every non-deleted rule: its component cells must be all filled or all empty. For
        /// a mixed rule it sets a row error, moves the binding position to it (counted among
        /// non-deleted rows in table order) and throws. Rules with every component filled are
        /// counted once per distinct combination of values; if there are none, it throws as well.
        /// Rules with no component pass without being counted. With components B and C, rows (5,7),
        /// (5,7) and (empty, empty) count 1 and pass.
        /// </summary>
        public bool validate()
        {
            var distinctTranscodingRules = new Dictionary<string, bool>();
            int rowCount = 0;
            int emptyCount = 0;
            foreach (DataRow row in localCodes.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                // Errors from an earlier run are cleared first.
                row.ClearErrors();
                var componentColumns = new List<string>();
                bool nullColumnFound = false, 
                    valueColumnFound = false;
                foreach (DataColumn column in localCodes.Columns)
                {
                    // Component columns are recognised by their name prefix; DBNull becomes an
                    // empty string here.
                    if (column.ColumnName.StartsWith("Component"))
                    {
                        componentColumns.Add(row[column].ToString());
                        if (string.IsNullOrEmpty(row[column].ToString()))
                        {
                            nullColumnFound = true;
                        }
                        else
                        {
                            valueColumnFound = true;
                        }
                    }
                }

                string separatedComponents = string.Join(",", componentColumns.ToArray());
                string error = null;
                if (!nullColumnFound)
                {
                    // Values stored in the map are always false, so a repeated combination finds
                    // its key with false and is skipped rather than added twice.
                    if (!distinctTranscodingRules.ContainsKey(separatedComponents) || distinctTranscodingRules[separatedComponents])
                    {
                        emptyCount++;
                        distinctTranscodingRules.Add(separatedComponents, nullColumnFound);
                    }
                }
                else
                {
                    if (valueColumnFound)
                    {
                        error = "Either all components must be mapped or none";
                    }
                }

                if (error != null)
                {
                    row.RowError = error;
                    transcodingSource.Position = rowCount;
                    throw new Exception(error);
                }

                rowCount++;
            }

            if (emptyCount == 0)
            {
                throw new Exception("No transcoding rules were found. Please either 'Clear Transcoding' or add transcoding rules");
            }

            return true;
        }

        /// <summary>
        /// DBNull, null or an LCD_ID below 1 count as no code; a cell holding 1 or more counts as
        /// assigned.
        /// </summary>
        private static bool isCellValueEmpty(object value)
        {
            return Convert.IsDBNull(value) || (value == null) || ((long)value) < 1;
        }

        /// <summary>
        /// Unbinds and drops all columns first, so a rebuild does not duplicate them; components
        /// are added afterwards by addComponentsToGrid.
        /// </summary>
        private void addColumnsToGrid()
        {
            transcodingGrid.DataSource = null;
            transcodingGrid.Columns.Clear();

            foreach (DataSetColumn columnInfo in _transcodingTableInfo.Columns)
            {
                addColumnToGrid(columnInfo.Name);
            }
        }

        /// <summary>
        /// Name is the bare column name, which the auto-match lookups use. DataPropertyName 'Column
        /// X' binds the cell to the rules table column of that name. Typing is limited to 50
        /// characters.
        /// </summary>
        private void addColumnToGrid(string columnName)
        {
            var column1 = new DataGridViewTextBoxColumn
            {
                Name = columnName,
                HeaderText = "Column " + columnName,
                DataPropertyName = "Column " + columnName,
                MaxInputLength = 50
            };
            transcodingGrid.Columns.Add(column1);
        }

        /// <summary>
        /// Adds one combo column per component after the local columns, so grid indices follow that
        /// order.
        /// </summary>
        private void addComponentsToGrid()
        {
            foreach (DsdComponent component in _transcodingTableInfo.Components)
            {
                addComponentToGrid(component.Id, component.CodelistId);
            }
        }

        /// <summary>
        /// Creates the combo column for one component, bound to the codelist rows from the dialog's
        /// adapter, with a blank row inserted at index 0. ID is displayed and LCD_ID stored, and
        /// cells use CodeComboBoxCell. The blank row is what the owner-drawn list shows as '(none)'
        /// and what combo_SelectedValueChanged treats as clearing the component.
        /// </summary>
        private void addComponentToGrid(string componentName, long cl_id)
        {
            var columnComboBox = new DataGridViewComboBoxColumn
            {
                Name = "Component " + componentName,
                Tag = "sdmx",
                DataPropertyName = "Component " + componentName,
                CellTemplate = new CodeComboBoxCell()
            };

            DataTable d = _parentDialog.CodeSetAdapter.GetDataByCodeListID(cl_id);
            DataRow emptyRow = d.NewRow();
            // Every column is made nullable before the blank row is inserted, so its null fields
            // pass the table's constraints.
            foreach (DataColumn c in d.Columns)
            {
                c.AllowDBNull = true;
            }

            d.Rows.InsertAt(emptyRow, 0);
            columnComboBox.Items.Insert(0, DBNull.Value);
            columnComboBox.DataSource = d;
            columnComboBox.DisplayMember = "ID";
            columnComboBox.ValueMember = "LCD_ID";
            columnComboBox.HeaderText = "Component " + componentName;
            columnComboBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            columnComboBox.AutoComplete = true;

            transcodingGrid.Columns.Add(columnComboBox);
        }

        private bool areComponentsEmpty(DataRow dataRow, int start_column)
        {
            int empties = 0;
            int nn = 0;
            for (int i = start_column; i < dataRow.Table.Columns.Count; i++)
            {
                if (!Convert.IsDBNull(dataRow[i]) && dataRow[i] != null)
                {
                    nn++;
                }
                else
                {
                    empties++;
                }
            }

            if (nn > 0)
            {
                if (empties > 0)
                {
                    dataRow.RowError = "Either all components must be mapped or none";
                    throw new Exception("Either all components must be mapped or none");
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// For each distinct codelist among the components, reads its codes once into a map from
        /// code ID to LCD_ID; a codelist shared by two components is loaded once. One data table is
        /// reused and cleared before each fill. A code ID appearing twice in one codelist makes Add
        /// throw.
        /// </summary>
        private Dictionary<long, Dictionary<string, long>> BuildCodesMap()
        {
            var result = new Dictionary<long, Dictionary<string, long>>();
            using (var cstAdapter = new CodeSetTableAdapter())
            {
                using (var dataTable = new MaStoreDataSet.CodeSetDataTable())
                {
                    foreach (DsdComponent component in _transcodingTableInfo.Components)
                    {
                        if (result.ContainsKey(component.CodelistId))
                        {
                            continue;
                        }

                        dataTable.Clear();
                        cstAdapter.FillByCodeListID(dataTable, component.CodelistId);
                        var values = new Dictionary<string, long>(StringComparer.Ordinal);
                        result.Add(component.CodelistId, values);
                        foreach (MaStoreDataSet.CodeSetRow row in dataTable)
                        {
                            values.Add(row.ID, row.LCD_ID);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The reverse of BuildCodesMap, used for export: per codelist id, LCD_ID to code ID.
        /// </summary>
        private Dictionary<long, Dictionary<long, string>> BuildCodesPkToIdMap()
        {
            var result = new Dictionary<long, Dictionary<long, string>>();
            using (var cstAdapter = new CodeSetTableAdapter())
            {
                using (var dataTable = new MaStoreDataSet.CodeSetDataTable())
                {
                    foreach (DsdComponent component in _transcodingTableInfo.Components)
                    {
                        if (result.ContainsKey(component.CodelistId))
                        {
                            continue;
                        }

                        dataTable.Clear();
                        cstAdapter.FillByCodeListID(dataTable, component.CodelistId);
                        var values = new Dictionary<long, string>();
                        result.Add(component.CodelistId, values);
                        foreach (MaStoreDataSet.CodeSetRow row in dataTable)
                        {
                            values.Add(row.LCD_ID, row.ID);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Combines the two optional filters into the filter manager's base filter. With both flags
        /// on it gives '([Component B] IS NULL)  AND  ([Column A] IN ('x'))'. With both off it
        /// returns an empty string, meaning no base filter.
        /// </summary>
        private string BuildFilterExpression()
        {
            var filterExpression = new StringBuilder();
            if (hideAssignedCodes)
            {
                filterExpression.Append("(");
                filterExpression.Append(GetUnassignedFilter());
                filterExpression.Append(") ");
            }

            if (showNonExisingCodes)
            {
                if (filterExpression.Length > 0)
                {
                    filterExpression.Append(" AND ");
                }

                filterExpression.Append(" (");
                filterExpression.Append(GetNonExistingFilter());
                filterExpression.Append(")");
            }

            return filterExpression.ToString();
        }

        /// <summary>
        /// Owner-draws each item of the editing combo box. Index 0, the blank row, is drawn as
        /// '(none)'; the others as 'ID : TEXT' with the text trimmed, inside the bounds sized by
        /// codedComboBox_MeasureItem.
        /// </summary>
        private void codedComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index > -1)
            {
                var rowView = (DataRowView)((ComboBox)sender).Items[e.Index];
                string value = "(none)";
                if (e.Index > 0)
                {
                    value = string.Format("{0} : {1}", rowView["ID"], rowView["TEXT"].ToString().Trim());
                }

                e.Graphics.DrawString(value, e.Font, new SolidBrush(e.ForeColor), e.Bounds, StringFormat.GenericDefault);
            }

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Widens the list to the cell width worked out in EditingControlShowing, plus the scroll
        /// bar.
        /// </summary>
        private void codedComboBox_DropDown(object sender, EventArgs e)
        {
            ((ComboBox)sender).DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth;
        }

        /// <summary>
        /// Gives each item the width maxWidth and a height for as many lines as its text needs at
        /// that width. With maxWidth 100 and text 250 pixels wide, 250/100+1 gives 3 lines, so the
        /// item is three text heights tall.
        /// </summary>
        private void codedComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            var control = sender as ComboBox;
            if (e.Index > -1)
            {
                var rowView = (DataRowView)control.Items[e.Index];
                string value = "(none)";
                if (e.Index > 0)
                {
                    value = string.Format("{0} : {1}", rowView["ID"], rowView["TEXT"].ToString().Trim());
                }

                SizeF size = e.Graphics.MeasureString(value, control.Font);
                if (size.Width > maxWidth)
                {
                    int numRows = ((int)size.Width / maxWidth) + 1;
                    e.ItemHeight = (int)size.Height * numRows;
                }
                else
                {
                    e.ItemHeight = (int)size.Height;
                }

                e.ItemWidth = maxWidth;
            }
        }

        /// <summary>
        /// Undoes the static subscription made in the constructor.
        /// </summary>
        private void CodedComponentTranscodingUC_Disposed(object sender, EventArgs e)
        {
            LanguageHelper.CurrentLanguageChanged -= LanguageHelper_CurrentLanguageChanged;
        }

        /// <summary>
        /// When the user picks the blank entry, whose value is DBNull, the combo is reset to no
        /// selection. The current rule's bound component column is then set to DBNull if it held a
        /// code; this is how a component is cleared.
        /// </summary>
        private void combo_SelectedValueChanged(object sender, EventArgs e)
        {
            var ctl = (ComboBox)sender;
            if (ctl.SelectedIndex > -1 && transcodingSource.Current != null)
            {
                object value = ctl.SelectedValue;
                _log.DebugFormat("Transcoding screen combo selected value {0}. Index : {1}", value, ctl.SelectedIndex);
                var selectedIsNull = (Convert.IsDBNull(value) || (value == null));
                if (selectedIsNull)
                {
                    ctl.SelectedIndex = -1;
                    var rowView = (DataRowView)transcodingSource.Current;
                    string columnName = transcodingGrid.Columns[transcodingGrid.CurrentCell.ColumnIndex].DataPropertyName;
                    _log.DebugFormat("Transcoding screen Column {0}.", columnName);
                    if (!rowView.Row.IsNull(columnName))
                    {
                        rowView.Row[columnName] = Convert.DBNull;
                    }
                }
            }
        }

        /// <summary>
        /// Escapes a value for a DataTable filter string literal: ']', '[', '%' and '*' are wrapped
        /// in brackets, and a single quote is doubled. a*b'c becomes a[*]b''c.
        /// </summary>
        private string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                switch (c)
                {
                    case ']':
                    case '[':
                    case '%':
                    case '*':
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds '[Column A] IN ('x','y')' for each column in _nonExistingCodes, joined with AND,
        /// doubling single quotes in the codes. Returns an empty string when there is no list or it
        /// is empty. A null code is joined as an empty string, giving ''.
        /// </summary>
        private string GetNonExistingFilter()
        {
            var result = new StringBuilder();

            if (_nonExistingCodes == null)
            {
                return string.Empty;
            }

            if (_nonExistingCodes.Count == 0)
            {
                return string.Empty;
            }

            int idx = 0;
            foreach (KeyValuePair<string, List<string>> pair in _nonExistingCodes)
            {
                string columnName = pair.Key;
                List<string> set = pair.Value;

                result.Append("[Column ");
                result.Append(columnName);
                result.Append("]");
                result.Append(" IN (");

                result.Append("'");
                result.Append(string.Join("','", set.Select(code => code == null ? code : code.Replace("'", "''")).ToArray()));
                result.Append("'");
                result.Append(")");

                if (idx < _nonExistingCodes.Count - 1)
                {
                    result.Append(" AND ");
                }

                idx++;
            }

            return result.ToString();
        }

        /// <summary>
        /// ORs an IS NULL test over every component column, named from the rules table at each
        /// component's Position, as in '[Component B] IS NULL OR [Component C] IS NULL'. This
        /// selects rules with at least one component not set.
        /// </summary>
        private string GetUnassignedFilter()
        {
            string result = string.Empty;
            foreach (DsdComponent component in _transcodingTableInfo.Components)
            {
                string col = _transcodingTableInfo.TranscodingDataTable.Columns[component.Position].ColumnName;
                result += (result.Length > 0 ? " OR " : string.Empty) + "[" + col + "] IS NULL";
            }

            return result;
        }

        /// <summary>
        /// Hands UpdateFromLocalCodeList a function that, for a given column, asks the local
        /// database for its codes with descriptions, using the dataset query, the column name and
        /// its DatasetColumnId.
        /// </summary>
        private void initializeDescription()
        {
            _transcodingTableInfo.Columns.UpdateFromLocalCodeList(column => localDbController.GetAvailableCodesWithDescription(_parentDialog.DatasetRow.QUERY, column.Name, column.DatasetColumnId, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Retranslates the component code texts when the application language changes.
        /// </summary>
        private void LanguageHelper_CurrentLanguageChanged(object sender, EventArgs e)
        {
            TranslateGrid();
        }

        /// <summary>
        /// Rebuilds the grid columns and binds the rules through transcodingSource. The column
        /// count is taken before the components are added, so only the local columns get text
        /// filters below.
        /// </summary>
        private void SetTranscodingGridSource()
        {
            addColumnsToGrid();
            int columnsCreatedSoFar = transcodingGrid.Columns.Count;
            addComponentsToGrid();
            transcodingSource.DataSource = _transcodingTableInfo.TranscodingDataTable;
            transcodingGrid.DataSource = transcodingSource;

            // Mono's grid fails on the new row of a bound table (it adds the row as soon as it is
            // entered, and ends its edit out of range): there a blank rule, renewed once its local
            // code is typed, stands in for the new row. A rule without a component is not saved, and
            // one without a local code is not exported.
            if (Type.GetType("Mono.Runtime") != null)
            {
                transcodingGrid.AllowUserToAddRows = false;
                transcodingGrid.CellValueChanged -= AddBlankRule;
                transcodingGrid.CellValueChanged += AddBlankRule;
                AddBlankRule(null, null);
            }

            filterManager.DataGridView = transcodingGrid;
            // Filter indices equal grid column indices, and the local columns occupy the first
            // ones.
            for (int colIdx = 0; colIdx < columnsCreatedSoFar; colIdx++)
            {
                filterManager[colIdx] = new DgvTextBoxColumnFilter();
            }
        }

        private void AddBlankRule(object sender, EventArgs e)
        {
            var table = _transcodingTableInfo.TranscodingDataTable;
            // A blank rule is one whose every local column holds string.Empty; a DBNull cell does
            // not count. A new one is added only when no non-deleted blank rule exists, so typing
            // into the blank rule makes the next CellValueChanged add another.
            if (!table.Rows.Cast<DataRow>().Any(row => row.RowState != DataRowState.Deleted && _transcodingTableInfo.Columns.All(column => string.Empty.Equals(row[column.Position]))))
            {
                var blank = table.NewRow();
                foreach (DataSetColumn column in _transcodingTableInfo.Columns)
                {
                    blank[column.Position] = string.Empty;
                }

                table.Rows.Add(blank);
            }
        }

        /// <summary>
        /// Shows local codes as 'code : description' from the column's CodeMap, and component cells
        /// as 'ID : TEXT' from their codelist. Nothing is formatted while any cell is being edited,
        /// nor for header cells.
        /// </summary>
        private void transcodingGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (((DataGridView)sender).EditingControl != null || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            string cellValue = e.Value as string;

            if (cellValue != null && _transcodingTableInfo != null && transcodingGrid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                // column 
                foreach (DataSetColumn column in _transcodingTableInfo.Columns)
                {
                    // The grid column index is compared with ColumnOrdinal, so local grid columns
                    // must follow ordinal order. Codes without a description keep their raw value.
                    if (column.ColumnOrdinal == e.ColumnIndex)
                    {
                        if (column.CodeMap.TryGetValue(cellValue, out LocalColumnCode code) && code.Descriptions.Count > 0)
                        {
                            e.Value = string.Format("{0} : {1}", cellValue, code.Descriptions[0].Text);
                            e.FormattingApplied = true;
                            break;
                        }

                    }
                }
            }
            else
            {
                if (transcodingGrid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                {
                    // Component
                    var cell = (DataGridViewComboBoxCell)transcodingGrid[e.ColumnIndex, e.RowIndex];
                    // Only a long (an LCD_ID) is looked up. FindByLCD_ID returns null for an
                    // unknown key, which leaves the raw value.
                    if (cell.Value is long)
                    {
                        MaStoreDataSet.CodeSetRow row = ((MaStoreDataSet.CodeSetDataTable)((DataGridViewComboBoxColumn)transcodingGrid.Columns[e.ColumnIndex]).DataSource).FindByLCD_ID((long)cell.Value);
                        if (row != null)
                        {
                            e.Value = string.Format("{0} : {1}", row.ID, row.TEXT);
                            e.FormattingApplied = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs the failing cell and context, puts the message on the cell's ErrorText and stops
        /// the grid from throwing. Setting ErrorText is guarded, so a failing indexer only adds a
        /// log entry.
        /// </summary>
        private void transcodingGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            var dgv = (DataGridView)sender;
            _log.ErrorFormat("----- Data error occured with datagridview '{0}' at row '{1}' column '{2}'", dgv.Name, e.RowIndex, e.ColumnIndex);
            _log.ErrorFormat("Context of the error {0}", e.Context);
            _log.Error(e.Exception.Message, e.Exception);
            try
            {
                dgv[e.ColumnIndex, e.RowIndex].ErrorText = e.Exception.Message;
            }
            catch (Exception ex)
            {
                _log.Error("Could not set error text", ex);
            }

            // suppress modal dialog
            e.ThrowException = false; // This will suppress the pop-up      
        }

        /// <summary>
        /// Sets up the combo editing control when it appears. The grid may show the same editing
        /// control again, so the four handlers are removed before being added, leaving one
        /// subscription each. The style setup and delegate caching run only while componentComboBox
        /// is still null.
        /// </summary>
        private void transcodingGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox)
            {
                var cbo = (DataGridViewComboBoxEditingControl)e.Control;
                // The cell width minus the scroll bar and one pixel. MeasureItem and DropDown read
                // this value. Mono gives the editing control its grid only after this event.
                maxWidth = this.transcodingGrid.CurrentCell.Size.Width - SystemInformation.VerticalScrollBarWidth - 1;
                cbo.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth;

                if (componentComboBox != null)
                {
                    cbo.SelectedValueChanged -= componentComboBox;
                    cbo.DrawItem -= componentComboBoxDrawItemHandler;
                    cbo.MeasureItem -= componentComboBoxMeasureItem;
                    cbo.DropDown -= componentComboBoxDropDown;
                }
                else
                {
                    cbo.DropDownStyle = ComboBoxStyle.DropDownList;
                    cbo.DrawMode = DrawMode.OwnerDrawVariable;
                    cbo.AutoCompleteSource = AutoCompleteSource.ListItems;
                    cbo.AutoCompleteMode = AutoCompleteMode.Suggest;
                    componentComboBox = combo_SelectedValueChanged;
                    componentComboBoxDrawItemHandler = codedComboBox_DrawItem;
                    componentComboBoxMeasureItem = codedComboBox_MeasureItem;
                    componentComboBoxDropDown = codedComboBox_DropDown;
                }

                cbo.SelectedValueChanged += componentComboBox;
                cbo.DrawItem += componentComboBoxDrawItemHandler;
                cbo.MeasureItem += componentComboBoxMeasureItem;
                cbo.DropDown += componentComboBoxDropDown;
            }
        }

        /// <summary>
        /// Asks before a user deletes a rule; any answer but Yes cancels the deletion.
        /// </summary>
        private void transcodingGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove this transcoding rule", "Deleting transcoding rule", MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Run the description auto-match and its report export; both are created in the
        /// constructor.
        /// </summary>
        private BackgroundWorker backgroundWorkerAutoMatch;
        private BackgroundWorker backgroundWorkerAutoMatchExport;
        /// <summary>
        /// Dialog whose progress bar the completion handlers stop; set by autoMatchDescription and
        /// getAssociations.
        /// </summary>
        private TranscodingDialog _transcodingDialog;
        private System.ComponentModel.IContainer components;
        private GroupBox rulesGroupBox;
        private DataGridView transcodingGrid;

        /// <summary>
        /// Disposes the designer container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the grid, docked to fill, inside a 'Transcoding rules' group box that fills the
        /// control, and wires the grid's DataError, EditingControlShowing and UserDeletingRow
        /// handlers. CellFormatting is wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rulesGroupBox = new System.Windows.Forms.GroupBox();
            this.transcodingGrid = new System.Windows.Forms.DataGridView();
            this.rulesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transcodingGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // rulesGroupBox
            // 
            this.rulesGroupBox.Controls.Add(this.transcodingGrid);
            this.rulesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rulesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.rulesGroupBox.Name = "rulesGroupBox";
            this.rulesGroupBox.Size = new System.Drawing.Size(150, 150);
            this.rulesGroupBox.TabIndex = 5;
            this.rulesGroupBox.TabStop = false;
            this.rulesGroupBox.Text = "Transcoding rules";
            // 
            // transcodingGrid
            // 
            this.transcodingGrid.AllowUserToResizeRows = false;
            this.transcodingGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.transcodingGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.transcodingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transcodingGrid.Location = new System.Drawing.Point(3, 16);
            this.transcodingGrid.Name = "transcodingGrid";
            this.transcodingGrid.Size = new System.Drawing.Size(144, 131);
            this.transcodingGrid.TabIndex = 0;
            this.transcodingGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.transcodingGrid_DataError);
            this.transcodingGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.transcodingGrid_EditingControlShowing);
            this.transcodingGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.transcodingGrid_UserDeletingRow);
            // 
            // CodedComponentTranscodingUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rulesGroupBox);
            this.Name = "CodedComponentTranscodingUC";
            this.rulesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.transcodingGrid)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.DataGridView getDataGridView()
        {
            return transcodingGrid;
        }

        /// <summary>
        /// Starts the export worker, which scores each local code's description against the
        /// component's codelist and lets the user save the best matches as a CSV report; the rules
        /// themselves are not changed.
        /// </summary>
        public void getAssociations(DataSetColumn fromColumn, DsdComponent toComponent, TranscodingDialog transcodingDialog)
        {
            this._transcodingDialog = transcodingDialog;
            backgroundWorkerAutoMatchExport.RunWorkerAsync(new Tuple<DataSetColumn, DsdComponent>(fromColumn, toComponent));
        }

        /// <summary>
        /// Description auto-match. The result is -1 when no table info is loaded, fromColumn has no
        /// codes, or a grid column has the wrong type. Otherwise it is the number of cells filled,
        /// DialogResult.Cancel when the prompt is cancelled, or null when either grid column is
        /// missing.
        /// </summary>
        private void backgroundWorkerAutoMatch_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Tuple<DataSetColumn, DsdComponent>  sourceColumnAndTargetComponent = (Tuple<DataSetColumn, DsdComponent>)e.Argument;
            var fromColumn = sourceColumnAndTargetComponent.Item1;
            var toComponent = sourceColumnAndTargetComponent.Item2;

            if (_transcodingTableInfo == null)
            {
                e.Result = -1;
                return;
            }
            int resultSetMaxCount = 0;
            string targetName = "Component " + toComponent.Id;
            string sourceName = fromColumn.Name;

            // Descriptions come from fromColumn.CodeMap; with no codes there is nothing to
            // compare.
            if (fromColumn.CodeMap.Count == 0)
            {
                e.Result = -1;
                return;
            }

            // The grid work, including the modal threshold prompt, runs on the UI thread. Invoke
            // blocks until it finishes, so e.Result is set before DoWork returns.
            Invoke(new MethodInvoker(() =>
            {
            if (transcodingGrid.Columns.Contains(targetName) && transcodingGrid.Columns.Contains(sourceName))
            {
                var targetColumn = transcodingGrid.Columns[targetName] as DataGridViewComboBoxColumn;
                if (targetColumn == null)
                {
                    e.Result = -1;
                    return;
                }

                var srcColumns = transcodingGrid.Columns[sourceName] as DataGridViewTextBoxColumn;
                if (srcColumns == null)
                {
                    e.Result = -1;
                    return;
                }

                var codeSetDataTable = (MaStoreDataSet.CodeSetDataTable)targetColumn.DataSource;
                if (transcodingGrid.IsCurrentCellDirty)
                {
                    transcodingGrid.EndEdit(DataGridViewDataErrorContexts.Commit);
                }

                Tuple<string, StringCompareMethodology, DialogResult> maxScoreAndStringCompareMethodology = ShowDialog("Maximum Score:", "Description Matching Criteria");

                if (maxScoreAndStringCompareMethodology.Item3 == DialogResult.OK)
                {
                    double maxScore;
                    // A threshold that does not parse in the current culture falls back to the
                    // method's setting, or to no limit when that setting is missing.
                    if (!Double.TryParse(maxScoreAndStringCompareMethodology.Item1, out maxScore))
                    {
                        if (maxScoreAndStringCompareMethodology.Item2 == StringCompareMethodology.Jaccard)
                            maxScore = ConfigurationManager.AppSettings["AutoMatchMaxValueJaccardDistance"] != null ? Convert.ToDouble(ConfigurationManager.AppSettings["AutoMatchMaxValueJaccardDistance"]) : Double.MaxValue;

                        if (maxScoreAndStringCompareMethodology.Item2 == StringCompareMethodology.DamerauLevenshtein)
                            maxScore = ConfigurationManager.AppSettings["AutoMatchMaxValueDamerauLevenshteinDistance"] != null ? Convert.ToInt32(ConfigurationManager.AppSettings["AutoMatchMaxValueDamerauLevenshteinDistance"]) : Double.MaxValue;
                    }
                    // Eligible rows need a local value, an empty target cell and a code in CodeMap
                    // with at least one description; the first description is used.
                    for (int rowIndex = 0; rowIndex < transcodingGrid.Rows.Count; rowIndex++)
                    {
                        DataGridViewRow row = transcodingGrid.Rows[rowIndex];
                        string colValueString = row.Cells[srcColumns.Index].Value as string;
                        if (!string.IsNullOrEmpty(colValueString))
                        {
                            var cells = row.Cells[targetColumn.Index] as DataGridViewComboBoxCell;
                            LocalColumnCode code;
                            if (cells != null && isCellValueEmpty(cells.Value) && fromColumn.CodeMap.TryGetValue(colValueString, out code) && code.Descriptions.Count > 0)
                            {
                                string description = code.Descriptions[0].Text;
                                // Lower distances are closer. Starting at MaxValue lets the first
                                // codelist row within the threshold win; later rows must be
                                // strictly closer, and a distance of 0 stops the search.
                                double max = Double.MaxValue;
                                MaStoreDataSet.CodeSetRow codeSetRow = null;
                                foreach (MaStoreDataSet.CodeSetRow setRow in codeSetDataTable)
                                {
                                    if (maxScoreAndStringCompareMethodology.Item2 == StringCompareMethodology.Jaccard)
                                    {
                                        // Jaccard identification of the most similar Component

                                        var distance = StringCompare.GetJaccardDistance(description, setRow.TEXT);
                                        // With threshold 0.5 and distances 0.6, 0.3 and 0.4, the
                                        // second row is picked: 0.6 exceeds the threshold and 0.4
                                        // is not below 0.3.
                                        if (distance < max && distance <= maxScore)
                                        {
                                            max = distance;
                                            codeSetRow = setRow;
                                            if (distance == 0)
                                                break;
                                        }
                                    }
                                    if (maxScoreAndStringCompareMethodology.Item2 == StringCompareMethodology.DamerauLevenshtein)
                                    {
                                        // Damerau-Levenshtein Distance identification of the most similar Component

                                        var distance = StringCompare.GetDamerauLevenshteinDistance(description, setRow.TEXT, max);
                                        // Damerau-Levenshtein also demands a distance below half
                                        // the description length by integer division, so a
                                        // 9-character description allows at most 3. The best
                                        // distance so far is passed as the third argument.
                                        if (distance < max && distance <= maxScore && distance < description.Length / 2)
                                        {
                                            max = distance;
                                            codeSetRow = setRow;
                                            if (distance == 0)
                                                break;
                                        }
                                    }
                                }
                                if (codeSetRow != null)
                                {
                                    // A failing write is logged and the loop goes on.
                                    try
                                    {
                                        ((DataRowView)row.DataBoundItem).Row[targetColumn.DataPropertyName] = codeSetRow.LCD_ID;
                                    }
                                    catch (Exception ax)
                                    {
                                        _log.Error(ax.Message, ax);
                                    }

                                    resultSetMaxCount++;
                                }
                            }
                        }

                    }
                    if (transcodingGrid.IsCurrentRowDirty)
                    {
                        ((BindingSource)transcodingGrid.DataSource).EndEdit();
                        transcodingGrid.UpdateCellValue(targetColumn.Index, transcodingGrid.CurrentRow.Index);
                    }
                    e.Result = resultSetMaxCount;
                    return;
                }
                // Boxed, so the completion handler can tell a cancelled prompt from a count.
                e.Result = DialogResult.Cancel;

            }
            }));
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. An error, a null result or a cancelled prompt only
        /// stops the progress bar. Otherwise -1 reports missing descriptions, 0 reports no match,
        /// and any other count shows a success message asking for review. Every path stops the
        /// progress bar.
        /// </summary>
        private void backgroundWorkerAutoMatch_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null)
            {
                if (e.Error != null)
                {
                    _log.Error(e.Error.Message, e.Error);
                }

                _transcodingDialog.StopProgressBar();
                return;
            }

            if (e.Result is DialogResult && (DialogResult)e.Result == DialogResult.Cancel)
            {
                _transcodingDialog.StopProgressBar();
                return;
            }
            int resultSetMaxCount = (int)e.Result;
            if (resultSetMaxCount == -1)
            {
                MessageBox.Show(
                                "Cannot find local code description. Auto-match based on description cannot be performed.",
                                "No descriptions",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
            else
            {
                if (resultSetMaxCount == 0)
                {
                    MessageBox.Show(
                                    "No matches found",
                                    "No match",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(
                                    string.Format(
                                                  "Found {0:d} matches. Please note some matches may be incorrect. It is recommended to review the results ",
                                                  (int)e.Result),
                                    "Success",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                }
            }

            _transcodingDialog.StopProgressBar();
        }

        /// <summary>
        /// Same checks and matching as backgroundWorkerAutoMatch_DoWork, but no codes are written.
        /// For each eligible row it records the local code, its description, the best codelist TEXT
        /// and its distance, or 'No Match Found' with int.MaxValue. Early returns leave the result
        /// null; a cancelled prompt gives DialogResult.Cancel.
        /// </summary>
        private void backgroundWorkerAutoMatchExport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Tuple<DataSetColumn, DsdComponent> sourceColumnAndTargetComponent = (Tuple<DataSetColumn, DsdComponent>)e.Argument;
            var fromColumn = sourceColumnAndTargetComponent.Item1;
            var toComponent = sourceColumnAndTargetComponent.Item2;

            List<Tuple<string, string, string, string>> bestMatchComponentDescrpition = new List<Tuple<string, string, string, string>>();

            if (_transcodingTableInfo == null)
            {
                return;
            }
            string targetName = "Component " + toComponent.Id;
            string sourceName = fromColumn.Name;

            if (fromColumn.CodeMap.Count == 0)
            {
                return;
            }

            Invoke(new MethodInvoker(() =>
            {
            if (transcodingGrid.Columns.Contains(targetName) && transcodingGrid.Columns.Contains(sourceName))
            {
                var targetColumn = transcodingGrid.Columns[targetName] as DataGridViewComboBoxColumn;
                if (targetColumn == null)
                {
                    return;
                }

                var srcColumns = transcodingGrid.Columns[sourceName] as DataGridViewTextBoxColumn;
                if (srcColumns == null)
                {
                    return;
                }

                var codeSetDataTable = (MaStoreDataSet.CodeSetDataTable)targetColumn.DataSource;
                if (transcodingGrid.IsCurrentCellDirty)
                {
                    transcodingGrid.EndEdit(DataGridViewDataErrorContexts.Commit);
                }

                Tuple<string, StringCompareMethodology, DialogResult> maxScoreAndStringCompareMethodology = ShowDialog("Maximum Score:", "Description Matching Criteria");

                if (maxScoreAndStringCompareMethodology.Item3 == DialogResult.OK)
                {
                    for (int rowIndex = 0; rowIndex < transcodingGrid.Rows.Count; rowIndex++)
                    {
                        DataGridViewRow row = transcodingGrid.Rows[rowIndex];
                        string colValueString = row.Cells[srcColumns.Index].Value as string;
                        if (!string.IsNullOrEmpty(colValueString))
                        {
                            var cells = row.Cells[targetColumn.Index] as DataGridViewComboBoxCell;
                            LocalColumnCode code;
                            if (cells != null && isCellValueEmpty(cells.Value) && fromColumn.CodeMap.TryGetValue(colValueString, out code) && code.Descriptions.Count > 0)
                            {
                                string description = code.Descriptions[0].Text;
                                double max = Double.MaxValue;
                                MaStoreDataSet.CodeSetRow codeSetRow = null;
                                foreach (MaStoreDataSet.CodeSetRow setRow in codeSetDataTable)
                                {
                                    if (maxScoreAndStringCompareMethodology.Item2 == StringCompareMethodology.Jaccard)
                                    {
                                        // Jaccard identification of the most similar Component
                                        double maxScore;
                                        // The threshold is parsed again for every codelist row,
                                        // falling back to the setting when it does not parse.
                                        if (!Double.TryParse(maxScoreAndStringCompareMethodology.Item1, out maxScore))
                                            maxScore = ConfigurationManager.AppSettings["AutoMatchMaxValueJaccardDistance"] != null ? Convert.ToDouble(ConfigurationManager.AppSettings["AutoMatchMaxValueJaccardDistance"]) : Double.MaxValue;

                                        var distance = StringCompare.GetJaccardDistance(description, setRow.TEXT);
                                        if (distance < max && distance <= maxScore)
                                        {
                                            max = distance;
                                            codeSetRow = setRow;
                                            if (distance == 0)
                                                break;
                                        }
                                    }
                                    if (maxScoreAndStringCompareMethodology.Item2 == StringCompareMethodology.DamerauLevenshtein)
                                    {
                                        // Damerau-Levenshtein Distance identification of the most similar Component
                                        int maxScore;
                                        // Here the threshold must parse as an integer, so a value
                                        // such as 0.5 falls back to the setting.
                                        if (!Int32.TryParse(maxScoreAndStringCompareMethodology.Item1, out maxScore))
                                            maxScore = ConfigurationManager.AppSettings["AutoMatchMaxValueDamerauLevenshteinDistance"] != null ? Convert.ToInt32(ConfigurationManager.AppSettings["AutoMatchMaxValueDamerauLevenshteinDistance"]) : Int32.MaxValue;

                                        var distance = StringCompare.GetDamerauLevenshteinDistance(description, setRow.TEXT, max);
                                        if (distance < max && distance <= maxScore && distance < description.Length / 2)
                                        {
                                            max = distance;
                                            codeSetRow = setRow;
                                            if (distance == 0)
                                                break;
                                        }
                                    }
                                }
                                if (codeSetRow != null)
                                {
                                    // The distance is written with ToString in the current
                                    // culture.
                                    bestMatchComponentDescrpition.Add(new Tuple<string, string, string, string>(colValueString, description, codeSetRow.TEXT, max.ToString()));
                                }
                                else
                                {
                                    bestMatchComponentDescrpition.Add(new Tuple<string, string, string, string>(colValueString, description, "No Match Found", int.MaxValue.ToString()));

                                }
                            }
                        }

                    }
                    e.Result = bestMatchComponentDescrpition;
                    return;
                }
                e.Result = DialogResult.Cancel;
            }
            }));
        }

        /// <summary>
        /// Runs on the UI thread. On error, cancel or a null list it only stops the progress bar.
        /// Otherwise it asks for a file, writes the report, and stops the progress bar whether or
        /// not a file was chosen.
        /// </summary>
        private void backgroundWorkerAutoMatchExport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                _log.Error(e.Error.Message, e.Error);
                _transcodingDialog.StopProgressBar();
                return;
            }

            if (e.Result is DialogResult && (DialogResult)e.Result == DialogResult.Cancel)
            {
                _transcodingDialog.StopProgressBar();
                return;
            }

            List<Tuple<string, string, string, string>> sourceTargetScores = (List<Tuple<string, string, string, string>>)e.Result;
            if (sourceTargetScores == null)
            {
                _transcodingDialog.StopProgressBar();
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                if (sfd.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(sfd.FileName))
                {
                    // .csv is appended to the chosen name, so 'report' becomes 'report.csv'.
                    using (StreamWriter write = new StreamWriter(sfd.FileName + ".csv"))
                    {
                        // A first line 'sep=;' names the separator for spreadsheet programs and is
                        // followed by the header; values are written unquoted.
                        write.WriteLine("sep=;");
                        write.WriteLine("Code;CodeList_Description;DSD_Description;Score");
                        foreach (var sourceTargetScore in sourceTargetScores)
                        {
                            write.WriteLine(sourceTargetScore.Item1 + ";" + sourceTargetScore.Item2 + ";" + sourceTargetScore.Item3 + ";" + sourceTargetScore.Item4);
                        }
                    }
                }
            }

            _transcodingDialog.StopProgressBar();
        }

        /// <summary>
        /// Mono parses the display text of an edited combo box cell as its value: this cell takes the
        /// value of the item selected in the editing combo box.
        /// </summary>
        private class CodeComboBoxCell : DataGridViewComboBoxCell
        {
            /// <summary>
            /// Without an editing combo box, parsing falls back to the base class. With one, a
            /// selection without a value yields DBNull, which marks the component empty.
            /// </summary>
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                var combo = this.DataGridView == null ? null : this.DataGridView.EditingControl as ComboBox;
                return combo == null ? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter) : combo.SelectedValue ?? DBNull.Value;
            }
        }
    }
}

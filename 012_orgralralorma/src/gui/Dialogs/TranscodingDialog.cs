/*
 * Shows and edits the transcoding rules between the local columns and the SDMX components of one
 * mapping item. The constructor picks one of three modes: a read-only view of a constant value, a
 * mapping not yet saved (transcoding cannot be enabled), or the editable mode, which selects the
 * matching column and component rows, checks for uncoded components and creates the
 * coded-component view. On Load the fill worker reads the stored transcoding rows; if there are
 * any, the view is filled and shown and the editing toolbar appears. Otherwise the user turns
 * transcoding on and picks a source: empty rules, a CSV of rules, a CSV of local codes or the
 * dissemination database. The fill, new, import and sync workers run view work off the UI thread
 * between StartProgressBar and StopProgressBar, while saving disables the whole form. A scripts
 * combo, whose index 0 is a blank scratch entry, feeds the script editor, and scripts run against
 * a table the view supplies.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using org.ralralor.ma.Controller;
using org.ralralor.ma.gui.userControls.mappingSet.util;
using org.ralralor.ma.gui.userControls.mappingSet.transcoding;
using org.ralralor.ma.helpers;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using org.ralralor.ma.Properties;

namespace org.ralralor.ma.gui.Dialogs
{
    public partial class TranscodingDialog : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        /// <summary>
        /// Rows of the dataset column table whose NAME is one of the mapping item's columns. They
        /// are set only in the editable branch of the constructor and stay null in the constant and
        /// unsaved modes.
        /// </summary>
        private readonly MaStoreDataSet.NewMappingDatasetComponentsSetRow[] _columnRows;
        /// <summary>
        /// Rows of the DSD component table whose ID is one of the mapping item's components. Like
        /// _columnRows, they are set only in the editable branch.
        /// </summary>
        private readonly MaStoreDataSet.NewMappingDsdComponentsSetRow[] _componentRows;
        private readonly MaStoreDataSet.DB_CONNECTIONRow _connectionRow;
        private readonly MaStoreDataSet.DATASETRow _datasetRow;
        /// <summary>
        /// Toolbar items that are hidden when transcoding is switched off. Set only in the editable
        /// branch.
        /// </summary>
        private readonly ToolStripItem[] _hideControls;
        private readonly MappingItemVO _mappingItem;
        /// <summary>
        /// False when no dataflow row was given or the security check denies the mapping set. It
        /// gates Save, Enable, the import actions and the editing toolbar items.
        /// </summary>
        private readonly bool _canAccess;
        /// <summary>
        /// Used by the save worker when transcoding is unchecked or the view has no rules.
        /// </summary>
        private readonly Ralralor.Ma.Transcoding.Manager.DeleteTranscodingManager _deleteTranscodingManager;
        /// <summary>
        /// Created only in the editable branch, after HasUncoded returns false. It is null in the
        /// other modes.
        /// </summary>
        private readonly ITranscodingView _transcodingView;
        /// <summary>
        /// Created here rather than in the designer. Its handlers are attached at the end of the
        /// editable branch of the constructor.
        /// </summary>
        private readonly BackgroundWorker _syncWorker = new BackgroundWorker();
        /// <summary>
        /// Copy of the designer's size type and height for the scripting row (Percent, 31.92315).
        /// SetScriptingRowVisibility needs it to restore the row after collapsing it to zero
        /// height.
        /// </summary>
        private readonly RowStyle _scriptingRowStyle;
        private CodeSetTableAdapter _codeSetAdapter;
        private TRANSCODINGTableAdapter _transcodingAdapter;
        /// <summary>
        /// Filled by the fill worker with the transcoding rows for the mapping's Map_id.
        /// </summary>
        private MaStoreDataSet.TRANSCODINGDataTable _transcodingTable;
        /// <summary>
        /// Cache of local codes missing from the dissemination database, per column. The checkbox
        /// fills it lazily and Save always recomputes it.
        /// </summary>
        private Ralralor.Ma.Helpers.TranscodingCodesList _invalidTranscodingCodes;
        /// <summary>
        /// The handler currently attached to the import button. Switching the action detaches it
        /// first; without that, one click would run both the rules import and the codes import.
        /// </summary>
        private EventHandler _importHandler;
        /// <summary>
        /// Index of the combo entry whose content the script editor currently shows. A value of -1
        /// means none, so the selection handler does not write the editor text back into any entry.
        /// </summary>
        private int _scriptsSelectedIndex = -1;
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(TranscodingDialog));
        public TranscodingDialog(MaStoreDataSet.NewMappingDatasetComponentsSetDataTable columnTable, MaStoreDataSet.NewMappingDsdComponentsSetDataTable componentTable, MappingItemVO mappingItem, MaStoreDataSet.DATAFLOWRow dataflowRow, MaStoreDataSet.DATASETRow datasetRow, MaStoreDataSet.DB_CONNECTIONRow connectionRow)
        {
            // InitializeComponentEx must come second: it appends its items to toolStrip1, which
            // InitializeComponent fills, and it hides only the items from the count taken before
            // its own additions.
            InitializeComponent();
            InitializeComponentEx();
            // Mono's ListBox selects the first item when its DataSource is set, which SelectionMode.None
            // refuses; the lists get None back in OnLoad.
            localCodesListBox.SelectionMode = sdmxCodesListBox.SelectionMode = SelectionMode.One;
            _canAccess = dataflowRow != null && SecuritySystem.CanAccess(dataflowRow.MAP_SET_ID, ProtectedEntity.MappingSet);
            // The manager gets the mapping store connection settings. Save uses it to store the
            // table info when there are no rules to save through the view.
            _deleteTranscodingManager = new Ralralor.Ma.Transcoding.Manager.DeleteTranscodingManager(new Ralralor.Ma.Helpers.MappingStoreConnectionManager().MappingStoreConnectionStringSettings);
            TableLayoutPanelCellPosition scriptingCellPosition = tableLayoutPanel1.GetPositionFromControl(panelScripting);
            // Takes the designer's style for the scripting row before
            // SetScriptingItemsVisibility(false) below collapses that row.
            _scriptingRowStyle = new RowStyle(tableLayoutPanel1.RowStyles[scriptingCellPosition.Row].SizeType, tableLayoutPanel1.RowStyles[scriptingCellPosition.Row].Height);
            // cbShowExpression starts unchecked, so this collapses the scripting row directly and
            // hides the extension items added by InitializeComponentEx.
            SetScriptingItemsVisibility(false);
            // A constant mapping has no columns to transcode. The lists show the constant and the
            // components, and the dialog can only be closed.
            if (mappingItem.Constant != null)
            {
                localColumnsGroupBox.Text = "Constant value";
                // The list binds to a one-element array holding the constant.
                localCodesListBox.DataSource = new[] { mappingItem.Constant };
                sdmxCodesListBox.DataSource = mappingItem.Components;
                enableToolStripButton.Visible = false;
                saveButton.Visible = false;
                cancelButton.Text = "Close";
            }
            else if (mappingItem.Map_id <= 0)
            {

                // A Map_id of 0 or less means the mapping is not stored yet. Enable is shown but
                // greyed out, with the reason in its tooltip.
                enableToolStripButton.Visible = true;
                enableToolStripButton.Enabled = false;
                enableToolStripButton.ToolTipText = "Cannot enable transcoding because this mapping is not saved. To edit transcoding for this mapping, close this dialog, Click on save and click on view mappings";
                saveButton.Visible = false;
                cancelButton.Text = "Close";
            }
            else
            {
                this._connectionRow = connectionRow;
                this._datasetRow = datasetRow;
                this._mappingItem = mappingItem;
                // Builds a DataTable.Select filter from the column names. Single quotes are
                // doubled and nulls become empty strings. Example: columns A and O'B give NAME IN
                // ('A','O''B'). The result is cast to the typed row array.
                this._columnRows = (MaStoreDataSet.NewMappingDatasetComponentsSetRow[])columnTable.Select(columnTable.NAMEColumn + " IN " + " ('" + string.Join("','", mappingItem.Columns.Select(column => (column ?? string.Empty).Replace("'", "''")).ToArray()) + "')");
                // Same filter on the component table by ID. Example: FREQ gives ID IN  ('FREQ').
                this._componentRows = (MaStoreDataSet.NewMappingDsdComponentsSetRow[])componentTable.Select(componentTable.IDColumn + " IN " + " ('" + string.Join("','", mappingItem.Components.Select(component => (component ?? string.Empty).Replace("'", "''")).ToArray()) + "')");
                // Save stays disabled until the access check below, or until the editing toolbar
                // is shown.
                saveButton.Enabled = false;
                this.localCodesListBox.DataSource = mappingItem.Columns;
                this.sdmxCodesListBox.DataSource = mappingItem.Components;
                // Every editing item on the main toolbar. EnableTranscodingCheckedChanged hides
                // all of them when transcoding is unchecked.
                _hideControls = new ToolStripItem[]
                {
                    this.toolStripSeparator1,
                    this.toolStripSeparator2,
                    this.actionToolStripComboBox,
                    this.importToolStripButton,
                    this.exportToolStripButton,
                    this.expressionExecuteToolStripButton,
                    this.expressionLabel,
                    this.expressiontoolStripTextBox,
                    this.autoMatchButton,
                    this.autoMatchDescription,
                    this.syncButton
                };
                // The adapters are created before the uncoded check. TranscodingDialogLoad starts
                // the fill worker, which uses them, whenever _mappingItem is set, and that
                // includes the uncoded return below.
                InitialiseTableAdapters();
                // HasUncoded can throw an ApplicationException for a measure dimension without a
                // codelist. That exception leaves the constructor.
                if (HasUncoded())
                {
                    enableToolStripButton.Visible = true;
                    enableToolStripButton.Enabled = false;
                    enableToolStripButton.ToolTipText = "There is at least one uncoded component. Transcoding is not supported for uncoded components.";
                    saveButton.Visible = false;
                    cancelButton.Text = "Close";
                    // Returning here leaves _transcodingView null and the script evaluator unset.
                    return;
                }

                // Save and Enable both follow the access check. OnLoad also hides them when access
                // is denied.
                saveButton.Enabled = enableToolStripButton.Enabled = _canAccess;
                // The view is constructed with the dialog itself. The internal properties below
                // expose the dialog's adapter, rows and mapping item.
                _transcodingView = new CodedComponentTranscodingUC(this);
                // A view never shown is not among the dialog's controls: it goes with the dialog all the same, and
                // stops following language changes.
                this.Disposed += (sender, e) => ((Control)_transcodingView).Dispose();
                // Needs _componentRows and _columnRows, which are set above, to build the script
                // variable names.
                SetupScriptsEvaluator();
                // The sync worker is wired only when a view exists, and SyncWorkerOnDoWork still
                // checks the view for null.
                this._syncWorker.DoWork += SyncWorkerOnDoWork;
                this._syncWorker.RunWorkerCompleted += SyncWorkerOnRunWorkerCompleted;
            }
        }

        /// <summary>
        /// Null in the constant and unsaved modes, where InitialiseTableAdapters is not called.
        /// </summary>
        internal CodeSetTableAdapter CodeSetAdapter
        {
            get
            {
                return _codeSetAdapter;
            }
        }

        internal MaStoreDataSet.DB_CONNECTIONRow ConnectionRow
        {
            get
            {
                return _connectionRow;
            }
        }

        internal MaStoreDataSet.DATASETRow DatasetRow
        {
            get
            {
                return _datasetRow;
            }
        }

        internal MappingItemVO MappingItem
        {
            get
            {
                return _mappingItem;
            }
        }

        /// <summary>
        /// Disabling toolStripContainer1, which holds the content table and both strips, stops any
        /// other action from starting until StopProgressBar runs. Each worker completion handler
        /// except the save one calls StopProgressBar.
        /// </summary>
        public void StartProgressBar(string status)
        {
            this.statusLabel.Text = status;
            this.Cursor = Cursors.WaitCursor;
            this.toolStripContainer1.Enabled = false;
            this.transcodingProgressBar.Visible = true;
        }

        /// <summary>
        /// Undoes StartProgressBar and sets the status text to "Transcoding ready" whatever status
        /// was shown before.
        /// </summary>
        public void StopProgressBar()
        {
            this.toolStripContainer1.Enabled = true;
            this.statusLabel.Text = "Transcoding ready";
            this.transcodingProgressBar.Visible = false;
            this.Cursor = Cursors.Default;
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so TranscodingDialogLoad runs before the selection mode is
            // reset below.
            base.OnLoad(e);
            localCodesListBox.SelectionMode = sdmxCodesListBox.SelectionMode = SelectionMode.None;
            // This runs after the constructor: without access it hides Save and Enable, else it
            // keeps the visibility that the constructor set in each of its branches. The Load
            // event is raised inside base.OnLoad, so TranscodingDialogLoad has already started the
            // fill worker by the time this line runs.
            if (!_canAccess) saveButton.Visible = enableToolStripButton.Visible = false;
        }

        /// <summary>
        /// The combo's indexes follow its designer items: 0 is "(Select action)", 1 imports rules
        /// from CSV, 2 imports local codes from CSV, and 3 loads codes from the store or database.
        /// </summary>
        private void ActionSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_canAccess) return;
            switch (actionToolStripComboBox.SelectedIndex)
            {
                case 1:
                    ShowImportToolbarItems();
                    // Detaches the previous import handler, so the import button has at most one
                    // handler after any number of switches.
                    if (_importHandler != null)
                    {
                        importToolStripButton.Click -= _importHandler;
                    }

                    _importHandler = ImportTranscodingRulesAction;
                    importToolStripButton.Click += _importHandler;
                    return;
                case 2:
                    ShowImportToolbarItems();
                    if (_importHandler != null)
                    {
                        importToolStripButton.Click -= _importHandler;
                    }

                    _importHandler = ImportLocalCodesAction;
                    importToolStripButton.Click += _importHandler;
                    return;
                // Loading codes needs no file. The new worker runs at once, just as when
                // transcoding is enabled and the view needs no action combo.
                case 3:
                    StartProgressBar(Resources.TextLoadingDDBCodes);
                    newBackgroundWorker.RunWorkerAsync();
                    return;
                // Index 0 and -1 (nothing selected) both end here. The action combo stays as it is
                // and every per-action button is hidden.
                default:
                    ShowActionOnly();
                    break;
            }

        }

        /// <summary>
        /// Uses only the first column and the first component. ShowEditingToolbarItems shows this
        /// button only when there is exactly one of each, so index 0 covers the whole mapping. The
        /// view returns the number of matches, which the message reports.
        /// </summary>
        private void AutoMatchButtonClick(object sender, EventArgs e)
        {
            int match = _transcodingView.autoMatch(_columnRows[0].NAME, _componentRows[0].ID);
            if (match == 0)
            {
                MessageBox.Show("No matches found", "No match", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(string.Format("Found {0:d} matches.", match), "Success",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The view gets the dialog itself, and the progress bar is started after that call.
        /// Nothing in this method stops the bar; StopProgressBar is public for code holding the
        /// dialog.
        /// </summary>
        private void AutoMatchDescriptionClick(object sender, EventArgs e)
        {
            var localDataSetColumns = _transcodingView.TableInfo.Columns;
            var dsdComponents = _transcodingView.TableInfo.Components;
            // Match descriptions
            _transcodingView.autoMatchDescription(localDataSetColumns[0], dsdComponents[0], this);
            this.StartProgressBar("Automatch Descriptions");
        }

        /// <summary>
        /// When Validate returns false the dialog stays open and DialogResult is left unchanged.
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            if (this.Validate())
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// The missing-code list is computed once on the first check and then reused. If
        /// GetInvalidCodes returns null, it is tried again on the next check. Unchecking passes
        /// null to clear the marks in the view.
        /// </summary>
        private void CbShowNonExistingCodesCheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                if (_invalidTranscodingCodes == null)
                {
                    _invalidTranscodingCodes = GetInvalidCodes();
                }

                ShowNonExistingCodes(_invalidTranscodingCodes);
            }
            else
            {
                ShowNonExistingCodes(null);
            }
        }

        /// <summary>
        /// Checked means transcoding is on, and the button then offers to clear it. If the view
        /// needs no action combo and nothing is shown yet, empty rules are loaded at once;
        /// otherwise the action combo appears so the user can pick a source.
        /// </summary>
        private void EnableTranscodingCheckedChanged(object sender, EventArgs e)
        {
            if (enableToolStripButton.Checked)
            {
                enableToolStripButton.Text = Resources.TextClearTranscoding;
                enableToolStripButton.Image = Resources.remove;
                if (!_transcodingView.showActionComboBox() && this.transcodingPanel.Controls.Count == 0)
                {
                    StartProgressBar(Resources.TextLoadingDDBCodes);
                    newBackgroundWorker.RunWorkerAsync();
                }
                else
                {
                    actionToolStripComboBox.Visible = true;
                }
            }
            else
            {
                this.enableToolStripButton.Text = Resources.TextAddTranscoding;
                this.enableToolStripButton.Image = Resources.add;
                this.transcodingPanel.Controls.Clear();
                SetScriptingItemsVisibility(false);
                foreach (ToolStripItem hideControl in _hideControls)
                {
                    hideControl.Visible = false;
                }

                if (_transcodingView.TableInfo != null && _transcodingView.TableInfo.ComponentMapping.HasTranscodingId)
                {
                    MessageBox.Show(Resources.TextWarnDeleteTranscoding, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.saveButton.Enabled = false;
                }
                try
                {
                    // Errors while clearing the view are logged only, so the dialog stays usable.
                    _transcodingView.clear();
                }
                catch (Exception exception)
                {
                    Ralralor.Ma.Helpers.LogHelper.Write(exception);
                }
            }
        }

        /// <summary>
        /// Works only with the coded-component view. It asks it for the rows picked by type
        /// (selection, filter, unassigned or all). TestScript returns null when the script is
        /// valid, or otherwise a text shown as an error. Evaluate returns a new table, which is
        /// written back to the view.
        /// </summary>
        private void ExecuteCurrentScript(DataTableType type)
        {
            var v = _transcodingView as CodedComponentTranscodingUC;
            if (v == null)
            {
                return;
            }

            var dataTable = v.GetDataTable(type);
            // An empty row set stops here with a warning, before the script is tested.
            if (dataTable.Rows.Count == 0)
            {
                MessageBox.Show("There are no rows for which to execute the script.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IScriptEvaluator evaluator = scriptEvaluator;
            var result = evaluator.TestScript();
            if (result != null)
            {
                MessageBox.Show(string.Format("Invalid string: {0}", result), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var resultTable = evaluator.Evaluate(dataTable);
            v.UpdateDataTable(resultTable);
            MessageBox.Show("Script executed", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Any exception from the view or the evaluator is shown with its message and goes no
        /// further, so a bad script cannot end the menu click with an unhandled exception.
        /// </summary>
        private void ExecuteCurrentScriptTryCatch(DataTableType type)
        {
            try
            {
                this.ExecuteCurrentScript(type);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to execute the script: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ExportToolStripButtonClick(object sender, EventArgs e)
        {
            // With no rules the file dialog is not opened at all.
            if (!_transcodingView.hasRules())
            {
                MessageBox.Show("There are no transcoding rules to export", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // Standard filter string: CSV files first, then all files.
                dialog.Filter = @" CSV files (*.csv)| *.csv| All files (*.*)| *.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _transcodingView.exportRules(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. Result becomes true only when at least one stored transcoding
        /// row exists for the mapping. With no rows Result stays null, the completed handler only
        /// stops the progress bar, and Enable stays unchecked.
        /// </summary>
        private void FillBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MappingStoreDbManager.Open();
                _transcodingAdapter.Fill(_transcodingTable, _mappingItem.Map_id);
                if (_transcodingTable.Count > 0)
                {
                    _transcodingView.fill();
                    e.Result = true;
                }
            }
            catch (Exception exception)
            {
                // Exceptions go into Result rather than being rethrown, so the completed handler
                // tells them apart by type.
                e.Result = exception;
            }
            finally
            {
                // The store connection is closed whether the fill succeeded or failed.
                MappingStoreDbManager.Close();
            }
        }

        private void FillBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                if (e.Result is bool)
                {
                    if ((bool)e.Result)
                    {
                        // Order matters. ShowUC puts the view in the panel first, so setting
                        // Checked runs EnableTranscodingCheckedChanged with a non-empty panel: it
                        // shows the action combo instead of starting the new worker.
                        // ShowEditingToolbarItems then hides that combo again.
                        ShowUC();
                        enableToolStripButton.Checked = true;
                        _transcodingView.populateGui();
                        ShowEditingToolbarItems();
                        SetupScriptsHistoryComboBox();
                    }
                    else
                    {
                        actionToolStripComboBox.SelectedIndex = 0;
                    }
                }
                else if (e.Result is Exception)
                {
                    var exception = (Exception)e.Result;
                    MessageBox.Show("An error occurred while trying to load transcoding rules from the mapping store db. The error message is :\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _log.Error("An error occurred while trying to load transcoding rules from the mapping store db", exception);
                    if (e.Error != null)
                    {
                        _log.Error("An error occurred while trying to load transcoding rules from the mapping store db", e.Error);
                    }
                }
            }
            // Runs for success, no rows and error alike.
            StopProgressBar();
        }

        /// <summary>
        /// Compares the local codes in the grid with the codes available in the dissemination
        /// database. The result is null when either side is null, for example when the grid has no
        /// rows.
        /// </summary>
        private Ralralor.Ma.Helpers.TranscodingCodesList GetInvalidCodes()
        {
            Ralralor.Ma.Helpers.TranscodingCodesList invalidCodes = null;
            var localCodes = this.GetTranscodingCodesFromGrid();
            var ddbCodes = ((CodedComponentTranscodingUC)this._transcodingView).GetAvailableCodesFromDDB();
            if (localCodes != null && ddbCodes != null)
            {
                invalidCodes = this.GetMissingCodes(localCodes, ddbCodes);
            }

            return invalidCodes;
        }

        /// <summary>
        /// For each local column, keeps the grid codes that the database list does not contain.
        /// Example: grid GEO = AT, XX and database GEO = AT, BE give GEO = XX. A column with
        /// nothing missing gets an empty list, which is why Save checks Count.
        /// </summary>
        private Ralralor.Ma.Helpers.TranscodingCodesList GetMissingCodes(Ralralor.Ma.Helpers.TranscodingCodesList msTrancodingList, Ralralor.Ma.Helpers.TranscodingCodesList ddbTrancodingList)
        {
            Ralralor.Ma.Helpers.TranscodingCodesList missingTranscodingCodes = null;
            ITranscodingView view = _transcodingView as CodedComponentTranscodingUC;
            if (view == null)
            {
                return null;
            }

            missingTranscodingCodes = new Ralralor.Ma.Helpers.TranscodingCodesList();
            foreach (var localColumn in view.TableInfo.Columns)
            {
                var localCodes = msTrancodingList[localColumn.Name];
                var ddbCodes = ddbTrancodingList[localColumn.Name];
                var missingCodes = new System.Collections.Generic.List<string>();
                missingTranscodingCodes.Add(localColumn.Name, missingCodes);
                foreach (var localCode in localCodes)
                {
                    if (!ddbCodes.Contains(localCode))
                    {
                        missingCodes.Add(localCode);
                    }
                }
            }

            return missingTranscodingCodes;
        }

        private Ralralor.Ma.Helpers.TranscodingCodesList GetTranscodingCodesFromGrid()
        {
            // Stays null when there is no coded-component view, no control named transcodingGrid,
            // or the grid has no rows.
            Ralralor.Ma.Helpers.TranscodingCodesList transcodingCodes = null;
            var view = this._transcodingView as CodedComponentTranscodingUC;
            if (view != null)
            {
                // Searches the view's control tree recursively by name.
                var unassignedGridControl = view.Controls.Find("transcodingGrid", true);
                if (unassignedGridControl.Length != 0)
                {
                    var dataGridView = unassignedGridControl[0] as DataGridView;
                    if (dataGridView == null || dataGridView.Rows.Count == 0)
                    {
                        return null;
                    }
                    transcodingCodes = new Ralralor.Ma.Helpers.TranscodingCodesList();
                    foreach (var localColumn in view.TableInfo.Columns)
                    {
                        // Codes are collected in row order and duplicates are kept.
                        var codes = new System.Collections.Generic.List<string>();
                        for (int j = 0; j < dataGridView.Rows.Count; j++)
                        {
                            // Null cells are skipped, and so is the empty one of the blank rule that
                            // stands in for the new row on Mono. A non-null value that is not a
                            // string is added as null by the as cast.
                            if (dataGridView.Rows[j].Cells[localColumn.Name].Value != null && !string.Empty.Equals(dataGridView.Rows[j].Cells[localColumn.Name].Value))
                                codes.Add(dataGridView.Rows[j].Cells[localColumn.Name].Value as string);
                        }

                        transcodingCodes.Add(localColumn.Name, codes);
                    }
                }
            }

            return transcodingCodes;
        }

        /// <summary>
        /// Looks up each selected component by COMP_ID and stops at the first one without a
        /// codelist. An uncoded measure dimension throws instead of returning true. No component
        /// rows at all gives false.
        /// </summary>
        private bool HasUncoded()
        {
            bool result = false;
            using (COMPONENTTableAdapter adapter = new COMPONENTTableAdapter())
            {
                for (int i = 0; i < this._componentRows.Length && !result; i++)
                {
                    MaStoreDataSet.NewMappingDsdComponentsSetRow row = this._componentRows[i];
                    var compDataRow = adapter.GetDataByPK(row.COMP_ID)[0];

                    if (compDataRow.IsCL_IDNull())
                    {
                        if (!compDataRow.IsIS_MEASURE_DIMNull() && compDataRow.IS_MEASURE_DIM > 0)
                        {
                            throw new ApplicationException("Measure dimension not mapped.");
                        }
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Path comes from the file dialog as the worker argument. Exceptions are stored in Result,
        /// so RunWorkerCompletedEventArgs.Error stays null and the completed handler branches on
        /// Result.
        /// </summary>
        private void ImportCodesBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var path = e.Argument as string;
            if (path != null)
            {
                try
                {
                    _transcodingView.importCodes(path);
                }
                catch (Exception exception)
                {
                    e.Result = exception;
                }
            }
        }

        /// <summary>
        /// IOException is tested before Exception because it derives from it. In the reverse order,
        /// CSV read errors would get the generic import message.
        /// </summary>
        private void ImportCodesBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
            {
                this.ShowUC();
                // The columns are joined with commas. Example: columns A and B give "for local
                // columns A,B".
                MessageBox.Show("The local codes for local columns " + string.Join(",", this._mappingItem.Columns.ToArray())
                    + " were successfuly imported.\n Associate those codes with DSD codes and then press Save to save them in the Mapping store.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.ShowEditingToolbarItems();
                this.SetupScriptsHistoryComboBox();
                _transcodingView.populateGui();
            }
            else if (e.Result is IOException)
            {
                var exception = (IOException)e.Result;
                MessageBox.Show("An error occurred while reading CSV file. The error message is :\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _log.Error(exception.Message, exception);
            }
            else if (e.Result is Exception)
            {
                var exception = (Exception)e.Result;
                MessageBox.Show("An error occurred while trying to import the CSV file. The error message is :\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _log.Error(exception.Message, exception);
            }

            this.StopProgressBar();
        }

        /// <summary>
        /// Opens a CSV file that must exist and hands its path to the codes import worker. The
        /// progress bar disables the toolbar, so the import button cannot be clicked again while
        /// the import runs.
        /// </summary>
        private void ImportLocalCodesAction(object sender, EventArgs e)
        {

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = @" CSV files (*.csv)| *.csv| All files (*.*)| *.*";
                openFileDialog.CheckFileExists = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The status shows only the file name, while the rules import shows the
                        // full path.
                        StartProgressBar("Importing local codes from file " + Path.GetFileName(openFileDialog.FileName) + ". Please wait");
                        importCodesBackgroundWorker.RunWorkerAsync(openFileDialog.FileName);
                    }
                    catch (Exception exception)
                    {
                        string message = string.Format("An error occurred while trying to import the file {0}", Path.GetFileName(openFileDialog.FileName));
                        MessageBox.Show(message + " . The error message is :\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _log.Error(message, exception);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the codes import: the path comes from the argument, and exceptions are
        /// stored in Result.
        /// </summary>
        private void ImportRulesBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var path = e.Argument as string;
            if (path != null)
            {
                try
                {
                    _transcodingView.importRules(path);
                }
                catch (Exception exception)
                {
                    e.Result = exception;
                }
            }
        }

        /// <summary>
        /// Success shows the view and the editing toolbar, reloads the script list and refreshes
        /// the view. IOException is tested before Exception for the same reason as in the codes
        /// import.
        /// </summary>
        private void ImportRulesBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
            {
                this.ShowUC();
                MessageBox.Show("The transcoding rules for mappings between local columns " + string.Join(",", this._mappingItem.Columns.ToArray())
                    + " and SDMX Components " + string.Join(",", this._mappingItem.Components.ToArray()) + " were successfuly imported."
                    + "\n Click on Save to save those rules in the mapping store", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.ShowEditingToolbarItems();
                SetupScriptsHistoryComboBox();
                _transcodingView.populateGui();
            }
            else if (e.Result is IOException)
            {
                var exception = (IOException)e.Result;
                MessageBox.Show("An error occurred while reading CSV file. The error message is :\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _log.Error(exception.Message, exception);
            }
            else if (e.Result is Exception)
            {
                var exception = (Exception)e.Result;
                MessageBox.Show("An error occurred while trying to import the CSV file. The error message is :\n" + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _log.Error(exception.Message, exception);
            }

            this.StopProgressBar();
        }

        /// <summary>
        /// Opens a CSV file that must exist and hands its path to the rules import worker.
        /// </summary>
        private void ImportTranscodingRulesAction(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = @" CSV files (*.csv)| *.csv| All files (*.*)| *.*";
                openFileDialog.CheckFileExists = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        StartProgressBar("Importing transcoding rules from file " + openFileDialog.FileName);
                        importRulesBackgroundWorker.RunWorkerAsync(openFileDialog.FileName);
                    }
                    catch (Exception exception)
                    {
                        string message = string.Format("An error occurred while trying to import the file {0}", openFileDialog.FileName);
                        MessageBox.Show(message + " . The error message is :\n" + exception.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _log.Error(message, exception);
                    }
                }
            }
        }

        /// <summary>
        /// ClearBeforeFill makes each Fill replace the table's rows instead of adding to them.
        /// </summary>
        private void InitialiseTableAdapters()
        {
            _transcodingAdapter = new TRANSCODINGTableAdapter();
            _transcodingAdapter.ClearBeforeFill = true;
            _transcodingTable = new MaStoreDataSet.TRANSCODINGDataTable();
            _codeSetAdapter = new CodeSetTableAdapter();
            _codeSetAdapter.ClearBeforeFill = true;
        }

        /// <summary>
        /// Asks the view for its empty state on the worker thread. Exceptions are stored in Result.
        /// </summary>
        private void NewBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                _transcodingView.showEmpty();
            }
            catch (Exception exception)
            {
                e.Result = exception;
            }
        }

        /// <summary>
        /// A null Result means success. A non-null Result that is not an exception shows nothing,
        /// but the progress bar is still stopped.
        /// </summary>
        private void NewBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
            {
                ShowUC();
                ShowEditingToolbarItems();
                SetupScriptsHistoryComboBox();
                _transcodingView.populateGui();
            }
            else
            {
                var exception = e.Result as Exception;
                if (exception != null)
                {
                    Ralralor.Ma.Helpers.LogHelper.Write(exception);
                    var ex = exception;
                    MessageBox.Show("Could not retrieve code from local database." +
                            "\nPlease check if connection parameters are correct." +
                            "\n The error message was :\n" + ex.Message,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            StopProgressBar();
        }

        /// <summary>
        /// Copies the editor text into the selected stored script (index above 0), so edits not yet
        /// written back by a selection change are saved. The scratch entry at index 0 is never
        /// saved this way. The method returns true in every case.
        /// </summary>
        private bool OnBeforeSavingScripts()
        {
            if (_scriptsSelectedIndex > 0)
            {
                IScriptEvaluator evaluator = scriptEvaluator;
                ((Ralralor.Ma.Model.TranscodingScript)toolStripComboBoxScripts.Items[_scriptsSelectedIndex]).Content = evaluator.Script.Trim();
            }
            return true;
        }

        /// <summary>
        /// Only the coded-component view has this setting. Other views ignore the checkbox.
        /// </summary>
        private void OnHideAssignedCodesCheckedChanged(object sender, EventArgs e)
        {
            var ucTranscoding = this._transcodingView as CodedComponentTranscodingUC;
            if (ucTranscoding != null)
            {
                ucTranscoding.HideAssignedCodes = cbHideAssignedCodes.Checked;
            }
        }

        /// <summary>
        /// Only the scripting row's height and visibility change. The toolbar items stay as they
        /// are.
        /// </summary>
        private void OnShowExpressionCheckedChanged(object sender, EventArgs e)
        {
            SetScriptingRowVisibility(cbShowExpression.Checked);
        }

        private void OnToAllToolStripMenuItemClick(object sender, EventArgs e)
        {
            ExecuteCurrentScriptTryCatch(DataTableType.All);
        }

        private void OnToFilterToolStripMenuItemClick(object sender, EventArgs e)
        {
            ExecuteCurrentScriptTryCatch(DataTableType.Filter);
        }

        /// <summary>
        /// Index 0 is the scratch entry and cannot be deleted. Default is No, so pressing Enter
        /// keeps the script.
        /// </summary>
        private void OnToolStripButtonScriptDeleteClick(object sender, EventArgs e)
        {
            if (_scriptsSelectedIndex == 0)
            {
                return;
            }

            if (MessageBox.Show(string.Format("Delete script '{0}'?", toolStripComboBoxScripts.Text), "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            var script = toolStripComboBoxScripts.Items[_scriptsSelectedIndex] as Ralralor.Ma.Model.TranscodingScript;
            if (script != null)
            {
                // The script object stays in the table info's ScriptCollection, marked Deleted.
                // Only its combo entry is removed.
                script.Status = Ralralor.Ma.Model.RecordStatus.Deleted;
            }

            // Resetting the index to -1 before selecting the scratch entry stops the selection
            // handler from writing the editor text back into a slot. After RemoveAt that slot
            // holds a different script. It is reset before RemoveAt, which raises the handler on Mono.
            int removed = _scriptsSelectedIndex;
            _scriptsSelectedIndex = -1;
            toolStripComboBoxScripts.Items.RemoveAt(removed);
            toolStripComboBoxScripts.SelectedIndex = 0;
        }

        /// <summary>
        /// Saving works only from the scratch entry, where the combo is editable, so its text is
        /// the new title. Empty content, an empty title or a title already used (case-sensitive) is
        /// refused with a message.
        /// </summary>
        private void OnToolStripButtonScriptSaveClick(object sender, EventArgs e)
        {
            if (_scriptsSelectedIndex != 0)
            {
                return;
            }

            IScriptEvaluator evaluator = scriptEvaluator;
            string content = evaluator.Script.Trim();
            if (String.IsNullOrEmpty(content))
            {
                MessageBox.Show("Empty script!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var title = toolStripComboBoxScripts.Text.Trim();
            if (title.Length == 0)
            {
                MessageBox.Show("You must specify a title before saving the script!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            for (int i = 1; i < toolStripComboBoxScripts.Items.Count; i++)
            {
                var script = (Ralralor.Ma.Model.TranscodingScript)toolStripComboBoxScripts.Items[i];
                if (title.Equals(script.Title))
                {
                    MessageBox.Show(string.Format("A script having the title '{0}' already exists! You must first delete the existing script or choose a different title.", title), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // A new script gets the id -1.
            var savedScript = new Ralralor.Ma.Model.TranscodingScript(-1, title, content);
            toolStripComboBoxScripts.Items.Add(savedScript);
            // Selecting the new entry runs the selection handler. Index 0 gets the editor text,
            // then the new script's identical content is loaded, Save is hidden, Delete is shown
            // and the combo becomes a drop-down list.
            toolStripComboBoxScripts.SelectedIndex = toolStripComboBoxScripts.Items.Count - 1;

            // Adding the script to ScriptCollection puts it in the table info that Save stores.
            this._transcodingView.TableInfo.ScriptCollection.Add(savedScript);

            ((Ralralor.Ma.Model.TranscodingScript)toolStripComboBoxScripts.Items[0]).Content = string.Empty;
        }

        /// <summary>
        /// Fires for user picks and for code that sets SelectedIndex. The guard skips reselecting
        /// the same entry.
        /// </summary>
        private void OnToolStripComboBoxScriptsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_scriptsSelectedIndex == toolStripComboBoxScripts.SelectedIndex)
            {
                return;
            }

            Ralralor.Ma.Model.TranscodingScript script = null;
            IScriptEvaluator evaluator = scriptEvaluator;
            // Writes the editor text back into the entry being left, unless the index is -1.
            if (_scriptsSelectedIndex >= 0)
            {
                script = (Ralralor.Ma.Model.TranscodingScript)toolStripComboBoxScripts.Items[_scriptsSelectedIndex];
                script.Content = evaluator.Script.Trim();
            }
            _scriptsSelectedIndex = toolStripComboBoxScripts.SelectedIndex;
            script = (Ralralor.Ma.Model.TranscodingScript)toolStripComboBoxScripts.Items[_scriptsSelectedIndex];
            evaluator.Script = script.Content;
            // Save is offered only on the scratch entry and Delete only on stored scripts. Stored
            // titles cannot be typed over because their combo style is DropDownList.
            toolStripButtonScriptSave.Visible = _scriptsSelectedIndex == 0;
            toolStripButtonScriptDelete.Visible = _scriptsSelectedIndex > 0;
            toolStripComboBoxScripts.DropDownStyle = _scriptsSelectedIndex == 0 ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }

        private void OnToSelectionToolStripMenuItemClick(object sender, EventArgs e)
        {
            ExecuteCurrentScriptTryCatch(DataTableType.Selection);
        }

        private void OnToUnassignedToolStripMenuItemClick(object sender, EventArgs e)
        {
            ExecuteCurrentScriptTryCatch(DataTableType.Unassigned);
        }

        /// <summary>
        /// Runs on the worker thread. When transcoding is unchecked or the view holds no rules, the
        /// table info goes to the delete manager; otherwise the view saves its rules.
        /// </summary>
        private void SaveBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!this.enableToolStripButton.Checked || !_transcodingView.hasRules())
                {
                    this._deleteTranscodingManager.Save(this._transcodingView.TableInfo);
                }
                else
                {
                    this._transcodingView.save();
                }
            }
            catch (Exception exception)
            {
                e.Result = exception;
            }
        }

        /// <summary>
        /// Save used Enabled = false instead of StartProgressBar, so this handler undoes it
        /// directly. On success the dialog closes with OK; on error it stays open.
        /// </summary>
        private void SaveBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Enabled = true;
            transcodingProgressBar.Visible = false;
            if (e.Result != null && e.Result is Exception)
            {
                statusLabel.Text = @"Transcoding. Ready";
                var exception = (Exception)e.Result;
                string message = Resources.ErrorWhileTranscoding;
                MessageBox.Show(message + exception.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _log.Error(message, exception);
            }
            else
            {
                statusLabel.Text = @"Transcoding saved.";
                MessageBox.Show(Resources.TextSaveTranscodingSuccess,
                    Resources.SuccessTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Validation runs only when transcoding is checked. An exception from validation or from
        /// the missing-code check is shown as a validation error and stops the save.
        /// </summary>
        private void SaveButtonClick(object sender, EventArgs e)
        {
            
            if (!_canAccess)
            {
                return;
            }
            try
            {
                if (!this.enableToolStripButton.Checked || _transcodingView.validate())
                {
                    if (!this.OnBeforeSavingScripts())
                    {
                        return;
                    }

                    bool missingCodesExist = false;
                    // The cache is always recomputed here, so marks computed earlier do not decide
                    // the warning.
                    this._invalidTranscodingCodes = this.GetInvalidCodes();
                    if (this._invalidTranscodingCodes != null)
                    {
                        foreach (var column in this._invalidTranscodingCodes)
                        {
                            if (column.Value != null && column.Value.Count > 0)
                            {
                                missingCodesExist = true;
                                break;
                            }
                        }

                        // The warning appears only when at least one column has a missing code. No
                        // cancels the save.
                        if (missingCodesExist &&
                            MessageBox.Show(Resources.WarningTranscodingCodes, Resources.Warning,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Disables the whole form, not only the tool strip container, until the save
                    // worker completes.
                    Enabled = false;
                    transcodingProgressBar.Visible = true;
                    saveBackgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("Validation error :\n" + exception.Message, "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Ralralor.Ma.Helpers.LogHelper.Write(exception);
                _log.Error("Validation error", exception);
            }
        }

        /// <summary>
        /// When the checkbox already has the wanted value, setting it would raise no CheckedChanged
        /// event, so the row is resized directly. Otherwise setting Checked runs
        /// OnShowExpressionCheckedChanged, which resizes it. Either way the row follows the visible
        /// flag.
        /// </summary>
        private void SetScriptingItemsVisibility(bool visible)
        {

            if (cbShowExpression.Checked == visible)
            {
                SetScriptingRowVisibility(visible);
            }
            else
            {
                cbShowExpression.Checked = visible;
            }

            this.separatorShowExpression.Visible = visible;
            this.labelShowExpression.Visible = visible;
            this.chcbShowExpression.Visible = visible;
            this.separatorHideAssignedCodes.Visible = visible;
            this.labelHideAssignedCodes.Visible = visible;
            this.chcbHideAssignedCodes.Visible = visible;
            this.labelShowNonExistingCodes.Visible = visible;
            this.chcbShowNonExistingCodes.Visible = visible;
        }

        /// <summary>
        /// Hiding sets the row to an absolute height of 0 so the other rows take its space. Showing
        /// restores the captured style, for example Percent 31.92315.
        /// </summary>
        private void SetScriptingRowVisibility(bool visible)
        {
            var scriptingCellPosition = tableLayoutPanel1.GetPositionFromControl(this.panelScripting);
            if (visible)
            {
                tableLayoutPanel1.RowStyles[scriptingCellPosition.Row].SizeType = _scriptingRowStyle.SizeType;
                tableLayoutPanel1.RowStyles[scriptingCellPosition.Row].Height = _scriptingRowStyle.Height;
            }
            else
            {
                tableLayoutPanel1.RowStyles[scriptingCellPosition.Row].SizeType = SizeType.Absolute;
                tableLayoutPanel1.RowStyles[scriptingCellPosition.Row].Height = 0;
            }

            this.panelScripting.Visible = visible;
        }

        /// <summary>
        /// Gives the evaluator one variable name per component and per column. Example: component
        /// FREQ gives Component FREQ, and column GEO gives Column GEO. Null row arrays give empty
        /// lists.
        /// </summary>
        private void SetupScriptsEvaluator()
        {
            IScriptEvaluator evaluator = scriptEvaluator;
            if (evaluator == null)
            {
                return;
            }

            var dsdVariableNames = new System.Collections.Generic.List<string>();
            if (_componentRows != null)
            {
                foreach (var componentRow in _componentRows)
                {
                    dsdVariableNames.Add("Component " + componentRow.ID);
                }
            }

            var localVariableNames = new System.Collections.Generic.List<string>();
            if (_columnRows != null)
            {
                foreach (var columnRow in _columnRows)
                {
                    localVariableNames.Add("Column " + columnRow.NAME);
                }
            }

            evaluator.Setup(dsdVariableNames, localVariableNames);
        }

        /// <summary>
        /// Rebuilds the script list from the view's table info. The index is set to -1 before the
        /// scratch entry is selected, so the handler loads the empty scratch content without
        /// writing the editor text into a cleared entry. Assigning 0 afterwards keeps the index
        /// correct whether or not the event fires.
        /// </summary>
        private void SetupScriptsHistoryComboBox()
        {
            toolStripComboBoxScripts.Items.Clear();
            _scriptsSelectedIndex = -1;
            toolStripComboBoxScripts.Items.Add(new Ralralor.Ma.Model.TranscodingScript(-1, string.Empty, string.Empty));
            toolStripComboBoxScripts.SelectedIndex = 0;
            _scriptsSelectedIndex = 0;
            foreach (var script in this._transcodingView.TableInfo.ScriptCollection)
            {
                // The combo holds the stored scripts themselves, so that their edits and deletion
                // reach the saved table info. Index 0 is always the blank scratch entry.
                toolStripComboBoxScripts.Items.Add(script);
            }
        }

        /// <summary>
        /// Hides every per-action button but leaves the action combo as it is, and enabled.
        /// </summary>
        private void ShowActionOnly()
        {
            actionToolStripComboBox.Enabled = true;
            importToolStripButton.Visible = false;
            expressionLabel.Visible = false;
            expressiontoolStripTextBox.Visible = false;
            expressionExecuteToolStripButton.Visible = false;
            autoMatchButton.Visible = false;
            this.syncButton.Visible = false;
            autoMatchDescription.Visible = false;
            exportToolStripButton.Visible = false;
        }

        /// <summary>
        /// Auto match, description match and sync appear only for a one-to-one mapping (one column,
        /// one component), with access and a view that shows expressions. Export depends on the
        /// view and on access.
        /// </summary>
        private void ShowEditingToolbarItems()
        {
            this.actionToolStripComboBox.Visible = false;
            this.importToolStripButton.Visible = false;
            this.autoMatchButton.Visible = this._transcodingView.showExpression() && _columnRows.Length == 1 && _componentRows.Length == 1 && _canAccess;
            this.autoMatchDescription.Visible = this.autoMatchButton.Visible && _canAccess;
            this.syncButton.Visible = this.autoMatchButton.Visible;
            this.exportToolStripButton.Visible = this._transcodingView.showExport() && _canAccess;
            if (_canAccess)
            {
                SetScriptingItemsVisibility(true);
            }

            saveButton.Enabled = _canAccess;
        }

        /// <summary>
        /// Save stays disabled until an import completes and ShowEditingToolbarItems enables it
        /// again.
        /// </summary>
        private void ShowImportToolbarItems()
        {
            this.actionToolStripComboBox.Enabled = true;
            this.importToolStripButton.Visible = true;
            this.expressionLabel.Visible = false;
            this.expressiontoolStripTextBox.Visible = false;
            this.expressionExecuteToolStripButton.Visible = false;
            this.autoMatchButton.Visible = false;
            this.syncButton.Visible = false;
            this.autoMatchDescription.Visible = false;
            this.exportToolStripButton.Visible = false;
            this.saveButton.Enabled = false;
        }

        /// <summary>
        /// Passing null clears the marks in the view.
        /// </summary>
        private void ShowNonExistingCodes(Ralralor.Ma.Helpers.TranscodingCodesList missingTranscodingCodes)
        {
            var view = this._transcodingView as CodedComponentTranscodingUC;
            if (view == null)
            {
                return;
            }

            view.ShowNonExistingCodes(missingTranscodingCodes);
        }

        /// <summary>
        /// Controls.Clear removes the view without disposing it. The Disposed hook in the
        /// constructor disposes it with the dialog.
        /// </summary>
        private void ShowUC()
        {
            transcodingPanel.Controls.Clear();
            ((UserControl)this._transcodingView).Dock = DockStyle.Fill;
            transcodingPanel.Controls.Add((UserControl)this._transcodingView);
        }

        /// <summary>
        /// The progress bar disables the toolbar, so Sync cannot start again while the worker runs.
        /// </summary>
        private void SyncButtonClick(object sender, EventArgs e)
        {
            this.StartProgressBar("Retrieving new local codes from DDB");
            this._syncWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Exceptions are not caught here, so they reach the completed handler as Error.
        /// </summary>
        private void SyncWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            if (this._transcodingView != null)
            {
                this._transcodingView.Sync();
            }
        }

        /// <summary>
        /// The progress bar stops before any message. When ShowTableInfoErrors returns true, no
        /// success message follows.
        /// </summary>
        private void SyncWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            this.StopProgressBar();
            if (runWorkerCompletedEventArgs.Error != null)
            {
                MessageBox.Show(string.Format("Error while retrieving local codes from the dissemination database.\nPlease check if the connection settings and dataset query are correct and if the dissemination database is accessible. The error was:\n{0}", runWorkerCompletedEventArgs.Error.Message), Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool hasErrors = false;
            var view = this._transcodingView as CodedComponentTranscodingUC;
            if (view != null)
            {
                hasErrors = view.ShowTableInfoErrors();
            }

            if (!hasErrors)
            {
                MessageBox.Show(Resources.LocalCodesMerged, Resources.SuccessTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// _mappingItem is set only in the editable branch, so the constant and unsaved modes load
        /// nothing.
        /// </summary>
        private void TranscodingDialogLoad(object sender, EventArgs e)
        {
            if (this._mappingItem != null)
            {
                try
                {
                    this.StartProgressBar("Loading transcoding rules");
                    fillBackgroundWorker.RunWorkerAsync();
                }
                catch (Exception exception)
                {
                    MessageBox.Show("An error occurred while retrieving data. The error message was :" + exception.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _log.Error(Resources.ErrorMappingStore, exception);
                }
            }
        }

        /// <summary>
        /// Unlike description matching, the progress bar starts before the view is called. Only the
        /// first column and the first component are passed.
        /// </summary>
        private void exportGridView_Click(object sender, EventArgs e)
        {
            var localDataSetColumns = _transcodingView.TableInfo.Columns;
            var dsdComponents = _transcodingView.TableInfo.Components;
            this.StartProgressBar("Automatch Descriptions Export");
            _transcodingView.getAssociations(localDataSetColumns[0], dsdComponents[0], this);
        }
    }
}

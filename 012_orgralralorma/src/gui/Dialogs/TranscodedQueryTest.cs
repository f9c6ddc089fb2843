/*
 * Builds a dialog for testing a mapping set: the user sets constraints on the mapped components of
 * one dataflow, then views the rows that the mapping retrieves for them. The constructor creates
 * one editable constraint list per component row and looks up the dataflow and its structure in
 * the mapping store. Picking a component in the selector binds its list to the grid; for non-time
 * components a background worker first loads the codelist, so the grid can offer codes. "View
 * rows" turns all lists into an SDMX data query. A second worker writes the retrieved rows to a
 * temporary file, which is then paged into a list view, optionally marking invalid codes or
 * original dataset columns. The form is disabled while either worker runs, and it refuses to close
 * during retrieval or paging.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Ralralor.Quavevio.DataRetriever;
using Ralralor.Quavevio.DataRetriever.Model;
using Ralralor.Quavevio.PagedDataView;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.TabularWriters.Engine;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Ui;
using log4net;
using org.ralralor.ma;
using org.ralralor.ma.Builder;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Properties;
using org.ralralor.ma.store;
using org.ralralor.ma.store.maTableAdapters;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval;
using Org.Sdmxsource.Sdmx.Api.Model.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Data.Query;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Data.Query;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Header;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// The mapped data view.
    /// </summary>
    public class TranscodedQueryTest : BaseFormWithIcon
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(TranscodedQueryTest));

        /// <summary>
        /// True only on the Mono runtime, found by whether its runtime type can be loaded; the grid
        /// workarounds below depend on it.
        /// </summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Accepts a four-digit year whose first digit is 1 or 2 and second is 0 or 9, optionally
        /// followed by "-" and Q1-Q4, W plus two digits (10-59), H1/H2, a two-digit month (00-19)
        /// or month-day. E.g. "2001-Q4" and "1993" pass; "2001-W5" and "2001-Q5" fail.
        /// </summary>
        private static readonly Regex _timePeriodValidate = new Regex(@"^[12][09][0-9]{2}(-((Q[1-4])|(W[1-5][0-9])|(H[12])|([01][0-9])|([01][0-9]-[0-3][0-9])))?$");

        /// <summary>
        /// ID given to the placeholder selector entry that shows a summary of every component's
        /// constraints instead of one component.
        /// </summary>
        private const string AllConstrains = "[All constrains]";

        /// <summary>
        /// Text of the limit combo entry that maps to a limit of 0.
        /// </summary>
        private const string AllRecords = "[All]";

        private const string SqliteTableName = "mappedtest";

        /// <summary>
        /// Returns the names of the dataset columns used by one component mapping, with the mapping
        /// ID formatted into {0}.
        /// </summary>
        private const string ColumnMappingSQLQuery = @"SELECT DC.NAME FROM COM_COL_MAPPING_COLUMN MC 
                                                INNER JOIN DATASET_COLUMN DC ON DC.COL_ID= MC.COL_ID
                                                WHERE MAP_ID = {0}";

        /// <summary>
        /// Returns the IDs of the SDMX components covered by one component mapping, with the
        /// mapping ID formatted into {0}.
        /// </summary>
        private const string ComponetMappingSQLQuery = @"SELECT CC.ID FROM COM_COL_MAPPING_COMPONENT MC 
                                                INNER JOIN COMPONENT CC ON CC.COMP_ID = MC.COMP_ID
                                                WHERE MAP_ID= {0}";

        /// <summary>
        /// Checks coded values against the mapping set's codes; used by the worker for the error
        /// summary and by the list view for per-cell marking.
        /// </summary>
        private readonly CodedComponentValidator _codedComponentValidator;

        /// <summary>
        /// Owns the temporary results file; the data worker writes it and the paged view reads it.
        /// </summary>
        private readonly TemporaryFileManager _temporaryFileManager = new TemporaryFileManager(SqliteTableName);

        private readonly IMaintainableRefObject _currentDataflow;

        private readonly IDataflowObject _dataflow;

        private readonly IDataStructureObject _dsd;

        private readonly long _mappingSetId;

        private readonly ConnectionStringSettings _mappingStoreConnectionStringSettings;

        private readonly IList<MaStoreDataSet.NewMappingDsdComponentsSetRow> _rows;

        private readonly ISdmxObjectRetrievalManager _retrievalManager;

        /// <summary>The time dimension.</summary>
        private readonly MaStoreDataSet.NewMappingDsdComponentsSetRow _timeDimension;

        private readonly ToolStripMenuItem deleteRowStripItem;

        private readonly ContextMenuStrip deleteRowStripMenu;

        private MaStoreDataSet.NewMappingDsdComponentsSetRow _allConstrains;

        /// <summary>
        /// Per-component constraint lists, keyed by the mapping rows passed in; the placeholder row
        /// is never a key, because the lists are created before it is inserted.
        /// </summary>
        private Dictionary<MaStoreDataSet.NewMappingDsdComponentsSetRow, BindingList<Constrain>> _constrains;

        /// <summary>
        /// Per column index, true when that result column is an original dataset column; filled by
        /// UpdateResultGrid and read when list items are coloured.
        /// </summary>
        private bool[] _isOriginal;

        /// <summary>
        /// Maximum observations for the query; 0 when "[All]" is chosen.
        /// </summary>
        private int _limit;

        private bool _markErrorCodes;

        private PagedListView _pagedListView = new PagedListView();

        /// <summary>
        /// Set while the paged view is still fetching from the results file; OnClosing checks it.
        /// </summary>
        private bool _pagedListViewRunning;

        private DataTable _resultsTable = new DataTable();

        private bool _showOriginal;

        /// <summary>
        /// Record count of the last retrieval; EnableForm and the status handler append it to the
        /// status text.
        /// </summary>
        private long _totalNumberOfRecords;

        private System.Windows.Forms.CheckBox markErrorCodesCheckBox;

        private System.Windows.Forms.CheckBox showOriginalCheckBox;

        private System.ComponentModel.IContainer components = null;

        private System.ComponentModel.BackgroundWorker codelistRetrieveWorker;

        private System.ComponentModel.BackgroundWorker dataRetrieverWorker;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private System.Windows.Forms.ToolStrip toolStrip1;

        private System.Windows.Forms.ToolStripLabel toolStripLabel1;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        private System.Windows.Forms.Button viewRows;

        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.ToolStripComboBox limitComboBox;

        private System.Windows.Forms.DataGridView constrainsGrid;

        private System.Windows.Forms.Button showAllConstrains;

        private System.Windows.Forms.Button clearAllConstrains;

        private System.Windows.Forms.ComboBox selectConstrains;

        private System.Windows.Forms.SplitContainer splitContainer1;

        private System.Windows.Forms.GroupBox resultsGroupBox;

        private System.Windows.Forms.StatusStrip statusStrip1;

        private System.Windows.Forms.ToolStripStatusLabel statusLabel;

        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        private System.Windows.Forms.DataGridViewTextBoxColumn componentsColq;

        private System.Windows.Forms.DataGridViewTextBoxColumn valuesColumn;

        private System.Windows.Forms.DataGridViewComboBoxColumn valueComboColumn;

        private System.Windows.Forms.DataGridViewTextBoxColumn timeStartColumn;

        private System.Windows.Forms.DataGridViewTextBoxColumn timeEndColumn;

        private System.Windows.Forms.Button ClearComponentConstraints;

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodedQueryTest"/> class.
        /// </summary>
        /// <param name="mappingSetId"></param>
        /// <param name="currentDataflow">The current dataflow reference.</param>
        /// <param name="rows">Mapping set component rows</param>
        /// <param name="timeDimension">The time dimension.</param>
        public TranscodedQueryTest(
            long mappingSetId,
            IMaintainableRefObject currentDataflow,
            List<MaStoreDataSet.NewMappingDsdComponentsSetRow> rows,
            MaStoreDataSet.NewMappingDsdComponentsSetRow timeDimension)
        {
            // Stored before InitializeComponent and the Init calls, because InitConstrains reads
            // _rows and InitTimeConstrain reads _timeDimension.
            this._mappingSetId = mappingSetId;
            this._currentDataflow = currentDataflow;
            this._codedComponentValidator = new CodedComponentValidator(mappingSetId, true);
            this._rows = rows;
            this._timeDimension = timeDimension;

            this.InitializeComponent();
            this.InitShowOriginalCheckBox();
            this.InitMarkErrorCodesCheckBox();
            // InitConstrains must run before InitSelectConstrains: the latter inserts the
            // placeholder row into _rows, and that row must not get a constraint list.
            this.InitConstrains();
            this.InitSelectConstrains();
            this.InitEvents();

            this.deleteRowStripMenu = new ContextMenuStrip();
            this.deleteRowStripItem = new ToolStripMenuItem("Delete Constraint");
            this.deleteRowStripItem.Click += this.deleteRowStripItem_Click;
            this.deleteRowStripMenu.Items.Add(this.deleteRowStripItem);

            // The dataflow and its data structure are looked up after the UI is built; a missing
            // dataflow aborts construction with an ArgumentException.
            this._mappingStoreConnectionStringSettings = new MappingStoreConnectionManager().MappingStoreConnectionStringSettings;
            this._retrievalManager = new MappingStoreSdmxObjectRetrievalManager(this._mappingStoreConnectionStringSettings);
            this._dataflow = this._retrievalManager.GetMaintainableObjects<IDataflowObject>(currentDataflow).FirstOrDefault();
            if (this._dataflow != null)
            {
                this._dsd = this._retrievalManager.GetMaintainableObjects<IDataStructureObject>(this._dataflow.DataStructureRef.MaintainableReference).FirstOrDefault();
            }
            else
            {
                throw new ArgumentException("Dataflow not found", "currentDataflow");
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is cancelled while the data worker is busy or the paged view is still
            // fetching, since both still use the form and the results file.
            if ((this.dataRetrieverWorker != null && this.dataRetrieverWorker.IsBusy) || this._pagedListViewRunning)
            {
                e.Cancel = true;
                return;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
            // The results file goes after the result list, disposed above, has closed it.
            if (disposing)
            {
                this._temporaryFileManager.Dispose();
            }
        }

        /// <summary>
        /// Builds the query from _constrains: one dimension selection per non-time component with
        /// at least one non-empty value, with duplicates merged by the HashSet. The time range
        /// comes from the single time entry, and the end date is used only when a start date
        /// exists. E.g. FREQ {A, A, ""} yields a selection for FREQ with values {A}; start "2001"
        /// with end "" yields a range that is open at the end.
        /// </summary>
        private IDataQuery BuildQuery()
        {
            HashSet<IDataQuerySelection> selections = new HashSet<IDataQuerySelection>();
            foreach (var constrainSection in this._constrains)
            {
                var dimensionComponent = constrainSection.Key;
                if (!dimensionComponent.Equals(this._timeDimension))
                {
                    var values = new HashSet<string>(constrainSection.Value.Where(constrain => !string.IsNullOrEmpty(constrain.Value)).Select(constrain => constrain.Value));
                    if (values.Count > 0)
                    {
                        var dataQuerySelection = new DataQueryDimensionSelectionImpl(dimensionComponent.ID, values);
                        selections.Add(dataQuerySelection);
                    }
                }
            }

            ISdmxDate startDate = null;
            ISdmxDate endDate = null;
            if (this._timeDimension != null)
            {
                // Relies on the one entry that InitTimeConstrain keeps in the time dimension's
                // list.
                Constrain dr = this._constrains[this._timeDimension][0];
                string startTimeValue = dr.StartTime;
                string endTimeValue = dr.EndTime;
                if (!string.IsNullOrWhiteSpace(startTimeValue))
                {
                    startDate = new SdmxDateCore(startTimeValue);
                    if (!string.IsNullOrWhiteSpace(endTimeValue))
                    {
                        endDate = new SdmxDateCore(endTimeValue);
                    }
                }
            }

            IDataQuerySelectionGroup group = new DataQuerySelectionGroupImpl(selections, startDate, endDate);
            // Observations are requested in ascending order and capped by _limit.
            IDataQuery query = new DataQueryFluentBuilder().Initialize(this._dsd, this._dataflow).WithOrderAsc(true).WithMaxObservations(this._limit).WithDataQuerySelectionGroup(new[] { group }).Build();
            return query;
        }

        /// <summary>
        /// Empties every list, then gives the time dimension back its single entry, which
        /// BuildQuery and showAllConstrain index at [0].
        /// </summary>
        private void clearAllConstrains_Click(object sender, EventArgs e)
        {
            foreach (BindingList<Constrain> bList in this._constrains.Values)
            {
                bList.Clear();
            }

            this.InitTimeConstrain();
            // The grid is also cleared directly, so it ends up empty even when index 0 was already
            // selected and no change event fires.
            this.selectConstrains.SelectedIndex = 0;
            this.constrainsGrid.DataSource = null;
            this.constrainsGrid.Rows.Clear();
        }

        private void ClearComponentConstraints_Click(object sender, EventArgs e)
        {
            // In the summary view, the cleared component is found by the ID in the selected row.
            // The button is enabled there only when exactly one row is selected (see
            // constrainsGrid_SelectionChanged), so SelectedRows[0] exists.
            if (this.selectConstrains.SelectedIndex > -1)
            {
                if (this.selectConstrains.SelectedItem == this._allConstrains)
                {
                    DataGridViewRow row = this.constrainsGrid.SelectedRows[0];
                    string componentId = (string)row.Cells["componentsColq"].Value;

                    foreach (var i in this._constrains)
                    {
                        BindingList<Constrain> bList = i.Value;
                        if (i.Key.ID == componentId)
                        {
                            bList.Clear();
                            if (i.Key == this._timeDimension)
                            {
                                // The time dimension must keep its one entry after clearing.
                                this.InitTimeConstrain();
                            }
                        }
                    }

                    this.constrainsGrid.Rows.RemoveAt(row.Index);
                }
                else
                {
                    MaStoreDataSet.NewMappingDsdComponentsSetRow item = (MaStoreDataSet.NewMappingDsdComponentsSetRow)this.selectConstrains.SelectedItem;
                    this._constrains[item].Clear();
                    if (item == this._timeDimension)
                    {
                        this.InitTimeConstrain();
                    }

                    // Called with nulls so that, on Mono, a fresh blank entry is added to the now
                    // empty bound list.
                    this.constrainsGrid_CellValueChanged(null, null);
                }
            }
        }

        private void CodelistRetrieveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. A row with a codelist gets its codes as the result; a row
            // without one leaves Result null, which the completion handler treats as uncoded.
            var mappingRow = e.Argument as MaStoreDataSet.NewMappingDsdComponentsSetRow;
            if (mappingRow != null)
            {
                if (!mappingRow.IsCL_IDNull())
                {
                    CodeSetTableAdapter adapter = new CodeSetTableAdapter();
                    MaStoreDataSet.CodeSetDataTable codeTable = new MaStoreDataSet.CodeSetDataTable();
                    adapter.FillByCodeListID(codeTable, mappingRow.CL_ID);
                    e.Result = codeTable;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread. A non-empty code table switches the grid to the combo column; an
        /// empty or missing one switches it to free-text entry.
        /// </summary>
        private void CodelistRetrieveWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                if (e.Result is MaStoreDataSet.CodeSetDataTable csDt && csDt.Count > 0)
                {
                    this.showSelectedCodedComponentConstrain(csDt);
                }
                else
                {
                    this.showSelectedUnCodedComponentConstrain();
                }

                // Mono binds a column to its property only when the data source is set, and its grid
                // fails on the new row of a bound list: the list is bound again, and a blank entry,
                // renewed once filled, stands in for the new row.
                if (IsMono)
                {
                    var constrains = this.constrainsGrid.DataSource;
                    this.constrainsGrid.AllowUserToAddRows = false;
                    this.constrainsGrid.DataSource = null;
                    this.constrainsGrid.DataSource = constrains;
                    this.constrainsGrid_CellValueChanged(null, null);
                }
            }
            else
            {
                MessageBox.Show("An error occured while retrieving codelist from Mapping Store. The error was :\n" + e.Error.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogHelper.Write(e.Error);
            }

            // The component column is hidden for single-component editing, and the form that
            // StartCodelistRetrieval disabled is enabled again, whether or not the load failed.
            this.componentsColq.Visible = false;
            this.EnableForm();
        }

        /// <summary>
        /// Attached only while the time dimension is shown. Empty periods are allowed, since both
        /// ends are optional in the grid and the end is also optional in the query.
        /// </summary>
        private void constrainsGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == this.timeEndColumn.Index || e.ColumnIndex == this.timeStartColumn.Index)
            {
                string newValue = e.FormattedValue as string;
                if (!string.IsNullOrEmpty(newValue) && !_timePeriodValidate.IsMatch(newValue))
                {
                    e.Cancel = true;
                    MessageBox.Show("Invalid SDMX Period. Valid formats are :\n<4 digit year>-<period>.\nE.g. 2003-02 (Monthly), 2001-Q4 (Quarterly), 1993 (Annual).\nPlease refer to SDMX-ML Standard for more details.", @"Error Invalid SDMX Period", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Adds a blank entry to the bound list when it is empty or its last entry has a value. On
        /// Mono this blank takes the place of the grid's new row; other runtimes do nothing here.
        /// </summary>
        private void constrainsGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var constrains = this.constrainsGrid.DataSource as BindingList<Constrain>;
            if (IsMono && constrains != null && (constrains.Count == 0 || !string.IsNullOrEmpty(constrains[constrains.Count - 1].Value)))
            {
                constrains.Add(new Constrain());
            }
        }

        private void constrainsGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Mono's editing combo box shows its first code for an empty cell, and keeps it.
            if (IsMono && e.Control is ComboBox comboBox && string.IsNullOrEmpty(this.constrainsGrid.CurrentCell.Value as string))
            {
                comboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Only applies in the summary view, where clearing acts on one selected row.
        /// </summary>
        private void constrainsGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (this.selectConstrains.SelectedIndex > -1 && this.selectConstrains.SelectedItem == this._allConstrains)
            {
                if (this.constrainsGrid.SelectedRows.Count == 1)
                {
                    this.ClearComponentConstraints.Enabled = true;
                }
                else
                {
                    this.ClearComponentConstraints.Enabled = false;
                }
            }
        }

        private void ConstrainsGridRowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            // A delete menu is offered only for an existing row of a single non-time component:
            // index 0 is the summary placeholder, and the time view hides both value columns. The
            // row travels to the click handler in the menu item's Tag.
            if (e.RowIndex > -1 && this.selectConstrains.SelectedIndex > 0 &&
                (this.valueComboColumn.Visible || this.valuesColumn.Visible) &&
               !this.constrainsGrid.Rows[e.RowIndex].IsNewRow)
            {
                this.deleteRowStripItem.Tag = this.constrainsGrid.Rows[e.RowIndex];
                e.ContextMenuStrip = this.deleteRowStripMenu;
            }
            else
            {
                e.ContextMenuStrip = null;
                this.deleteRowStripItem.Tag = null;
            }
        }

        private void DataRetrieverWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Invariant culture on the worker thread keeps the formatting of the retrieved values
            // independent of the user's locale.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            IDataQuery query = e.Argument as IDataQuery;
            List<long> index = new List<long>();
            // The writer fills index while it writes the temporary file; the paged wrapper then
            // reads that file through a new reader, using the same index and record count.
            int number = RetrieveData(query, index);
            DataRetrieverWorkResults result = new DataRetrieverWorkResults();
            e.Result = result;
            result.Wrapper = new BinaryDataPagedWrapper(
                number, _temporaryFileManager.CreateReader(), index);
            result.NumberOfRecords = number;
            // Validation of the whole result runs here, off the UI thread, filling
            // result.ErrorCodes for the summary that UpdateResultGrid shows.
            if (this._markErrorCodes)
            {
                this._codedComponentValidator.SetComponentOrder(result.Wrapper.Columns);
                this._codedComponentValidator.Validate(result.Wrapper, result.ErrorCodes);
            }
        }

        private void DataRetrieverWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                if (e.Result is DataRetrieverWorkResults result)
                {
                    this._totalNumberOfRecords = result.NumberOfRecords;
                    this.UpdateResultGrid(result);
                }
            }
            else if (e.Error is OutOfMemoryException)
            {
                MessageBox.Show(string.Format("Could not process query. Data cannot fit into memory. Please refine your query. Details: {0}", e.Error.Message));
                LogHelper.Write(e.Error);
            }
            else
            {
                MessageBox.Show(e.Error.Message, @"Data Retriever Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogHelper.Write(e.Error);
            }

            this.EnableForm();
        }

        /// <summary>
        /// The row comes from the Tag set when the menu was opened. Removing it from the bound grid
        /// also removes its entry from the component's list.
        /// </summary>
        private void deleteRowStripItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = ((ToolStripMenuItem)sender).Tag as DataGridViewRow;
            if (row != null)
            {
                this.constrainsGrid.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Replaces the status text and disables the whole tool-strip container, which holds the
        /// toolbar checkboxes and limit box as well as the constraint panel, so no setting can
        /// change while a worker runs.
        /// </summary>
        private void DisableForm()
        {
            this.statusLabel.Text = string.Format(CultureInfo.CurrentUICulture, @"{0} - {1} {2}", Resources.ControlPleaseWait, Resources.ControlRetrievingDataForDataflow, this._currentDataflow);
            this.toolStripContainer1.Enabled = false;
            this.toolStripProgressBar1.Visible = true;
        }

        private void EnableForm()
        {
            // Appends to whatever DisableForm wrote, giving e.g. "<please wait> - <retrieving>
            // FLOW - <records found> 42".
            this.statusLabel.Text += string.Format(@" - {0} {1:d}", Resources.ControlRecordsFound, this._totalNumberOfRecords);
            this.toolStripContainer1.Enabled = true;
            this.toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// Joins the values with commas, e.g. A, B -&gt; "A,B". The list must not be empty, because
        /// the trailing comma is removed by shortening the builder; showAllConstrain only calls it
        /// when Count &gt; 0.
        /// </summary>
        private string GetValuesFromConstainList(BindingList<Constrain> bList)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Constrain item in bList)
            {
                sb.AppendFormat("{0},", item.Value);
            }

            // Remove the hanging comma
            sb.Length--;
            return sb.ToString();
        }

        private void InitConstrains()
        {
            this.constrainsGrid.AutoGenerateColumns = false;
            // Every mapping row gets an editable list, even if it is never selected; BuildQuery
            // skips lists that stay empty.
            this._constrains = new Dictionary<MaStoreDataSet.NewMappingDsdComponentsSetRow, BindingList<Constrain>>(this._rows.Count);
            foreach (var i in this._rows)
            {
                BindingList<Constrain> bList = new BindingList<Constrain>();
                bList.AllowEdit = true;
                bList.AllowNew = true;
                bList.AllowRemove = true;
                this._constrains.Add(i, bList);
            }

            this.InitTimeConstrain();
        }

        private void InitEvents()
        {
            // The "View rows" click is wired here rather than in InitializeComponent.
            this.viewRows.Click += this.viewRows_Click;

        }

        /// <summary>
        /// The checkbox is hosted in the toolbar through a ToolStripControlHost; its state only
        /// takes effect at the next retrieval.
        /// </summary>
        private void InitMarkErrorCodesCheckBox()
        {
            this.markErrorCodesCheckBox = new System.Windows.Forms.CheckBox();
            this.markErrorCodesCheckBox.Text = @"Mark error codes";
            this.markErrorCodesCheckBox.CheckedChanged += markErrorCodesCheckBox_CheckedChanged;
            System.Windows.Forms.ToolStripControlHost markControlCheckbox = new System.Windows.Forms.ToolStripControlHost(this.markErrorCodesCheckBox);
            this.toolStrip1.Items.Add(markControlCheckbox);
        }

        private void InitSelectConstrains()
        {
            // The placeholder is a new, detached row of the same table, so _rows must not be
            // empty. It is inserted at index 0 of the list passed to the constructor, which makes
            // index 0 the summary view everywhere.
            this._allConstrains = (MaStoreDataSet.NewMappingDsdComponentsSetRow)this._rows[0].Table.NewRow();
            this._allConstrains.ID = AllConstrains;
            this._rows.Insert(0, this._allConstrains);
            var sComponenets = new BindingList<MaStoreDataSet.NewMappingDsdComponentsSetRow>(this._rows);
            this.selectConstrains.DataSource = sComponenets;
            this.selectConstrains.DisplayMember = "ID";

            this.selectConstrains.SelectedIndex = 0;
        }

        private void InitShowOriginalCheckBox()
        {
            this.showOriginalCheckBox = new System.Windows.Forms.CheckBox();
            this.showOriginalCheckBox.Text = @"Show original rows";
            this.showOriginalCheckBox.CheckedChanged += showOriginalCheckBox_CheckedChanged;
            System.Windows.Forms.ToolStripControlHost originalControlCheckbox = new System.Windows.Forms.ToolStripControlHost(this.showOriginalCheckBox);
            this.toolStrip1.Items.Add(originalControlCheckbox);
        }

        private void InitTimeConstrain()
        {
            // Adds one blank entry that holds the start and end periods. Nothing is added when
            // there is no time dimension or it is not among the mapped rows.
            if (this._timeDimension != null && this._constrains.ContainsKey(this._timeDimension))
            {
                this._constrains[this._timeDimension].Add(new Constrain());
            }
        }

        private void limitComboBox_Validating(object sender, CancelEventArgs e)
        {
            // E.g. "250" sets 250; "[All]" sets 0; "0", "-5" or "abc" cancel validation and put
            // back the previous text ("[All]" when the stored limit is 0).
            string str = Convert.ToString(this.limitComboBox.Text);
            int newLimit = this._limit;
            if (!int.TryParse(str, out newLimit) || (newLimit <= 0))
            {
                // Handle ALL case
                if (!str.Equals(AllRecords))
                {
                    e.Cancel = true;

                    // restore
                    if (this._limit == 0)
                    {
                        this.limitComboBox.Text = AllRecords;
                    }
                    else
                    {
                        this.limitComboBox.Text = Convert.ToString(this._limit);
                    }
                }
                else
                {
                    this._limit = 0;
                }
            }
            else
            {
                this._limit = newLimit;
            }
        }

        private void markErrorCodesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this._markErrorCodes = this.markErrorCodesCheckBox.Checked;
        }

        /// <summary>
        /// Runs for each item the paged view creates, checking each sub-item against the validator
        /// by its column position and painting failures red. Item styling is turned off only when
        /// something failed, because sub-item colours show only when it is off.
        /// </summary>
        private void PagedListViewOnNewListViewItemMarkErrors(
            object sender, NewListViewItemEventArgs newListViewItemEventArgs)
        {
            bool hasErrorCode = false;
            for (int i = 0; i < newListViewItemEventArgs.Item.SubItems.Count; i++)
            {
                var item = newListViewItemEventArgs.Item.SubItems[i];

                if (!this._codedComponentValidator.Validate(i, item.Text))
                {
                    item.BackColor = Color.Red;
                    hasErrorCode = true;
                }
            }

            newListViewItemEventArgs.Item.UseItemStyleForSubItems = !hasErrorCode;
        }

        /// <summary>
        /// Colours original dataset columns yellow, using _isOriginal by column index rather than
        /// by display position. It is attached after the error handler, so its setting of item
        /// styling wins when both run.
        /// </summary>
        private void PagedListViewOnNewListViewItemShowOriginal(object sender, NewListViewItemEventArgs newListViewItemEventArgs)
        {
            newListViewItemEventArgs.Item.UseItemStyleForSubItems = false;
            for (int i = 0; i < newListViewItemEventArgs.Item.SubItems.Count; i++)
            {
                if (this._isOriginal[i])
                {
                    newListViewItemEventArgs.Item.SubItems[i].BackColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// Tracks whether the paged view is still reading the cache: while it is, the status shows
        /// progress and OnClosing refuses to close.
        /// </summary>
        private void PagedListViewOnStatusUpdateEvent(object sender, StatusUpdateEventArgs statusUpdateEventArgs)
        {
            if (statusUpdateEventArgs.IsCompleted)
            {
                this.statusLabel.Text = string.Format(CultureInfo.CurrentUICulture, @"{0} - {1} {2}", Resources.ControlReady, Resources.ControlDataflowColon, this._currentDataflow);
                if (this._pagedListView != null)
                {
                    this.statusLabel.Text += string.Format(@" - {0} {1:d}", Resources.ControlRecordsFound, this._totalNumberOfRecords);
                }

                this._pagedListViewRunning = false;
            }
            else
            {
                this.statusLabel.Text = Resources.ControlPleaseWait + Resources.ControlFetchingRecordsFromCache;
                this._pagedListViewRunning = true;
            }
        }

        private int RetrieveData(IDataQuery query, IList<long> index)
        {
            // Builds a tabular retriever over the mapping store. Its component mapping and
            // validation managers come from the plugin manager, and its database connections come
            // from the builder given here.
            var pluginManager = new PluginManager();
            IDataRetrieverTabular dataRetrieverTabular =
                new DataRetrieverCore(
                    new DataRetrieverSettings(new HeaderImpl("ZZ", "ZZ9"), this._mappingStoreConnectionStringSettings, SdmxSchemaEnumType.VersionTwo, -1)
                        {
                            StoreId = this._mappingStoreConnectionStringSettings.Name, ComponentMappingManager=pluginManager.GetInstance<Ralralor.Sri.Mapping.Api.Manager.IComponentMappingManager>(), 
                            ComponentMappingValidationManager = pluginManager.GetInstance<Ralralor.Sri.Mapping.Api.Manager.IComponentMappingValidationManager>(),
                            ConnectionBuilder = new DdbDatabaseBuilder(), 
                        });

            using (BinaryWriter writer = _temporaryFileManager.CreateWriter())
            {
                using (BinaryTabularWriter tabularWriter = new BinaryTabularWriter(writer, index))
                {
                    // _showOriginal is passed to the retriever, so the written rows can include
                    // the original dataset columns that UpdateResultGrid later colours.
                    dataRetrieverTabular.RetrieveData(query, tabularWriter, this._showOriginal);
                    return (int)tabularWriter.TotalRecordsWritten;
                }
            }
        }

        /// <summary>
        /// Resets the grid to a neutral state before showing the chosen view: all columns are
        /// hidden and unbound, the grid is read-only, and the time validator is removed, so the
        /// later += in showTimeDimensionConstrains never attaches it twice.
        /// </summary>
        private void selectConstrains_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.selectConstrains.SelectedIndex > -1)
            {
                this.constrainsGrid.CellValidating -= this.constrainsGrid_CellValidating;
                this.constrainsGrid.ReadOnly = true;
                this.constrainsGrid.AllowUserToAddRows = false;
                this.componentsColq.Visible = false;
                this.componentsColq.DataPropertyName = null;
                this.valuesColumn.DataPropertyName = null;
                this.valuesColumn.Visible = false;
                this.valueComboColumn.DataPropertyName = null;
                this.valueComboColumn.DataSource = null;
                this.valueComboColumn.Visible = false;
                this.timeStartColumn.Visible = false;
                this.timeEndColumn.Visible = false;
                this.timeStartColumn.DataPropertyName = null;
                this.timeEndColumn.DataPropertyName = null;
                this.constrainsGrid.DataSource = null;
                this.constrainsGrid.Rows.Clear();
                // Blank entries (Mono's stand-in for the new row) are dropped.
                foreach (var constrains in this._constrains.Where(pair => pair.Key != this._timeDimension).Select(pair => pair.Value))
                {
                    foreach (var blank in constrains.Where(constrain => string.IsNullOrEmpty(constrain.Value)).ToList())
                    {
                        constrains.Remove(blank);
                    }
                }

                if (this.selectConstrains.SelectedItem == this._allConstrains)
                {
                    this.showAllConstrain();
                }
                else
                {
                    MaStoreDataSet.NewMappingDsdComponentsSetRow item = (MaStoreDataSet.NewMappingDsdComponentsSetRow)this.selectConstrains.SelectedItem;
                    if (item == this._timeDimension)
                    {
                        this.showTimeDimensionConstrains();
                    }
                    else
                    {
                        this.StartCodelistRetrieval(item);
                    }
                }

                // The clear button follows whether the chosen view shows any row. In the summary
                // view, constrainsGrid_SelectionChanged later narrows this to exactly one selected
                // row.
                if (this.constrainsGrid.Rows.Count == 0)
                {
                    this.ClearComponentConstraints.Enabled = false;
                }
                else
                {
                    this.ClearComponentConstraints.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Adds unbound, read-only rows: a component with values gives e.g. ("FREQ", "A,M"), and a
        /// time range gives ("TIME", "2001-2005"). Time is listed only when a start period is set,
        /// and components without values are left out.
        /// </summary>
        private void showAllConstrain()
        {
            this.componentsColq.Visible = true;
            this.valuesColumn.Visible = true;
            this.constrainsGrid.AllowUserToAddRows = false;
            this.constrainsGrid.ReadOnly = true;
            foreach (var pair in this._constrains)
            {
                if (pair.Key != this._timeDimension)
                {
                    if (pair.Value.Count > 0)
                    {
                        this.constrainsGrid.Rows.Add(pair.Key.ID, this.GetValuesFromConstainList(pair.Value));
                    }
                }
                else if (this._timeDimension != null)
                {
                    var constrain = this._constrains[this._timeDimension][0];
                    var startTime = constrain.StartTime;
                    var endTime = constrain.EndTime;
                    if (!string.IsNullOrEmpty(startTime))
                    {
                        this.constrainsGrid.Rows.Add(pair.Key.ID, string.Format("{0}-{1}", startTime, endTime));
                    }
                }
            }
        }

        private void showAllConstrains_Click(object sender, EventArgs e)
        {
            this.selectConstrains.SelectedIndex = 0;
        }

        private void showOriginalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this._showOriginal = this.showOriginalCheckBox.Checked;
        }

        /// <summary>
        /// Adds a computed display column, e.g. ID "A" with TEXT "Annual" shows "[A] - Annual".
        /// ValueMember is the code ID, so Constrain.Value always stores the bare code that
        /// BuildQuery sends.
        /// </summary>
        private void showSelectedCodedComponentConstrain(MaStoreDataSet.CodeSetDataTable csDt)
        {
            DataColumn dc = csDt.Columns.Add("MA_DISPLAY");
            dc.Expression = "'[' + ID + '] - ' + TEXT";
            // Mono's combo box cell keeps the text it shows as its value: there it shows the code ID.
            this.valueComboColumn.DisplayMember = IsMono ? "ID" : "MA_DISPLAY";
            this.valueComboColumn.Visible = true;
            this.valueComboColumn.DataPropertyName = "Value";
            this.valueComboColumn.DataSource = csDt;
            this.valueComboColumn.ValueMember = "ID";
        }

        private void showSelectedUnCodedComponentConstrain()
        {
            this.valuesColumn.Visible = true;
            this.valuesColumn.DataPropertyName = "Value";
        }

        /// <summary>
        /// Binds the time list, which holds one entry, to the editable start and end columns; new
        /// rows are not allowed because the earlier reset turned them off.
        /// </summary>
        private void showTimeDimensionConstrains()
        {
            this.constrainsGrid.ReadOnly = false;
            this.timeStartColumn.Visible = true;
            this.timeEndColumn.Visible = true;
            this.valuesColumn.Visible = false;
            // Named before binding: Mono binds a column to its property only when the data source is set.
            this.timeStartColumn.DataPropertyName = "StartTime";
            this.timeEndColumn.DataPropertyName = "EndTime";
            this.constrainsGrid.DataSource = this._constrains[this._timeDimension];
            this.constrainsGrid.CellValidating += this.constrainsGrid_CellValidating;
        }

        /// <summary>
        /// Binds the component's list and makes it editable at once, but the form stays disabled
        /// until the codelist worker completes and picks which value column to show.
        /// </summary>
        private void StartCodelistRetrieval(MaStoreDataSet.NewMappingDsdComponentsSetRow item)
        {
            this.DisableForm();
            this.constrainsGrid.DataSource = this._constrains[item];
            this.constrainsGrid.AllowUserToAddRows = true;
            this.constrainsGrid.ReadOnly = false;
            this.codelistRetrieveWorker.RunWorkerAsync(item);
        }

        private void TranscodedQueryTestLoad(object sender, EventArgs e)
        {
            this.selectConstrains.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs on the UI thread with the worker's results: it builds a new paged view over the
        /// results file, reports error codes, and attaches the per-item colouring handlers selected
        /// by the current flags.
        /// </summary>
        private void UpdateResultGrid(DataRetrieverWorkResults results)
        {
            IPagedWrapper wrapper = results.Wrapper;
            this._pagedListView = new PagedListView { PagedWrapper = wrapper, Dock = DockStyle.Fill };
            this._pagedListView.StatusUpdateEvent += this.PagedListViewOnStatusUpdateEvent;
            this.resultsGroupBox.Controls.Add(this._pagedListView);

            if (this._markErrorCodes && results.ErrorCodes != null && results.ErrorCodes.Count > 0)
            {
                var stringBuilder = new StringBuilder();
                foreach (var pair in results.ErrorCodes)
                {
                    // For each entry, one line from the resource format with the number of codes
                    // and the entry's key, followed by one indented line per code.
                    stringBuilder.AppendFormat(CultureInfo.CurrentUICulture, Resources.ControlErrorCodesInComponentFormat2, pair.Value.Count, pair.Key).AppendLine();
                    foreach (string error in pair.Value.Keys)
                    {
                        stringBuilder.AppendFormat(CultureInfo.CurrentUICulture, "\t{0}", error).AppendLine();
                    }
                }

                if (stringBuilder.Length > 0)
                {
                    ScrollableMessageBox.Show(stringBuilder.ToString(), @"Error codes found");
                }

                // Attached only when errors were found, so a clean result is listed without
                // per-cell checks.
                this._pagedListView.NewListViewItem += this.PagedListViewOnNewListViewItemMarkErrors;
            }

            if (this._showOriginal)
            {
                // _isOriginal starts all false; only columns named by a component mapping are
                // changed below.
                this._isOriginal = new bool[this._pagedListView.EmbeddedListView.Columns.Count];
                this._pagedListView.NewListViewItem += this.PagedListViewOnNewListViewItemShowOriginal;
                MaStoreDataSet maStoreDataSet = new MaStoreDataSet();
                COMPONENT_MAPPINGTableAdapter componentMappingAdapter = new COMPONENT_MAPPINGTableAdapter();
                componentMappingAdapter.FillByMAP_SET_ID(maStoreDataSet.COMPONENT_MAPPING, this._mappingSetId);
                int columndisplay = 0;
                // For each component mapping of the set, the component columns are placed first
                // and marked as not original, followed by that mapping's dataset columns marked as
                // original, taking display positions 0, 1, 2, ... in turn. E.g. FREQ mapped from
                // F_COL gives FREQ at position 0 and F_COL at 1, shown yellow.
                foreach (MaStoreDataSet.COMPONENT_MAPPINGRow component in maStoreDataSet.COMPONENT_MAPPING.Rows)
                {
                    var formattedColumnMappingSQLQuery = string.Format(CultureInfo.InvariantCulture, ColumnMappingSQLQuery, component.MAP_ID);
                    var formattedComponetMappingSQLQuery = string.Format(CultureInfo.InvariantCulture, ComponetMappingSQLQuery, component.MAP_ID);

                    DataTable ctable = new DataTable();
                    MaGuiDataAdapter cadapter = new MaGuiDataAdapter(false, string.Empty);
                    cadapter.CustomFill(ctable, formattedColumnMappingSQLQuery, new List<MaGuiParameter>());

                    DataTable ctable2 = new DataTable();
                    MaGuiDataAdapter cadapter2 = new MaGuiDataAdapter(false, string.Empty);
                    cadapter2.CustomFill(ctable2, formattedComponetMappingSQLQuery, new List<MaGuiParameter>());

                    foreach (DataRow cdr in ctable2.Rows)
                    {
                        // Stops once every list column has been given a position, so DisplayIndex
                        // never goes past the column count.
                        if (columndisplay == this._pagedListView.EmbeddedListView.Columns.Count)
                        {
                            break;
                        }

                        var cn = cdr[0].ToString();
                        if (this._pagedListView.EmbeddedListView.Columns.ContainsKey(cn))
                        {
                            var ch = this._pagedListView.EmbeddedListView.Columns[cn];
                            ch.DisplayIndex = columndisplay;
                            this._isOriginal[ch.Index] = false;
                            columndisplay++;
                        }
                    }

                    foreach (DataRow cdr in ctable.Rows)
                    {
                        if (columndisplay == this._pagedListView.EmbeddedListView.Columns.Count)
                        {
                            break;
                        }

                        var cn = cdr[0].ToString();
                        if (this._pagedListView.EmbeddedListView.Columns.ContainsKey(cn))
                        {
                            var ch = this._pagedListView.EmbeddedListView.Columns[cn];
                            ch.DisplayIndex = columndisplay;
                            this._isOriginal[ch.Index] = true;
                            columndisplay++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The old view's handlers are detached and the view is disposed before a new run. This
        /// releases the results file it reads before the worker writes that file again, and stops
        /// stale handlers from firing.
        /// </summary>
        private void viewRows_Click(object sender, EventArgs e)
        {
            if (this._pagedListView != null)
            {
                this._pagedListView.NewListViewItem -= this.PagedListViewOnNewListViewItemMarkErrors;
                this._pagedListView.NewListViewItem -= this.PagedListViewOnNewListViewItemShowOriginal;
                this._pagedListView.StatusUpdateEvent -= this.PagedListViewOnStatusUpdateEvent;
                this._pagedListView.Dispose();
            }

            this.resultsGroupBox.Controls.Clear();
            this.DisableForm();
            // The query is built on the UI thread from the current lists; the worker receives only
            // the finished IDataQuery.
            this.dataRetrieverWorker.RunWorkerAsync(this.BuildQuery());
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.viewRows = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ClearComponentConstraints = new System.Windows.Forms.Button();
            this.constrainsGrid = new System.Windows.Forms.DataGridView();
            this.componentsColq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valuesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueComboColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.timeStartColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timeEndColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.showAllConstrains = new System.Windows.Forms.Button();
            this.clearAllConstrains = new System.Windows.Forms.Button();
            this.selectConstrains = new System.Windows.Forms.ComboBox();
            this.resultsGroupBox = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.limitComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.dataRetrieverWorker = new System.ComponentModel.BackgroundWorker();
            this.codelistRetrieveWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.constrainsGrid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();

            // toolStripContainer1
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(658, 386);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(658, 433);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);

            // statusStrip1
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.statusLabel, this.toolStripProgressBar1 });
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(658, 22);
            this.statusStrip1.TabIndex = 0;

            // statusLabel
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(39, 17);
            this.statusLabel.Text = "Ready";

            // toolStripProgressBar1
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolStripProgressBar1.Visible = false;

            // splitContainer1
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.resultsGroupBox);
            this.splitContainer1.Size = new System.Drawing.Size(658, 386);
            this.splitContainer1.SplitterDistance = 188;
            this.splitContainer1.TabIndex = 0;

            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.viewRows, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 154F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(658, 188);
            this.tableLayoutPanel1.TabIndex = 0;

            // viewRows
            this.viewRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewRows.Location = new System.Drawing.Point(3, 157);
            this.viewRows.Name = "viewRows";
            this.viewRows.Size = new System.Drawing.Size(652, 29);
            this.viewRows.TabIndex = 1;
            this.viewRows.Text = "View rows";
            this.viewRows.UseVisualStyleBackColor = true;

            // groupBox1
            this.groupBox1.Controls.Add(this.ClearComponentConstraints);
            this.groupBox1.Controls.Add(this.constrainsGrid);
            this.groupBox1.Controls.Add(this.showAllConstrains);
            this.groupBox1.Controls.Add(this.clearAllConstrains);
            this.groupBox1.Controls.Add(this.selectConstrains);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(652, 148);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SDMX Component Constrains";

            // ClearComponentConstraints
            this.ClearComponentConstraints.Location = new System.Drawing.Point(392, 16);
            this.ClearComponentConstraints.Name = "ClearComponentConstraints";
            this.ClearComponentConstraints.Size = new System.Drawing.Size(161, 24);
            this.ClearComponentConstraints.TabIndex = 4;
            this.ClearComponentConstraints.Text = "Clear Component Constraints";
            this.ClearComponentConstraints.UseVisualStyleBackColor = true;
            this.ClearComponentConstraints.Click += new System.EventHandler(this.ClearComponentConstraints_Click);

            // constrainsGrid
            this.constrainsGrid.AllowUserToAddRows = false;
            this.constrainsGrid.AllowUserToDeleteRows = false;
            this.constrainsGrid.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.constrainsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.constrainsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.constrainsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.componentsColq, this.valuesColumn, this.valueComboColumn, this.timeStartColumn, this.timeEndColumn });
            this.constrainsGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.constrainsGrid.Location = new System.Drawing.Point(3, 54);
            this.constrainsGrid.Name = "constrainsGrid";
            this.constrainsGrid.RowHeadersWidth = 30;
            this.constrainsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.constrainsGrid.Size = new System.Drawing.Size(649, 88);
            this.constrainsGrid.TabIndex = 3;
            this.constrainsGrid.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.ConstrainsGridRowContextMenuStripNeeded);
            this.constrainsGrid.SelectionChanged += new System.EventHandler(this.constrainsGrid_SelectionChanged);
            this.constrainsGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.constrainsGrid_CellValueChanged);
            this.constrainsGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.constrainsGrid_EditingControlShowing);

            // componentsColq
            this.componentsColq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.componentsColq.HeaderText = "Components";
            this.componentsColq.Name = "componentsColq";
            this.componentsColq.ReadOnly = true;
            this.componentsColq.Visible = false;

            // valuesColumn
            this.valuesColumn.HeaderText = "Values";
            this.valuesColumn.Name = "valuesColumn";
            this.valuesColumn.Visible = false;

            // valueComboColumn
            this.valueComboColumn.HeaderText = "Values";
            this.valueComboColumn.Name = "valueComboColumn";
            this.valueComboColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.valueComboColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.valueComboColumn.Visible = false;

            // timeStartColumn
            this.timeStartColumn.HeaderText = "Start period";
            this.timeStartColumn.Name = "timeStartColumn";
            this.timeStartColumn.ToolTipText = "Enter the start period. The period format should be SDMX compatible. Valid formats are <year>-<period> or <year>-<period>-<date>. e.g. 2001-01, 2004-Q3, 1993, 2009-12-31";
            this.timeStartColumn.Visible = false;

            // timeEndColumn
            this.timeEndColumn.HeaderText = "End period";
            this.timeEndColumn.Name = "timeEndColumn";
            this.timeEndColumn.ToolTipText = "Enter the end period (Optional). The period format should be SDMX compatible. Valid formats are <year>-<period> or <year>-<period>-<date>. e.g. 2001-01, 2004-Q3, 1993, 2009-12-31";
            this.timeEndColumn.Visible = false;

            // showAllConstrains
            this.showAllConstrains.Location = new System.Drawing.Point(311, 16);
            this.showAllConstrains.Name = "showAllConstrains";
            this.showAllConstrains.Size = new System.Drawing.Size(75, 24);
            this.showAllConstrains.TabIndex = 2;
            this.showAllConstrains.Text = "Show all";
            this.showAllConstrains.UseVisualStyleBackColor = true;
            this.showAllConstrains.Click += new System.EventHandler(this.showAllConstrains_Click);

            // clearAllConstrains
            this.clearAllConstrains.Location = new System.Drawing.Point(189, 16);
            this.clearAllConstrains.Name = "clearAllConstrains";
            this.clearAllConstrains.Size = new System.Drawing.Size(116, 24);
            this.clearAllConstrains.TabIndex = 1;
            this.clearAllConstrains.Text = "Clear all constrains";
            this.clearAllConstrains.UseVisualStyleBackColor = true;
            this.clearAllConstrains.Click += new System.EventHandler(this.clearAllConstrains_Click);

            // selectConstrains
            this.selectConstrains.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectConstrains.FormattingEnabled = true;
            this.selectConstrains.Location = new System.Drawing.Point(9, 19);
            this.selectConstrains.Name = "selectConstrains";
            this.selectConstrains.Size = new System.Drawing.Size(174, 21);
            this.selectConstrains.TabIndex = 0;
            this.selectConstrains.SelectedIndexChanged += new System.EventHandler(this.selectConstrains_SelectedIndexChanged);

            // resultsGroupBox
            this.resultsGroupBox.AutoSize = true;
            this.resultsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.resultsGroupBox.Name = "resultsGroupBox";
            this.resultsGroupBox.Size = new System.Drawing.Size(658, 194);
            this.resultsGroupBox.TabIndex = 0;
            this.resultsGroupBox.TabStop = false;
            this.resultsGroupBox.Text = "Results";

            // toolStrip1
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripLabel1, this.limitComboBox, this.toolStripSeparator1 });
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(658, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;

            // toolStripLabel1
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(138, 22);
            this.toolStripLabel1.Text = "Number of rows to show";
            this.toolStripLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // limitComboBox
            this.limitComboBox.Items.AddRange(new object[] { AllRecords, "100", "1000" });
            this.limitComboBox.Name = "limitComboBox";
            this.limitComboBox.Size = new System.Drawing.Size(100, 25);
            this.limitComboBox.Text = AllRecords;
            this.limitComboBox.ToolTipText = "Enter the number of records or select [All] to show all records";
            this.limitComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.limitComboBox_Validating);

            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);

            // dataRetrieverWorker
            this.dataRetrieverWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DataRetrieverWorker_DoWork);
            this.dataRetrieverWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.DataRetrieverWorker_RunWorkerCompleted);

            // codelistRetrieveWorker
            this.codelistRetrieveWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CodelistRetrieveWorker_DoWork);
            this.codelistRetrieveWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CodelistRetrieveWorker_RunWorkerCompleted);

            // TranscodedQueryTest
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 433);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "TranscodedQueryTest";
            this.Text = "View mapped data";
            this.Load += new System.EventHandler(this.TranscodedQueryTestLoad);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.constrainsGrid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One constraint entry: Value holds a component code or free value, and StartTime/EndTime
        /// are used only in the time dimension's single entry.
        /// </summary>
        private class Constrain
        {
            public string EndTime { get; set; }

            public string StartTime { get; set; }

            public string Value { get; set; }

            /// <summary>
            /// Shows the value, or the period range when no value is set, e.g. start "2001", end ""
            /// gives "2001-".
            /// </summary>
            public override string ToString()
            {
                if (string.IsNullOrEmpty(this.Value))
                {
                    return string.Format("{0}-{1}", this.StartTime, this.EndTime);
                }

                return this.Value;
            }
        }

        /// <summary>
        /// Carries the data worker's output to the UI thread: the paged wrapper over the results
        /// file, its record count, and the error codes that the validator collected.
        /// </summary>
        private class DataRetrieverWorkResults
        {
            /// <summary>
            /// Keys are compared ordinally; each maps to the set of offending codes, and
            /// UpdateResultGrid reports the codes through its inner keys.
            /// </summary>
            private readonly IDictionary<string, IDictionary<string, object>> _errorCodes = new Dictionary<string, IDictionary<string, object>>(StringComparer.Ordinal);

            public IDictionary<string, IDictionary<string, object>> ErrorCodes
            {
                get
                {
                    return this._errorCodes;
                }
            }

            public int NumberOfRecords { get; set; }

            public IPagedWrapper Wrapper { get; set; }
        }
    }
}

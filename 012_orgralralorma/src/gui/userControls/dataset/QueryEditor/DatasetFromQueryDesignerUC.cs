/*
 * Edits one dataset record in a WinForms control: its name, description and categories, its query
 * through a plug-in query control, and the DATASET_COLUMN rows that list the query's output
 * columns. The public constructor chains to the private one, which builds the designer controls
 * and managers. It then loads the column rows, picks and hosts the query control, and wires the
 * events. Query or category changes call OnDatasetChanged, which reconciles the column rows with
 * the query's current columns and sets the shared unsaved flag. Save validates, then writes the
 * dataset row, its column rows and its categories inside one adapter transaction. Two
 * BackgroundWorkers fetch or clear a column's local codes off the UI thread, and their completion
 * handlers update the grid and the cached column collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using org.ralralor.ma.Builder;
using org.ralralor.ma.gui;
using org.ralralor.ma.gui.Dialogs;
using org.ralralor.ma.gui.userControls.userManagement;
using Ralralor.Ma.DataSet.Manager;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Ma.PluginAPI.Model;
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Ma.Ui.QueryEditors.Custom;
using Ralralor.Ma.Ui;
using Ralralor.Sri.Utils.Helper;
using log4net;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Properties;
using DATASET_COLUMNTableAdapter = org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DATASET_COLUMNTableAdapter;
using org.ralralor.ma.helpers;

namespace org.ralralor.ma.gui.userControls.dataset.QueryEditor
{
    using DATASETRow = MaStoreDataSet.DATASETRow;
    using DATASET_COLUMNRow = MaStoreDataSet.DATASET_COLUMNRow;
    using DATASETDataTable = MaStoreDataSet.DATASETDataTable;

    /// <summary>
    /// The public constructor runs the private constructor first, so every control, adapter and
    /// manager exists before any data is loaded or any event is wired.
    /// </summary>
    public class DatasetFromQueryDesignerUC : UserControl
    {
        /// <summary>
        /// The log
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(DatasetFromQueryDesignerUC));

        /// <summary>
        /// Runs LocalCodeManager.Clear for one column away from the UI thread. Its handlers are
        /// attached at the end of the public constructor, and callers check IsBusy first, so only
        /// one delete runs at a time.
        /// </summary>
        private readonly BackgroundWorker _deleteAllWorker = new BackgroundWorker();

        /// <summary>
        /// The _data set column manager
        /// </summary>
        private readonly DataSetColumnManager _columnManager;

        /// <summary>
        /// The _columns with codes collection
        /// </summary>
        private readonly DataSetColumnCollection _columnsWithCodesCollection;

        /// <summary>
        /// The _database
        /// </summary>
        private readonly Ralralor.Sri.MappingStoreRetrieval.Manager.Database _database;

        /// <summary>
        /// The _mapping store connection string settings
        /// </summary>
        private readonly ConnectionStringSettings _mappingStoreConnectionStringSettings = new MappingStoreConnectionManager().MappingStoreConnectionStringSettings;

        /// <summary>
        /// The _ddb provider
        /// </summary>
        private readonly IDdbProvider _ddbProvider;

        /// <summary>
        /// The _local code manager
        /// </summary>
        private readonly LocalCodeManager _localCodeManager;

        /// <summary>
        /// The _query editor manager
        /// </summary>
        private readonly IQueryEditorManager _queryEditorManager;

        /// <summary>
        /// The _sync worker
        /// </summary>
        private readonly BackgroundWorker _syncWorker = new BackgroundWorker();

        /// <summary>
        /// The _transcoded column collection
        /// </summary>
        private readonly DataSetColumnCollection _transcodedColumnCollection;

        /// <summary>
        /// The dataset row
        /// </summary>
        private readonly DATASETRow datasetRow;

        /// <summary>
        /// The local dataset mappings table adapter
        /// </summary>
        private readonly DATASET_COLUMNTableAdapter localDatasetMappingsTableAdapter;

        /// <summary>
        /// The parent uc
        /// </summary>
        private readonly DataSetTreeUC parentUC;

        /// <summary>
        /// The hosted editor: either the control made by the plug-in editor for the row's
        /// EDITOR_TYPE, or a CustomQueryEditor when none loads. It supplies the query text, the
        /// editor metadata stored in XML_QUERY and the current column map used by OnDatasetChanged
        /// and the rename handler.
        /// </summary>
        private readonly BaseQueryControl queryControl;

        /// <summary>
        /// Set once the description box has raised TextChanged. For a row that is not Added, the
        /// first event does not mark the control unsaved, so it is treated as the binding loading
        /// the stored text rather than as a user edit.
        /// </summary>
        private bool isDescriptionTextChangedFirstTimeFired;

        /// <summary>
        /// Same rule as the description flag, applied to the name box. The name box has no preset
        /// for an empty value.
        /// </summary>
        private bool isNameTextChangedFirstTimeFired;

        /// <summary>
        /// The old value
        /// </summary>
        private string oldValue = string.Empty;

        /// <summary>
        /// The unsaved
        /// </summary>
        private bool unsaved;

        /// <summary>
        /// Designer container. Dispose releases it and the components registered in it, such as the
        /// binding source.
        /// </summary>
        private IContainer components;
        private Button cancelButton;
        private Button saveButton;
        private BindingSource localDatasetMappingsBindingSource;
        private MaStoreDataSet maStoreDataSet;
        private GroupBox groupBox1;
        private DataGridView columnsDataGridView;
        private GroupBox groupBox2;
        private TextBox datasetDescriptionTextBox;
        private Label label5;
        private TextBox datasetNameTextBox;
        private Label label4;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private Label label1;
        private CategoriesUC categoriesUC1;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip dataSetColumnToolStrip;
        private ToolStripButton deleteLocalCodesButton;
        /// <summary>
        /// Bound to NAME but hidden both here and again in the constructor. datasetColumnName is
        /// the visible, editable NAME column.
        /// </summary>
        private DataGridViewTextBoxColumn localColumnName;
        private DataGridViewTextBoxColumn datasetColumnName;
        private DataGridViewTextBoxColumn datasetColumnDescription;
        private DataGridViewTextBoxColumn nAMEDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dESCRIPTIONDataGridViewTextBoxColumn;
        /// <summary>
        /// Button column bound to LASTRETRIEVAL. Its displayed text is replaced in
        /// ColumnsDataGridViewCellFormatting, and clicking it starts a local code synchronization
        /// for that row.
        /// </summary>
        private DataGridViewButtonColumn LASTRETRIEVAL;
        private ToolStripButton btnAssociateDescription;
        private ToolStripButton btnDeleteDescription;

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasetFromQueryDesignerUC" /> class.
        /// </summary>
        /// <param name="datasetTreeUC">The dataset tree uc.</param>
        /// <param name="datasetRow">The dataset row.</param>
        /// <param name="connectionRow">The connection row.</param>
        /// <param name="provider">The provider.</param>
        public DatasetFromQueryDesignerUC(DataSetTreeUC datasetTreeUC, DATASETRow datasetRow, MaStoreDataSet.DB_CONNECTIONRow connectionRow, IDdbProvider provider)
            : this()
        {
            // The database built from the connection row is handed to the query control and later
            // to the provider's GetLocalDatabaseController, for description association and code
            // synchronization.
            DdbDatabaseBuilder ddbDatabaseBuilder = new DdbDatabaseBuilder();
            _database = ddbDatabaseBuilder.Build(connectionRow);
            _ddbProvider = provider;
            var controller = _ddbProvider;
            // All setup that depends on the provider sits inside this block. The fields assigned
            // here, including the dataset row, both column collections, the parent control and the
            // query control, keep their default values if the provider is null.
            if (controller != null)
            {
                // The two description buttons appear only when the provider reports that it
                // supports associating descriptions.
                btnAssociateDescription.Visible = controller.ShowDescriptionAssociation;
                btnDeleteDescription.Visible = controller.ShowDescriptionAssociation;
                this.datasetRow = datasetRow;
                // One stopwatch times both column-manager queries in turn. It is reset between
                // them, so each logged duration covers one query only.
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                // Ids of the columns that take part in transcoding. Code sync and code deletion
                // are refused for these columns, and the grid shows "Transcoding used." for them.
                _transcodedColumnCollection = _columnManager.ColumnsWithTranscoding(datasetRow.DS_ID);
                sw.Stop();
                LogHelper.WriteLine("ColumnsWithTranscoding: {0}", sw.Elapsed);
                sw.Reset();
                sw.Start();
                // Ids of the columns that already have local codes. The worker completion handlers
                // keep this set current, so the delete button and the cell text stay right without
                // reloading.
                _columnsWithCodesCollection = _columnManager.ColumnsWithLocalCodes(datasetRow.DS_ID);
                sw.Stop();
                LogHelper.WriteLine("ColumnsWithLocalCodes: {0}", sw.Elapsed);
                sw.Reset();

                parentUC = datasetTreeUC;
                // DataSourceUpdateMode.Never means typing never writes back to the row. Save
                // copies the text into NAME and DESCRIPTION itself, so closing without saving
                // leaves the row untouched.
                datasetNameTextBox.DataBindings.Add(new Binding("Text", datasetRow, "NAME", true, DataSourceUpdateMode.Never));
                datasetDescriptionTextBox.DataBindings.Add(new Binding("Text", datasetRow, "DESCRIPTION", true, DataSourceUpdateMode.Never));
                // Loads this dataset's column rows into maStoreDataSet.DATASET_COLUMN. It must run
                // after datasetRow is assigned, because it filters by datasetRow.DS_ID.
                FillDataAdapters();



                // hide the local codes column
                localColumnName.Visible = false;
                // A single permission check controls both the LASTRETRIEVAL column and the column
                // tool strip. Users without access see neither code sync nor the description
                // buttons.
                bool allowedDataSet = SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet);
                this.columnsDataGridView.Columns[LASTRETRIEVAL.Index].Visible = allowedDataSet;
                this.dataSetColumnToolStrip.Visible = allowedDataSet;

                // The categories control loads links for this id. Save passes the id again,
                // because a new dataset only gets its real id during the save.
                categoriesUC1.EntityId = datasetRow.DS_ID;

                IQueryEditor editor = null;


                // Stored editor type strings are mapped to current type names before the plug-in
                // lookup, so rows saved with the two legacy names still find an editor.
                string editorType = GetNormalizedEditorType(datasetRow);

                // Any exception from the lookup is logged and treated the same as a missing
                // editor, which leads to the fallback below.
                try
                {
                    editor = _queryEditorManager.GetQueryEditor(editorType);
                }
                catch (Exception ex)
                {
                    _log.Error(editorType, ex);
                }

                //check if editor exist
                if (editor == null)
                {

                    // The user is warned before the fallback editor loads, because the dataset's
                    // query may have been written for a different editor.
                    MessageBox.Show(
                        string.Format(
                            "The editor for this dataset could not load. The Custom Editor will load instead. \nCheck if the editor assembly is missing from the application's bin\\Plugin folder. \nIf you add it, restart the application for the changes to apply. \n[Editor Classname/Assembly: {0}]",
                            editorType),
                             Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    //issue a warning, and open custom editor instead.
                    _log.WarnFormat("No editor for editor type '{0}' found", editorType);
                    // Fallback used whenever no editor was returned or the lookup failed.
                    queryControl = new CustomQueryEditor();



                }
                else
                {
                    queryControl = editor.CreateBaseQueryControl();
                }





                // The editor's update permission uses the same check as the save button and the
                // column tool strip.
                queryControl.CanUpdate = SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet);
                splitContainer2.Panel1.Controls.Add(queryControl);
                queryControl.Dock = DockStyle.Fill;
                queryControl.Query = datasetRow.QUERY;
                queryControl.DdbDatabase = _database;
                queryControl.DdbProvider = controller;
            }

            // When the hosted editor does not allow column renames, every grid column bound to
            // NAME becomes read-only. CellValueChanged checks the same flag, so the renaming logic
            // stays idle as well.
            if (!queryControl.AllowDatasetColumnNamesEditing)
            {
                foreach (DataGridViewColumn column in this.columnsDataGridView.Columns)
                {
                    if (column.DataPropertyName == "NAME")
                    {
                        column.ReadOnly = true;
                    }
                }
            }

            // QueryChanged triggers the column reconciliation in OnDatasetChanged. MustSave lets
            // the editor ask this control to run Save.
            queryControl.QueryChanged += queryEditor_QueryChanged;
            queryControl.MustSave += queryDesignerUC1_MustSave;

            //this table is filled with both subscriptions to the allowed dataset columns to be mapped by a mapping set
            COM_COL_MAPPING_COLUMNTableAdapter colMappingColumnAdapter = new COM_COL_MAPPING_COLUMNTableAdapter();
            // Loads every mapping-column row so the check below can find which dataset columns
            // mapping sets refer to.
            colMappingColumnAdapter.Fill(this.maStoreDataSet.COM_COL_MAPPING_COLUMN);
            List<string> columnsUsedInMappingSet = new List<string>();
            foreach (DATASET_COLUMNRow row in maStoreDataSet.DATASET_COLUMN)
            {
                // For each loaded dataset column, selects the mapping rows with its COL_ID. If,
                // for example, COL_ID 12 appears in two mapping rows, that column's NAME is still
                // added only once, because the list grows once per dataset column.
                DataRow[] linkedDatasets = maStoreDataSet.COM_COL_MAPPING_COLUMN.Select(string.Format("COL_ID = {0}", row.COL_ID));
                if (linkedDatasets.Length != 0)
                {
                    columnsUsedInMappingSet.Add(row.NAME);
                }
            }

            // The query control receives the names of the columns that mapping sets use.
            queryControl.ColumnsUsedInMappingSet = columnsUsedInMappingSet;

            // A null XML_QUERY reaches the editor as an empty string, never as null.
            queryControl.EditorMetadata = datasetRow.IsXML_QUERYNull() ? string.Empty : datasetRow.XML_QUERY;


            // An empty stored description does not change the box's text when it is bound. The
            // flag is preset here so that the first real edit marks the control unsaved.
            if (string.IsNullOrEmpty(datasetRow.DESCRIPTION))
            {
                isDescriptionTextChangedFirstTimeFired = true;
            }

            // A new row (Added or Detached) starts out unsaved, so the save button is enabled
            // right away.
            if (datasetRow.RowState == DataRowState.Added || datasetRow.RowState == DataRowState.Detached)
            {
                SetUnsaved();
            }

            // The text handlers are attached only after the bindings and flags are set up.
            datasetNameTextBox.TextChanged += datasetNameTextBox_TextChanged;
            datasetDescriptionTextBox.TextChanged += datasetDescriptionTextBox_TextChanged;

            // The worker handlers are wired last. Both DoWork handlers expect a DataSetColumn as
            // their argument and return it as their result.
            this._syncWorker.DoWork += this.SyncWorkerOnDoWork;
            this._syncWorker.RunWorkerCompleted += this.SyncWorkerOnRunWorkerCompleted;
            this._deleteAllWorker.DoWork += DeleteAllWorkerOnDoWork;
            this._deleteAllWorker.RunWorkerCompleted += DeleteAllWorkerOnRunWorkerCompleted;
        }

        /// <summary>
        /// Runs before the public constructor body. It creates the controls, the column adapter and
        /// the managers, and it subscribes the control to its own Notify event.
        /// </summary>
        private DatasetFromQueryDesignerUC()
        {
            PluginManager pluginManager = new PluginManager();
            InitializeComponent();
            localDatasetMappingsTableAdapter = new DATASET_COLUMNTableAdapter();
            // With ClearBeforeFill set, each FillBy_DS_ID call replaces the DATASET_COLUMN rows
            // instead of adding to them. The refill after a successful Save relies on this.
            localDatasetMappingsTableAdapter.ClearBeforeFill = true;
            SetUnsaved(false);
            _columnManager = new DataSetColumnManager(_mappingStoreConnectionStringSettings);
            _localCodeManager = new LocalCodeManager(_mappingStoreConnectionStringSettings);
            // The query editor manager comes from the plug-in manager. The constructor later asks
            // it for the editor that matches the row's type.
            _queryEditorManager = pluginManager.GetInstance<IQueryEditorManager>();
            // The control handles its own Notify event, so warnings raised from the sync worker
            // thread are shown through OnControllerOnNotify.
            Notify += this.OnControllerOnNotify;
        }

        /// <summary>
        /// Occurs when Notifications is sent
        /// </summary>
        public event EventHandler<NotificationArgs> Notify;

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        /// <value>The connection.</value>
        public DbConnection Connection { get; set; }

        /// <summary>
        /// Determines whether this instance is unsaved.
        /// </summary>
        /// <returns></returns>
        public bool IsUnsaved()
        {
            return unsaved;
        }

        /// <summary>
        /// Refreshes the name and description.
        /// </summary>
        public void RefreshNameAndDescription()
        {
            // Rebinding reloads both text boxes, which can raise TextChanged and mark the control
            // unsaved. The earlier flag is captured first and restored afterwards if it was false.
            bool isUnsaved = unsaved;
            datasetNameTextBox.DataBindings.Clear();
            datasetDescriptionTextBox.DataBindings.Clear();

            datasetNameTextBox.DataBindings.Add(new Binding("Text", datasetRow, "NAME", true, DataSourceUpdateMode.Never));
            datasetDescriptionTextBox.DataBindings.Add(new Binding("Text", datasetRow, "DESCRIPTION", true, DataSourceUpdateMode.Never));
            if (!isUnsaved)
            {
                SetUnsaved(false);
            }
        }

        /// <summary>
        /// Save this instance.
        /// </summary>
        public void Save()
        {
            // This forces an update of all values
            this.ValidateChildren();
            // Without dataset access, Save stops before any validation or database work.
            if (!SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet))
            {
                MessageBox.Show(Resources.ErrorCannotSaveDataSetPermissions, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Captured before anything changes: -1 for a Detached row, otherwise the current id.
            // The catch block compares it with the id after a failure to detect an insert that was
            // rolled back.
            long originalDatasetId = datasetRow.RowState == DataRowState.Detached ? -1 : datasetRow.DS_ID;
            try
            {
                // Each check below returns without saving on failure: the name, then the editor's
                // own check, then the column names, then ORDER BY.
                if (ValidateDataSetName())
                {
                    //validate that query is submitted correctly
                    string message;
                    // The editor can refuse to save. If its message is empty, Save stops without
                    // showing anything.
                    if (!queryControl.CanBeSaved(out message))
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        return;
                    }

                    //check if column names are valid
                    Regex regex = new Regex("^([a-zA-z]|[_])([0-9a-zA-Z]|[_])*$");
                    // Every column row that is not deleted must be non-blank, match the identifier
                    // pattern and pass SQLHelper.IsValidColumn. For example, "2col" fails because
                    // the first character must be a letter or underscore, and "my col" fails on
                    // the space.
                    foreach (DATASET_COLUMNRow row in maStoreDataSet.DATASET_COLUMN.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted)
                        {
                            if (row.NAME.Trim() == string.Empty || !regex.IsMatch(row.NAME) || !SQLHelper.IsValidColumn(row.NAME))
                            {
                                MessageBox.Show(
                                    string.Format("You cannot have a column named '{0}'. Column must start with a latin letter, no spaces, special characters or sql reserved keywords allowed.", row.NAME));
                                return;
                            }
                        }
                    }

                    // The lower-cased query is searched for "order by " and rejected if the
                    // provider's database settings, found by _ddbProvider.Name, disallow ORDER BY
                    // in subqueries. An ORDER BY followed by a line break instead of a space does
                    // not match.
                    if (queryControl.Query.ToLowerInvariant().Contains("order by ") && !DatabaseType.DatabaseSettings[_ddbProvider.Name].SubQueryOrderByAllowed)
                    {
                        MessageBox.Show("You cannot use an ORDER BY clause inside a custom query for SQL Server database.", Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The bindings never write back, so the editor metadata, name and description
                    // are copied into the row here.
                    datasetRow.XML_QUERY = queryControl.EditorMetadata;
                    datasetRow.NAME = datasetNameTextBox.Text;
                    datasetRow.DESCRIPTION = datasetDescriptionTextBox.Text;

                    //if it is a new dataset row then set the user name
                    if (datasetRow.DS_ID < 0)
                    {
                        // A negative DS_ID marks a dataset that was never inserted, and such a row
                        // receives the current user's id.
                        datasetRow.USER_ID = SecuritySystem.UserID;
                    }

                    //Begin the transaction on data adapters
                    org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.BeginTransaction();

                    // The status bar text is set before the writes. "Success" is appended only
                    // after the commit.
                    parentUC.Mainform.StatusBarText = "Saving DataSet " + datasetRow.NAME + "...";

                    // Separate adapters are created for this save. The surrounding Begin and
                    // Commit calls on MaGuiDataAdapterFactory group their writes into one
                    // transaction.
                    org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DATASETTableAdapter mappingSetTableAdapter =
                        new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DATASETTableAdapter();

                    DATASET_COLUMNTableAdapter localDatasetTableAdapter =
                        new DATASET_COLUMNTableAdapter();

                    //insert the new row to obtain the newly created id
                    if (datasetRow.DS_ID < 0)
                    {
                        // The row is added to its table, and Update inserts it so the store
                        // assigns the real DS_ID. AcceptChanges marks it unchanged, so the next
                        // Update issues a modification instead of a second insert.
                        DATASETDataTable datasetDataTable = (DATASETDataTable)datasetRow.Table;
                        datasetDataTable.AddDATASETRow(datasetRow);
                        mappingSetTableAdapter.Update(datasetDataTable);
                        datasetDataTable.AcceptChanges();
                    }

                    // The query is assigned after the insert. This makes the row modified again,
                    // and the Update below writes it.
                    datasetRow.QUERY = queryControl.Query;

                    //call update to update the datsetRow
                    mappingSetTableAdapter.Update(datasetRow);

                    //set the ds_id to datasetdColumn
                    foreach (DATASET_COLUMNRow row in maStoreDataSet.DATASET_COLUMN.Rows)
                    {
                        // Column rows created before the first save carry the dataset's old
                        // negative id, so every non-deleted row is given the id now in datasetRow.
                        if (row.RowState != DataRowState.Deleted)
                        {
                            row.DS_ID = datasetRow.DS_ID;
                        }
                    }

                    // One Update call sends the inserts, modifications and deletions recorded on
                    // the column rows, including the rows that OnDatasetChanged deleted.
                    localDatasetTableAdapter.Update(maStoreDataSet.DATASET_COLUMN);

                    // Update Categories
                    categoriesUC1.Save(datasetRow.DS_ID);

                    //commit the transaction
                    org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.CommitTransaction();

                    // Appended to the status text set before the writes.
                    parentUC.Mainform.StatusBarText += "Success";
                    MessageBox.Show("The Dataset " + datasetRow.NAME + " was saved", "Save DataSet", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The row's stored values now match the store, so a later RejectChanges has
                    // nothing to revert.
                    datasetRow.AcceptChanges();

                    // Reloads the column rows from the store so they carry the ids the store
                    // assigned. The adapter clears the old rows first.
                    FillDataAdapters();

                    SetUnsaved(false);

                    // The parent's tree is refreshed after saving, using the saved row.
                    parentUC.refreshTreeView(datasetRow);
                }
            }
            catch (Exception ex)
            {
                // Rollback comes first, so no partial dataset, column or category writes remain
                // before the user is told.
                org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapterFactory.RollbackTransaction();
                LogHelper.Write(ex);
                // The message text is matched to detect a store refusing to delete a column that a
                // mapping set still references.
                if (ex.Message.Contains("The DELETE statement conflicted with the REFERENCE constraint"))
                {
                    MessageBox.Show("Cannot save changes because there is a conflict with an existing Mapping set that used this Dataset.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("An error occured while trying to save the DataSet" + datasetRow.NAME + ".The error was :\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // RejectChanges restores the values the row had when its changes were last
                // accepted. A Detached row is skipped.
                if (datasetRow.RowState != DataRowState.Detached)
                {
                    datasetRow.RejectChanges();
                }

                // An insert that was rolled back leaves the row accepted with an id the store does
                // not have. Marking it as added makes the next save insert it again.
                if (originalDatasetId < 0 && datasetRow.RowState == DataRowState.Unchanged && datasetRow.DS_ID != originalDatasetId)
                {
                    datasetRow.SetAdded();
                }
            }
        }

        /// <summary>
        /// Called when notify.
        /// </summary>
        /// <param name="e">The <see cref="NotificationArgs" /> instance containing the event data.</param>
        protected virtual void OnNotify(NotificationArgs e)
        {
            // The delegate is copied to a local before the null check, so a handler removed in
            // between cannot cause a null call.
            EventHandler<NotificationArgs> handler = this.Notify;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed components in the designer container are released here. The base
            // class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns EDITOR_TYPE unchanged unless it equals one of two legacy editor type names,
        /// which are mapped to their current names. A null value is returned as null.
        /// </summary>
        private static string GetNormalizedEditorType(DATASETRow datasetRow)
        {
            string editorType = datasetRow.EDITOR_TYPE;

            //check for old editor assemblies and replace
            if ("org.ralralor.ma.gui.userControls.dataset.QueryEditor.QueryDesignerUC, MappingAssistant".Equals(editorType) == true)
            {
                editorType = "Ralralor.Ma.Ui.QueryEditors.MdiQueryEditorUC, Ralralor.Ma.Ui.QueryEditors";
            }
            else if ("org.ralralor.ma.gui.userControls.dataset.QueryEditor.CustomQueryEditor, MappingAssistant".Equals(editorType) == true)
            {
                editorType = "Ralralor.Ma.Ui.QueryEditors.Custom.CustomQueryEditor, Ralralor.Ma.Ui.QueryEditors.Custom";
            }

            return editorType;
        }

        //this function adds a row to the local column mapping if it doesn't match an existing entry
        private void addToNormMapping(string columnName, string columnId)
        {
            // Looks for a live row whose NAME equals the key passed as columnId. Deleted rows are
            // skipped, so a column that was removed and then reappears in the query gets a fresh
            // row.
            bool exists = false;
            foreach (DATASET_COLUMNRow row in maStoreDataSet.DATASET_COLUMN)
            {
                //mark only rows that are not deleted
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row.NAME == columnId)
                    {
                        exists = true;
                        break;
                    }
                }
            }

            if (!exists)
            {
                // Example: key "OBS" with value "obs_value" creates a row named OBS with the
                // description "Description of column obs_value". The row takes the dataset's
                // current id, which Save overwrites for a new dataset.
                DATASET_COLUMNRow row = maStoreDataSet.DATASET_COLUMN.NewDATASET_COLUMNRow();
                row.DS_ID = datasetRow.DS_ID;
                row.NAME = columnId;
                row.DESCRIPTION = "Description of column " + columnName;
                maStoreDataSet.DATASET_COLUMN.AddDATASET_COLUMNRow(row);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAssociateDescription control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnAssociateDescription_Click(object sender, EventArgs e)
        {
            // Association is refused without dataset access and while changes are unsaved, because
            // the dialog works with the stored DS_ID and COL_ID.
            if (!SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet))
            {
                return;
            }
            if (IsUnsaved())
            {
                MessageBox.Show(
                    "The selected Dataset was not saved. Description feature will not be available unless the selected Dataset is saved.",
                    Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DataGridView dataGridView = columnsDataGridView;
            if (dataGridView == null)
            {
                return;
            }
            // Nothing happens unless at least one grid row is selected. Only the first selected
            // row is used.
            if (dataGridView.SelectedRows.Count < 1)
            {
                return;
            }

            //Retrieve the selected row of the datasourceview
            DataRowView selectedRow = dataGridView.SelectedRows[0].DataBoundItem as DataRowView;
            // COL_ID is unboxed as long, so the bound column must hold an Int64.
            long columnId = (long)selectedRow["COL_ID"];
            string columnName = (string)selectedRow["NAME"];
            // The dialog receives a local database controller from the provider, the dataset id
            // and the selected column. FillTables loads its data before ShowDialog opens it as a
            // modal dialog.
            SelectDescriptionSource selectDescriptionSource = new SelectDescriptionSource
            {
                Controller = _ddbProvider.GetLocalDatabaseController(_database),
                DatasetId = datasetRow.DS_ID,
                ColumnName = columnName,
                ColumnId = columnId
            };

            selectDescriptionSource.FillTables();
            selectDescriptionSource.ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the BtnDeleteDescriptionClick control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnDeleteDescriptionClick(object sender, EventArgs e)
        {
            if (!SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet))
            {
                return;
            }
            DataGridView dataGridView = columnsDataGridView;
            if (dataGridView == null)
            {
                return;
            }
            if (dataGridView.SelectedRows.Count < 1)
            {
                return;
            }

            //Retrieve the selected row of the datasourceview
            DataRowView selectedRow = dataGridView.SelectedRows[0].DataBoundItem as DataRowView;
            string columnName = (string)selectedRow["NAME"];
            // The user must confirm before anything is removed.
            var dialogResult = MessageBox.Show("Delete any associated descriptions for column " + columnName, "Delete descriptions", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                long columnId = (long)selectedRow["COL_ID"];
                var parameters = new List<org.ralralor.ma.store.maTableAdapters.MaGuiParameter>
                {
                    { new org.ralralor.ma.store.maTableAdapters.MaGuiParameter("columnId", DbType.Int64, columnId) }
                };
                // Runs straight against the store with the column id as a parameter. It is not
                // part of the Save transaction and does not mark the control unsaved.
                org.ralralor.ma.store.maTableAdapters.MaGuiDataAdapter.CustomExecute("delete from DESC_SOURCE where COL_ID = @columnId", parameters);
            }
        }

        /// <summary>
        /// Cancels the button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel stops if the parent's validation fails. Otherwise the flag is cleared first,
            // so the parent's cancel does not meet pending changes.
            if (!parentUC.ValidateChildren())
            {
                return;
            }
            SetUnsaved(false);
            parentUC.CancelDataSet();
        }

        /// <summary>
        /// Handles the Changed event of the categoriesUC1 control.
        /// </summary>
        /// <param name="source">The source.</param>
        private void categoriesUC1_Changed(object source)
        {
            // A category change goes through the same reconciliation as a query change, which also
            // marks the control unsaved.
            this.OnDatasetChanged();
        }

        /// <summary>
        /// Handles the CellEnter event of the columnsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void columnsDataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            //this cell is a button, and makes no sense to enter
            if (columnsDataGridView[e.ColumnIndex, e.RowIndex] is DataGridViewButtonCell)
            {
                // Button cells keep the last text value, so a click on LASTRETRIEVAL does not
                // replace the remembered alias.
                return;
            }

            // The value is kept so CellValueChanged can find the alias being renamed and can
            // restore it when the new name is rejected.
            // Mono raises CellEnter while the grid is being filled, before the cell holds its value.
            oldValue = Convert.ToString(columnsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        /// <summary>
        /// Handles the CellValueChanged event of the columnsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void columnsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Renames are handled only when the hosted editor allows them. The editor's column map
            // (alias to id) is read on every change.
            if (queryControl != null && queryControl.AllowDatasetColumnNamesEditing)
            {
                Dictionary<string, string> datasetColumns = queryControl.GetDatasetColumns();

                // An index of -1 means a header cell, not a data cell.
                if (e.RowIndex != -1 && e.ColumnIndex != -1)
                {
                    if (columnsDataGridView.Columns[e.ColumnIndex].DataPropertyName == "NAME")
                    {
                        string newValue = columnsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        // Nothing happens when the value is unchanged or empty. The reverts below
                        // write oldValue back, re-raise this event and stop here.
                        if (oldValue != newValue && !string.IsNullOrEmpty(newValue))
                        {
                            string columnId = string.Empty;

                            //find the id of the column
                            foreach (string key in datasetColumns.Keys)
                            {
                                // Finds the id for the alias being renamed. The id is used only in
                                // the error messages.
                                if (key == oldValue)
                                {
                                    columnId = datasetColumns[key];
                                }
                            }

                            //check if column names are valid
                            Regex regex = new Regex("^([a-zA-z]|[_])([0-9a-zA-Z]|[_])*$");
                            // Applies the same name rules as Save, so a rejected name is put back
                            // at once instead of being caught on save.
                            if (newValue.Trim() == string.Empty || !regex.IsMatch(newValue) || !SQLHelper.IsValidColumn(newValue))
                            {
                                MessageBox.Show(
                                    string.Format("You cannot name '{0}' column as '{1}'. Column must start with a latin letter, no spaces, special characters or sql reserved keywords allowed.", columnId, newValue));
                                columnsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                                return;
                            }

                            bool exists = false;
                            // A new name that already exists as an alias in the query is refused,
                            // and the cell is put back to oldValue.
                            foreach (string key in datasetColumns.Keys)
                            {
                                if (key == newValue)
                                {
                                    exists = true;
                                    break;
                                }
                            }

                            if (!exists)
                            {
                                foreach (string key in datasetColumns.Keys)
                                {
                                    if (key == oldValue)
                                    {
                                        // The alias is renamed in the query control. oldValue then
                                        // follows the new name, so a second edit of the same cell
                                        // starts from it.
                                        queryControl.ChangeColumnAlias(key, newValue);
                                        oldValue = newValue;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(
                                    string.Format("You cannot name '{0}' column as '{1}' because this column already exists.", columnId, newValue));
                                columnsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                            }

                            // Reached after a rename and after a refused duplicate, but not after
                            // a failed name check, which returns first.
                            SetUnsaved();


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the data error.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        private void columnsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A null NAME is recognised by its exception message and shown as a friendly warning.
            // Any other grid data error is rethrown.
            if (e.Exception.Message == "Column 'NAME' does not allow nulls.")
            {
                MessageBox.Show("Displayed Name property cannot be left empty.");
                return;
            }

            e.ThrowException = true;
        }

        /// <summary>
        /// Handles the SelectionChanged event of the columnsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void columnsDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // The delete button is enabled only for exactly one selected row, with access, whose
            // column has local codes and no transcoding. A transcoded column stays disabled even
            // though it counts as having a codelist.
            var dataGridView = sender as DataGridView;
            bool deleteButtonEnabled = false;
            if (dataGridView != null && SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet))
            {
                if (dataGridView.SelectedRows.Count == 1)
                {
                    var selectedRow = dataGridView.SelectedRows[0].DataBoundItem as DataRowView;
                    long columnId = (long)selectedRow["COL_ID"];

                    // Do not delete codelists for columns with transcoding (TRANSCODING_RULE)
                    bool inTranscoding = _transcodedColumnCollection != null
                        && _transcodedColumnCollection.Contains(columnId);

                    // Can delete
                    // Can Delete local codelists only for codelists with
                    // LASTRETRIEVAL
                    bool hasCodelist = inTranscoding || _columnsWithCodesCollection.Contains(columnId);
                    // Truth table: transcoded gives false; not transcoded with codes gives true;
                    // neither gives false.
                    deleteButtonEnabled = !inTranscoding && hasCodelist;
                }
            }

            this.deleteLocalCodesButton.Enabled = deleteButtonEnabled;
        }

        /// <summary>
        /// Handles the CellContentClick event of the columnsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void ColumnsDataGridViewCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = sender as DataGridView;
            // Only clicks on LASTRETRIEVAL button cells start a sync, and only with access, no
            // unsaved changes and no transcoding on the column.
            if (dataGridView != null && e.ColumnIndex == LASTRETRIEVAL.Index)
            {
                if (!SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet))
                {
                    return;
                }
                if (!(dataGridView[e.ColumnIndex, e.RowIndex] is DataGridViewButtonCell))
                {
                    return;
                }

                if (IsUnsaved())
                {
                    MessageBox.Show(Resources.UnsavedDataSetChanges, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The row comes from the binding source at the grid's row index, so the grid row
                // and the binding source item are assumed to be in the same order.
                DataRowView selectedRow = localDatasetMappingsBindingSource[e.RowIndex] as DataRowView;
                long columnId = (long)selectedRow["COL_ID"];
                if (_transcodedColumnCollection.Contains(columnId))
                {
                    MessageBox.Show(Resources.DataSetColumnTranscodingIsUsed, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string columnName = (string)selectedRow["NAME"];
                var dataSetColumn = new DataSetColumn(columnId, columnName);
                // If a sync is already running, the click is ignored silently without asking the
                // user.
                if (!_syncWorker.IsBusy && MessageBox.Show(Resources.AskForLocalCodeSync, Resources.QuestionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The progress bar is started before the worker. The completion handler stops
                    // it on success and on failure.
                    DisableForm("Please wait. Synchronizing codes.");
                    _syncWorker.RunWorkerAsync(dataSetColumn);
                }
            }
        }

        /// <summary>
        /// Handles the CellFormatting event of the columnsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellFormattingEventArgs"/> instance containing the event data.</param>
        private void ColumnsDataGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var dataGridView = sender as DataGridView;
            // Only LASTRETRIEVAL cells are reformatted, and only for users with access. Otherwise
            // the raw bound value is shown.
            if (dataGridView != null && e.ColumnIndex == LASTRETRIEVAL.Index
                && SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet))
            {
                var dataGridViewCell = dataGridView[e.ColumnIndex, e.RowIndex] as DataGridViewButtonCell;
                if (dataGridViewCell == null)
                {
                    return;
                }

                DataRowView dataRowView = localDatasetMappingsBindingSource[e.RowIndex] as DataRowView;
                long columnId = (long)dataRowView["COL_ID"];
                bool inTranscoding = _transcodedColumnCollection.Contains(columnId);
                bool hasCodelist = inTranscoding || _columnsWithCodesCollection.Contains(columnId);
                string lastUpdateString = "Last update not recorded.";
                // A DateTime value shows as "Last update:" followed by yyyy-MM-dd HH:mm. A value
                // that is neither DateTime, null nor DBNull is logged and treated as not recorded.
                if (dataGridViewCell.Value is DateTime)
                {
                    lastUpdateString = string.Format(CultureInfo.CurrentUICulture, "Last update:{0:yyyy-MM-dd HH:mm}", (DateTime)dataGridViewCell.Value);
                }
                else if (!Convert.IsDBNull(dataGridViewCell.Value) && dataGridViewCell.Value != null)
                {
                    LogHelper.WriteLine("dataGridViewCell.Value type is {0}, value {1}", dataGridViewCell.Value.GetType(), dataGridViewCell.Value);
                }

                // Transcoding takes precedence. A column with codes and no recorded date reads
                // "Synchronize..Last update not recorded.", and a column without codes shows the
                // RetrieveLocalCodes resource.
                if (inTranscoding)
                {
                    e.Value = "Transcoding used.";
                }
                else if (hasCodelist)
                {
                    e.Value = string.Format(CultureInfo.CurrentUICulture, "{0}.{1}", "Synchronize.", lastUpdateString);
                }
                else
                {
                    e.Value = Resources.RetrieveLocalCodes;
                }

                // Marks the value as already formatted, so the grid shows e.Value as given.
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the datasetDescriptionTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void datasetDescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            // New rows mark every change as unsaved. For stored rows, the first event only sets
            // the flag.
            if (this.datasetRow.RowState == DataRowState.Added || isDescriptionTextChangedFirstTimeFired)
            {
                SetUnsaved();
            }
            isDescriptionTextChangedFirstTimeFired = true;
        }

        /// <summary>
        /// Datasets from query designer UC_ validating.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void DatasetFromQueryDesignerUC_Validating(object sender, CancelEventArgs e)
        {
            // Fires when focus leaves the control with unsaved changes and access. Answering No
            // cancels the focus change; Yes discards the changes and tells the parent to cancel
            // the dataset.
            if (IsUnsaved() && SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet))
            {
                if (MessageBox.Show("There are unsaved changes for this Dataset. Are you sure you want to lose them ?",
                    "DataSet unsaved changes", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
                e.Cancel = false;
                SetUnsaved(false);
                parentUC.CancelDataSet();
            }
        }

        /// <summary>
        /// datasetNameTextBox textchanged.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void datasetNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.datasetRow.RowState == DataRowState.Added || isNameTextChangedFirstTimeFired)
            {
                SetUnsaved();
            }
            isNameTextChangedFirstTimeFired = true;
        }

        private void DeleteAllWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Runs on the worker thread and does not touch controls. An exception thrown here
            // reaches the completion handler through Error.
            var dataSetColumn = doWorkEventArgs.Argument as DataSetColumn;
            if (dataSetColumn == null)
            {
                throw new ArgumentException("DoWorkEventArgs.Argument not DataSetColumn");
            }
            _localCodeManager.Clear(dataSetColumn);
            doWorkEventArgs.Result = dataSetColumn;
        }

        private void DeleteAllWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            // The progress bar stops before the error check, so it ends whatever the outcome.
            EnableForm();
            if (runWorkerCompletedEventArgs.Error != null)
            {
                LogHelper.Write(runWorkerCompletedEventArgs.Error);
                MessageBox.Show("Could not delete local codes. Please try again later.", Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var result = runWorkerCompletedEventArgs.Result as DataSetColumn;
            if (result == null)
            {
                throw new ArgumentException("DoWorkEventArgs.Argument not DataSetColumn");
            }

            // Clears LASTRETRIEVAL on each bound row whose NAME matches, drops the column from the
            // codes set and invalidates the button column, so CellFormatting shows the retrieve
            // text again.
            foreach (DataRowView dataRowView in localDatasetMappingsBindingSource)
            {
                if (result.Name.Equals(dataRowView["NAME"]))
                {
                    dataRowView["LASTRETRIEVAL"] = DBNull.Value;
                }
            }
            _columnsWithCodesCollection.Remove(result.DatasetColumnId);
            this.columnsDataGridView.InvalidateColumn(LASTRETRIEVAL.Index);
            MessageBox.Show("Local codes for " + result.Name + " deleted.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Deletes the local codes button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DeleteLocalCodesButtonClick(object sender, EventArgs e)
        {
            if (!SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet))
            {
                return;
            }
            DataGridView dataGridView = columnsDataGridView;
            // Exactly one selected row is required, the same as the SelectionChanged rule.
            if (dataGridView == null || dataGridView.SelectedRows.Count != 1)
            {
                return;
            }

            var selectedRow = dataGridView.SelectedRows[0].DataBoundItem as DataRowView;
            long columnId = (long)selectedRow["COL_ID"];

            // Do not delete codelists for columns with transcoding (TRANSCODING_RULE)
            bool inTranscoding = _transcodedColumnCollection.Contains(columnId);

            // Can delete
            // Can Delete local codelists only for codelists with
            // LASTRETRIEVAL
            if (inTranscoding || !_columnsWithCodesCollection.Contains(columnId))
            {
                return;
            }
            if (!this._deleteAllWorker.IsBusy && MessageBox.Show(Resources.AskUserDeleteCodes, Resources.QuestionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string columnName = (string)selectedRow["NAME"];
                var dataSetColumn = new DataSetColumn(columnId, columnName);

                DisableForm("Please wait. Deleting codes.");
                this._deleteAllWorker.RunWorkerAsync(dataSetColumn);
                // The button is disabled while the delete runs. The completion handler does not
                // re-enable it, because the column no longer has codes.
                this.deleteLocalCodesButton.Enabled = false;
            }
        }

        /// <summary>
        /// Disables the form.
        /// </summary>
        /// <param name="message">The message.</param>
        private void DisableForm(string message)
        {
            // The progress bar exists only on MainForm. Under any other parent form nothing is
            // shown.
            MainForm mainForm = this.ParentForm as MainForm;
            if (mainForm != null)
            {
                mainForm.StartProgressBar(message, -1);
            }
        }

        /// <summary>
        /// Enables the form.
        /// </summary>
        private void EnableForm()
        {
            MainForm mainForm = this.ParentForm as MainForm;

            if (mainForm != null)
            {
                mainForm.StopProgressBar();
            }
        }

        /// <summary>
        /// Fills the data adapters.
        /// </summary>
        private void FillDataAdapters()
        {
            // Reloads the column rows for the current DS_ID. The adapter clears the table first.
            localDatasetMappingsTableAdapter.FillBy_DS_ID(maStoreDataSet.DATASET_COLUMN, datasetRow.DS_ID);
        }

        /// <summary>
        /// Called when notify.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <param name="args">The <see cref="NotificationArgs" /> instance containing the event data.</param>
        private void OnControllerOnNotify(object o, NotificationArgs args)
        {
            // The title follows the notification type. Any type other than Warning and Error
            // becomes Information.
            string title;
            switch (args.NotificationType)
            {
                case NotificationArgs.Type.Warning:
                    title = Resources.Warning;
                    break;
                case NotificationArgs.Type.Error:
                    title = Resources.ErrorTitle;
                    break;
                default:
                    title = "Information";
                    break;
            }

            // The messages are copied into an array before the dialog delegate is built, and they
            // are joined with a dashed separator line.
            string[] messages = new string[args.Messages.Count];
            args.Messages.CopyTo(messages, 0);
            MethodInvoker method = () =>
            {
                using (var msg = new ScrollableMessageBox())
                {
                    msg.Text = title;
                    msg.Message = string.Join("\r\n-----\r\n", messages);
                    msg.ShowDialog();
                }
            };
            // Notify is raised from the sync worker thread, so the dialog is marshalled to the UI
            // thread. Invoke waits, which blocks the worker until the dialog closes.
            if (this.InvokeRequired)
            {
                this.Invoke(method);
            }
            else
            {
                method();
            }
        }

        /// <summary>
        /// Called when dataset changed.
        /// </summary>
        private void OnDatasetChanged()
        {
            // Two passes make the column rows match the editor's columns. For example, rows {A, B}
            // with query columns {B, C} add C and remove A.
            try
            {
                Dictionary<string, string> currentColumns = queryControl.GetDatasetColumns();

                foreach (string key in currentColumns.Keys)
                {
                    //add each newly added column into the mapping set table if it doesn't exist with a binding value
                    addToNormMapping(currentColumns[key], key);
                }

                //remove columns from normMapping which do not exist in the data table
                List<DATASET_COLUMNRow> rowsToBeDeleted = new List<DATASET_COLUMNRow>();
                // Rows to remove are collected first and removed afterwards, so the Rows
                // collection is not changed while it is being enumerated.
                foreach (DATASET_COLUMNRow nmRow in maStoreDataSet.DATASET_COLUMN.Rows)
                {
                    if (nmRow.RowState != DataRowState.Deleted)
                    {
                        bool found = false;

                        foreach (string key in currentColumns.Keys)
                        {
                            if (key == nmRow.NAME)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            rowsToBeDeleted.Add(nmRow);
                        }
                    }
                }

                foreach (DATASET_COLUMNRow rowsToBeDeletedRow in rowsToBeDeleted)
                {
                    // Removal goes through the binding source by NAME. A row added since the last
                    // load is dropped entirely, while a stored row becomes Deleted and is removed
                    // from the store on the next Save.
                    removeFromNormMapping(rowsToBeDeletedRow.NAME);
                }

                // The control is marked unsaved after every reconciliation, even one that changed
                // no rows.
                SetUnsaved();
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
                MessageBox.Show("An error occured while updating the dataset. The error is :\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// queryDesignerUC1_MustSave.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void queryDesignerUC1_MustSave(object source, EventArgs e)
        {
            // A save requested by the query editor goes through the full Save with all its checks.
            Save();
        }

        /// <summary>
        /// queryEditor_QueryChanged.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void queryEditor_QueryChanged(object source, EventArgs e)
        {
            this.OnDatasetChanged();
        }

        /// <summary>
        /// Removes from norm mapping.
        /// </summary>
        /// <param name="columnId">The column id.</param>
        private void removeFromNormMapping(string columnId)
        {
            // Find returns the first index whose NAME matches, or -1, in which case nothing is
            // removed.
            int index = localDatasetMappingsBindingSource.Find("NAME", columnId);
            if (index > -1)
            {
                localDatasetMappingsBindingSource.RemoveAt(index);
            }
        }

        /// <summary>
        /// Saves the button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void saveButton_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Marks this instance as unsaved.
        /// </summary>
        private void SetUnsaved()
        {
            SetUnsaved(true);
        }


        /// <summary>
        /// Sets the unsaved state and the save button.
        /// </summary>
        /// <param name="isUnsave">Whether there are unsaved changes.</param>
        private void SetUnsaved(bool isUnsave)
        {
            unsaved = isUnsave;
            // The save button is enabled only when there are unsaved changes and the user has
            // dataset access.
            saveButton.Enabled = unsaved && SecuritySystem.CanAccess(this.datasetRow, ProtectedEntity.DataSet);
        }

        private void SyncWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            var dataSetColumn = doWorkEventArgs.Argument as DataSetColumn;
            if (dataSetColumn == null)
            {
                throw new ArgumentException("DoWorkEventArgs.Argument not DataSetColumn");
            }
            // Fetches the distinct codes for the column from the dissemination database using the
            // current query text. The validator collects problems into the warnings list.
            string columnName = dataSetColumn.Name;
            List<string> warnings = new List<string>();
            LocalCodeValidator localCodeValidator = new LocalCodeValidator(columnName, warnings, 150);
            ILocalDatabaseController controller = _ddbProvider.GetLocalDatabaseController(_database);
            dataSetColumn.Import(controller.GetAvailableCodes(queryControl.Query, dataSetColumn.Name, int.MaxValue), localCodeValidator);
            // A column that yields no codes produces a warning and is not synchronized.
            if (dataSetColumn.CodeMap.Count == 0)
            {
                warnings.Add("No suitable codes found in the dissemination database.");
            }

            //show warnings
            if (warnings.Count > 0)
            {
                // Warnings are raised from this worker thread. OnControllerOnNotify marshals the
                // dialog to the UI thread.
                this.OnNotify(new NotificationArgs(warnings, NotificationArgs.Type.Warning));
            }

            // The stored local codes are synced only when at least one code was imported.
            if (dataSetColumn.CodeMap.Count > 0)
            {
                _localCodeManager.Sync(dataSetColumn);
            }

            doWorkEventArgs.Result = dataSetColumn;
        }

        private void SyncWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            // The progress bar stops before the error check, so it ends whatever the outcome.
            EnableForm();
            if (runWorkerCompletedEventArgs.Error != null)
            {
                LogHelper.Write(runWorkerCompletedEventArgs.Error);
                MessageBox.Show("Could not synchronize local codes. Please try again later.", Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var result = runWorkerCompletedEventArgs.Result as DataSetColumn;
            if (result == null)
            {
                throw new ArgumentException("DoWorkEventArgs.Argument not DataSetColumn");
            }

            foreach (DataRowView dataRowView in localDatasetMappingsBindingSource)
            {
                if (result.Name.Equals(dataRowView["NAME"]))
                {
                    // Each matching row's LASTRETRIEVAL takes the result's time, or DBNull when
                    // the result carries none.
                    dataRowView["LASTRETRIEVAL"] = result.LastRetrieval.HasValue ? (object)result.LastRetrieval.GetValueOrDefault() : DBNull.Value;
                }
            }

            // With no codes, the handler returns after updating the rows. The codes set, the
            // delete button and the success message are left as they were.
            if (result.CodeMap.Count == 0)
            {
                return;
            }
            // The result is added to the codes set only once, keyed by its column id.
            if (!this._columnsWithCodesCollection.Contains(result.DatasetColumnId))
            {
                this._columnsWithCodesCollection.Add(result);
            }

            // The delete button is enabled because the synchronized column now has local codes.
            this.deleteLocalCodesButton.Enabled = true;
            MessageBox.Show("Synchronization completed.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Validates the name of the data set.
        /// </summary>
        /// <returns></returns>
        private bool ValidateDataSetName()
        {
            // Only an exactly empty name is refused here. A name made only of spaces passes.
            if (datasetNameTextBox.Text == string.Empty)
            {
                MessageBox.Show("You cannot leave an empty name on the Name field.");
                return false;
            }

            DATASETTableAdapter datasetTableAdapter = new DATASETTableAdapter();
            // Loads every dataset and filters in memory by name, excluding this row's DS_ID.
            // Single quotes are doubled, so O'Brien becomes 'O''Brien' in the filter expression.
            if (datasetTableAdapter.GetData().Select("NAME = '" + datasetNameTextBox.Text.Replace("'", "''") + "' AND DS_ID <>" + datasetRow.DS_ID).Length != 0)
            {
                MessageBox.Show("Mapping Set with the same identifier already exists.");
                datasetNameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DatasetFromQueryDesignerUC));
            this.cancelButton = new Button();
            this.saveButton = new Button();
            this.localDatasetMappingsBindingSource = new BindingSource(this.components);
            this.maStoreDataSet = new MaStoreDataSet();
            this.groupBox1 = new GroupBox();
            this.toolStripContainer1 = new ToolStripContainer();
            this.columnsDataGridView = new DataGridView();
            this.localColumnName = new DataGridViewTextBoxColumn();
            this.datasetColumnName = new DataGridViewTextBoxColumn();
            this.datasetColumnDescription = new DataGridViewTextBoxColumn();
            this.nAMEDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.dESCRIPTIONDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.LASTRETRIEVAL = new DataGridViewButtonColumn();
            this.dataSetColumnToolStrip = new ToolStrip();
            this.deleteLocalCodesButton = new ToolStripButton();
            this.btnAssociateDescription = new ToolStripButton();
            this.btnDeleteDescription = new ToolStripButton();
            this.groupBox2 = new GroupBox();
            this.label1 = new Label();
            this.categoriesUC1 = new CategoriesUC();
            this.datasetDescriptionTextBox = new TextBox();
            this.label5 = new Label();
            this.datasetNameTextBox = new TextBox();
            this.label4 = new Label();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.splitContainer3 = new SplitContainer();
            ((ISupportInitialize)this.localDatasetMappingsBindingSource).BeginInit();
            ((ISupportInitialize)this.maStoreDataSet).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((ISupportInitialize)this.columnsDataGridView).BeginInit();
            this.dataSetColumnToolStrip.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)this.splitContainer2).BeginInit();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize)this.splitContainer3).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new System.Drawing.Point(632, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Close";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.saveButton.Location = new System.Drawing.Point(530, 2);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 8;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // localDatasetMappingsBindingSource
            // 
            this.localDatasetMappingsBindingSource.DataMember = "DATASET_COLUMN";
            this.localDatasetMappingsBindingSource.DataSource = this.maStoreDataSet;
            // 
            // maStoreDataSet
            // 
            this.maStoreDataSet.DataSetName = "MaStoreDataSet";
            this.maStoreDataSet.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.toolStripContainer1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(724, 107);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dataset columns";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.columnsDataGridView);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(718, 63);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(718, 88);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.dataSetColumnToolStrip);
            // 
            // columnsDataGridView
            // 
            this.columnsDataGridView.AllowUserToAddRows = false;
            this.columnsDataGridView.AllowUserToDeleteRows = false;
            this.columnsDataGridView.AutoGenerateColumns = false;
            this.columnsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.columnsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.columnsDataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                this.localColumnName,
                this.datasetColumnName,
                this.datasetColumnDescription,
                this.nAMEDataGridViewTextBoxColumn,
                this.dESCRIPTIONDataGridViewTextBoxColumn,
                this.LASTRETRIEVAL
            });
            this.columnsDataGridView.DataSource = this.localDatasetMappingsBindingSource;
            this.columnsDataGridView.Dock = DockStyle.Fill;
            this.columnsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.columnsDataGridView.Name = "columnsDataGridView";
            this.columnsDataGridView.RowHeadersVisible = false;
            this.columnsDataGridView.RowTemplate.Height = 24;
            this.columnsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.columnsDataGridView.Size = new System.Drawing.Size(718, 63);
            this.columnsDataGridView.TabIndex = 0;
            this.columnsDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.ColumnsDataGridViewCellContentClick);
            this.columnsDataGridView.CellEnter += new DataGridViewCellEventHandler(this.columnsDataGridView_CellEnter);
            this.columnsDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.ColumnsDataGridViewCellFormatting);
            this.columnsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.columnsDataGridView_CellValueChanged);
            this.columnsDataGridView.DataError += new DataGridViewDataErrorEventHandler(this.columnsDataGridView_DataError);
            this.columnsDataGridView.SelectionChanged += new EventHandler(this.columnsDataGridView_SelectionChanged);
            // 
            // localColumnName
            // 
            this.localColumnName.DataPropertyName = "NAME";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.localColumnName.DefaultCellStyle = dataGridViewCellStyle1;
            this.localColumnName.HeaderText = "Column Name";
            this.localColumnName.Name = "localColumnName";
            this.localColumnName.ReadOnly = true;
            this.localColumnName.ToolTipText = "Name of the column in the database";
            this.localColumnName.Visible = false;
            // 
            // datasetColumnName
            // 
            this.datasetColumnName.DataPropertyName = "NAME";
            this.datasetColumnName.FillWeight = 90.45637F;
            this.datasetColumnName.HeaderText = "Displayed name";
            this.datasetColumnName.MaxInputLength = 30;
            this.datasetColumnName.Name = "datasetColumnName";
            this.datasetColumnName.ToolTipText = "The name that will appear in the mapping set";
            // 
            // datasetColumnDescription
            // 
            this.datasetColumnDescription.DataPropertyName = "DESCRIPTION";
            this.datasetColumnDescription.FillWeight = 90.45637F;
            this.datasetColumnDescription.HeaderText = "Description";
            this.datasetColumnDescription.MaxInputLength = 1024;
            this.datasetColumnDescription.Name = "datasetColumnDescription";
            this.datasetColumnDescription.ToolTipText = "An optional description for the ";
            // 
            // nAMEDataGridViewTextBoxColumn
            // 
            this.nAMEDataGridViewTextBoxColumn.DataPropertyName = "NAME";
            this.nAMEDataGridViewTextBoxColumn.HeaderText = "NAME";
            this.nAMEDataGridViewTextBoxColumn.Name = "nAMEDataGridViewTextBoxColumn";
            this.nAMEDataGridViewTextBoxColumn.Visible = false;
            // 
            // dESCRIPTIONDataGridViewTextBoxColumn
            // 
            this.dESCRIPTIONDataGridViewTextBoxColumn.DataPropertyName = "DESCRIPTION";
            this.dESCRIPTIONDataGridViewTextBoxColumn.HeaderText = "DESCRIPTION";
            this.dESCRIPTIONDataGridViewTextBoxColumn.Name = "dESCRIPTIONDataGridViewTextBoxColumn";
            this.dESCRIPTIONDataGridViewTextBoxColumn.Visible = false;
            // 
            // LASTRETRIEVAL
            // 
            this.LASTRETRIEVAL.DataPropertyName = "LASTRETRIEVAL";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.LASTRETRIEVAL.DefaultCellStyle = dataGridViewCellStyle2;
            this.LASTRETRIEVAL.FillWeight = 61.53494F;
            this.LASTRETRIEVAL.HeaderText = "Local Codes";
            this.LASTRETRIEVAL.MinimumWidth = 50;
            this.LASTRETRIEVAL.Name = "LASTRETRIEVAL";
            this.LASTRETRIEVAL.Resizable = DataGridViewTriState.False;
            this.LASTRETRIEVAL.ToolTipText = "Synchronize local codes from MSDB";
            // 
            // dataSetColumnToolStrip
            // 
            this.dataSetColumnToolStrip.Dock = DockStyle.None;
            this.dataSetColumnToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.dataSetColumnToolStrip.Items.AddRange(new ToolStripItem[]
            {
                this.deleteLocalCodesButton,
                this.btnAssociateDescription,
                this.btnDeleteDescription
            });
            this.dataSetColumnToolStrip.Location = new System.Drawing.Point(3, 0);
            this.dataSetColumnToolStrip.Name = "dataSetColumnToolStrip";
            this.dataSetColumnToolStrip.Size = new System.Drawing.Size(359, 25);
            this.dataSetColumnToolStrip.TabIndex = 0;
            // 
            // deleteLocalCodesButton
            // 
            this.deleteLocalCodesButton.AutoToolTip = false;
            this.deleteLocalCodesButton.Enabled = false;
            this.deleteLocalCodesButton.Image = Resources.delete;
            this.deleteLocalCodesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteLocalCodesButton.Name = "deleteLocalCodesButton";
            this.deleteLocalCodesButton.Size = new System.Drawing.Size(127, 22);
            this.deleteLocalCodesButton.Text = "Delete Local Codes";
            this.deleteLocalCodesButton.ToolTipText = "Delete local codes from the selected dataset column";
            this.deleteLocalCodesButton.Click += new EventHandler(this.DeleteLocalCodesButtonClick);
            // 
            // btnAssociateDescription
            // 
            this.btnAssociateDescription.AutoToolTip = false;
            this.btnAssociateDescription.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAssociateDescription.Name = "btnAssociateDescription";
            this.btnAssociateDescription.Size = new System.Drawing.Size(123, 22);
            this.btnAssociateDescription.Text = "Associate description";
            this.btnAssociateDescription.ToolTipText = "Associate description from database";
            this.btnAssociateDescription.Click += new EventHandler(this.btnAssociateDescription_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.categoriesUC1);
            this.groupBox2.Controls.Add(this.datasetDescriptionTextBox);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.datasetNameTextBox);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(724, 123);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "DataSet";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.Location = new System.Drawing.Point(15, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 29);
            this.label1.TabIndex = 5;
            this.label1.Text = "Related with Categories/Dataflows";
            // 
            // categoriesUC1
            // 
            this.categoriesUC1.Anchor = AnchorStyles.Left;
            this.categoriesUC1.Categories = null;
            this.categoriesUC1.CategoriesM2MEntityCol = "DS_ID";
            this.categoriesUC1.CategoriesM2MTable = "CATEGORY_DATASET";
            this.categoriesUC1.DataFlows = null;
            this.categoriesUC1.DataFlowsM2MEntityCol = "DS_ID";
            this.categoriesUC1.DataFlowsM2MTable = "DATAFLOW_DATASET";
            this.categoriesUC1.EntityId = -1L;
            this.categoriesUC1.Location = new System.Drawing.Point(154, 88);
            this.categoriesUC1.Margin = new Padding(4);
            this.categoriesUC1.Name = "categoriesUC1";
            this.categoriesUC1.Size = new System.Drawing.Size(364, 21);
            this.categoriesUC1.TabIndex = 4;
            this.categoriesUC1.Changed += new DataChangedEventHandler(this.categoriesUC1_Changed);
            // 
            // datasetDescriptionTextBox
            // 
            this.datasetDescriptionTextBox.Anchor = AnchorStyles.Left;
            this.datasetDescriptionTextBox.Location = new System.Drawing.Point(154, 47);
            this.datasetDescriptionTextBox.MaxLength = 1024;
            this.datasetDescriptionTextBox.Multiline = true;
            this.datasetDescriptionTextBox.Name = "datasetDescriptionTextBox";
            this.datasetDescriptionTextBox.Size = new System.Drawing.Size(543, 35);
            this.datasetDescriptionTextBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Description";
            // 
            // datasetNameTextBox
            // 
            this.datasetNameTextBox.Anchor = AnchorStyles.Left;
            this.datasetNameTextBox.Location = new System.Drawing.Point(154, 21);
            this.datasetNameTextBox.MaximumSize = new System.Drawing.Size(800, 30);
            this.datasetNameTextBox.MaxLength = 250;
            this.datasetNameTextBox.Name = "datasetNameTextBox";
            this.datasetNameTextBox.Size = new System.Drawing.Size(543, 20);
            this.datasetNameTextBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Name";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel1MinSize = 50;
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2MinSize = 80;
            this.splitContainer1.Size = new System.Drawing.Size(724, 234);
            this.splitContainer1.SplitterDistance = 123;
            this.splitContainer1.TabIndex = 15;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Panel2MinSize = 110;
            this.splitContainer2.Size = new System.Drawing.Size(724, 473);
            this.splitContainer2.SplitterDistance = 235;
            this.splitContainer2.TabIndex = 16;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer3.Panel2.Controls.Add(this.saveButton);
            this.splitContainer3.Panel2.Controls.Add(this.cancelButton);
            this.splitContainer3.Size = new System.Drawing.Size(724, 512);
            this.splitContainer3.SplitterDistance = 473;
            this.splitContainer3.TabIndex = 18;
            // 
            // btnDeleteDescription
            // 
            this.btnDeleteDescription.AutoToolTip = false;
            this.btnDeleteDescription.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnDeleteDescription.Image = (System.Drawing.Image)resources.GetObject("btnDeleteDescription.Image");
            this.btnDeleteDescription.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteDescription.Name = "btnDeleteDescription";
            this.btnDeleteDescription.Size = new System.Drawing.Size(106, 22);
            this.btnDeleteDescription.Text = "Delete description";
            this.btnDeleteDescription.ToolTipText = "Delete description from database";
            this.btnDeleteDescription.Click += new EventHandler(this.BtnDeleteDescriptionClick);
            // 
            // DatasetFromQueryDesignerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer3);
            this.Name = "DatasetFromQueryDesignerUC";
            this.Size = new System.Drawing.Size(724, 512);
            this.Validating += new CancelEventHandler(this.DatasetFromQueryDesignerUC_Validating);
            ((ISupportInitialize)this.localDatasetMappingsBindingSource).EndInit();
            ((ISupportInitialize)this.maStoreDataSet).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((ISupportInitialize)this.columnsDataGridView).EndInit();
            this.dataSetColumnToolStrip.ResumeLayout(false);
            this.dataSetColumnToolStrip.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer2).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer3).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

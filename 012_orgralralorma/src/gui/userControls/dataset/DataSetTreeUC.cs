/*
 * Shows the store's database connections as tree nodes, each with its datasets as child nodes, and
 * hosts one query designer control for the dataset being edited. The constructor groups query
 * editor plugins by database vendor, then starts a background worker that fills the connection and
 * dataset tables; the tree is built when that worker completes. OnLoad adds one menu item per
 * distinct editor to both the toolbar drop-down and the context menu. Each time either drop-down
 * opens, only the editors for the clicked connection's DB_TYPE are shown. The handlers share
 * clickedNode (the node last clicked or opened), lastDatasetNode (the node whose designer is
 * shown), the designer itself and _cancelSelect. A dataset row with a negative DS_ID is treated as
 * new and not yet saved: cancelling or failing to open it removes its node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Ma.PluginAPI.Model;
using org.ralralor.ma.Manager;
using org.ralralor.ma.gui.Dialogs;
using org.ralralor.ma.gui.userControls.dataset.QueryEditor;
using org.ralralor.ma.Properties;
using org.ralralor.ma.store;
using org.ralralor.ma.store.maTableAdapters;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using org.ralralor.ma.helpers;
using Org.Sdmxsource.Sdmx.Api.Util;
using Org.Sdmxsource.Util.Collections;

namespace org.ralralor.ma.gui.userControls.dataset
{
    /// <summary>
    /// A treeview with database connections. Opens Dataset window for the selected connection
    /// </summary>
    public class DataSetTreeUC : UserControl
    {
        /// <summary>
        /// The log
        /// </summary>
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(DataSetTreeUC));

        /// <summary>
        /// The not found editor name
        /// </summary>
        private const string NotfoundEditor = "NotFound";

        /// <summary>
        /// The status bar text
        /// </summary>
        private static readonly string statusText = "Right click on Datasets to add new dataset";

        /// <summary>
        /// The database vendor to query editors
        /// </summary>
        private readonly IDictionaryOfSets<string, IQueryEditor> _databaseVendorToQueryEditors = new DictionaryOfSets<string, IQueryEditor>(StringComparer.Ordinal);

        /// <summary>
        /// The connection table adapter
        /// </summary>
        private readonly DB_CONNECTIONTableAdapter cONNECTIONTableAdapter;

        /// <summary>
        /// The dataset table adapter
        /// </summary>
        private readonly DATASETTableAdapter dATASETTableAdapter;

        /// <summary>
        /// The plugin manager
        /// </summary>
        private readonly PluginManager _pluginManager = new PluginManager();

        /// <summary>
        /// The cancel select
        /// </summary>
        private bool _cancelSelect;

        /// <summary>
        /// The clicked node
        /// </summary>
        private TreeNode clickedNode;

        /// <summary>
        /// The dataset from query designer uc
        /// </summary>
        private DatasetFromQueryDesignerUC datasetFromQueryDesignerUC;

        /// <summary>
        /// The last dataset node
        /// </summary>
        private TreeNode lastDatasetNode;

        /// <summary>
        /// The main form
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// The components
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The master split container
        /// </summary>
        private SplitContainer masterSplitContainer;

        /// <summary>
        /// The tree split container
        /// </summary>
        private SplitContainer treeSplitContainer;

        /// <summary>
        /// The dataset split container
        /// </summary>
        private SplitContainer datasetSplitContainer;

        /// <summary>
        /// The tree group box
        /// </summary>
        private GroupBox treeGroupBox;

        /// <summary>
        /// The connection tree view
        /// </summary>
        private TreeView connectionTreeView;

        /// <summary>
        /// The connection binding source
        /// </summary>
        private BindingSource connectionBindingSource;

        /// <summary>
        /// The ma store data set
        /// </summary>
        private MaStoreDataSet maStoreDataSet;

        /// <summary>
        /// The dataset binding source
        /// </summary>
        private BindingSource datasetBindingSource;

        /// <summary>
        /// The tree menu strip
        /// </summary>
        private ContextMenuStrip treeMenuStrip;

        /// <summary>
        /// The fill tables background worker
        /// </summary>
        private BackgroundWorker fillTablesBackgroundWorker;

        /// <summary>
        /// The tool strip container1
        /// </summary>
        private ToolStripContainer toolStripContainer1;

        /// <summary>
        /// The tool strip1
        /// </summary>
        private ToolStrip toolStrip1;

        /// <summary>
        /// The remove data set tool strip button
        /// </summary>
        private ToolStripButton removeDataSetToolStripButton;

        /// <summary>
        /// The tool strip2
        /// </summary>
        private ToolStrip toolStrip2;

        /// <summary>
        /// The hidetool strip button1
        /// </summary>
        private ToolStripButton hidetoolStripButton1;

        /// <summary>
        /// The tool strip3
        /// </summary>
        private ToolStrip toolStrip3;

        /// <summary>
        /// The show tool strip button
        /// </summary>
        private ToolStripButton showToolStripButton;

        /// <summary>
        /// The new dataset tool strip menu item
        /// </summary>
        private ToolStripMenuItem newDatasetToolStripMenuItem;

        /// <summary>
        /// The add dataset tool strip button
        /// </summary>
        private ToolStripDropDownButton addDatasetToolStripButton;

        /// <summary>
        /// The clone button
        /// </summary>
        private ToolStripButton cloneButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSetTreeUC" /> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        public DataSetTreeUC(MainForm mainForm)
        {
            // Stored first because every progress and status update below, and in the worker
            // handlers, goes through this form.
            this.mainForm = mainForm;
            // The bar climbs in steps. It is set to 5 here, gets 5 more once the components exist,
            // then 20 and 40 from the worker (10 + 20 + 40 = 70). buildTreeView adds Count/5 per
            // connection, so 12 connections add 2 each and reach 94. Completion then sets it to
            // 100.
            mainForm.StatusProgressBar = 5;
            mainForm.StatusBarText = "Initializing Components..";
            // Runs before OnLoad, which reads this dictionary to build the editor menus.
            // _pluginManager is initialised at its declaration, so it is ready here.
            this.PopulateQueryEditorsPerDatabaseVendor(this._databaseVendorToQueryEditors);
            this.cONNECTIONTableAdapter = new DB_CONNECTIONTableAdapter();
            this.dATASETTableAdapter = new DATASETTableAdapter();
            // With ClearBeforeFill set, each Fill replaces the table's rows instead of merging
            // into them.
            this.cONNECTIONTableAdapter.ClearBeforeFill = true;
            this.dATASETTableAdapter.ClearBeforeFill = true;
            // Creates maStoreDataSet, the menu items and the background worker. The handler
            // registrations and RunWorkerAsync below need them.
            this.InitializeComponent();
            mainForm.StatusBarText += "Done";
            mainForm.StatusProgressBar += 5;
            // Only a transient message; the worker's completion handler replaces it.
            mainForm.StatusBarText = "Retrieving data from Mastore..";

            // Register event handlers for enabling/disabling queryEditors
            // This needs to be done only once here and not while creating the tooltip items,
            this.newDatasetToolStripMenuItem.DropDownOpening += this.EnableDisableQueryEditors;
            // Both drop-downs share one handler. It uses sender to decide which item list to show
            // or hide.
            this.addDatasetToolStripButton.DropDownOpening += this.EnableDisableQueryEditors;
            // Loading runs off the UI thread. The tree is only built in the RunWorkerCompleted
            // handler, after both tables are filled.
            this.fillTablesBackgroundWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Gets or sets the mainform.
        /// </summary>
        /// <value>
        /// The mainform.
        /// </value>
        public MainForm Mainform
        {
            get
            {
                return this.mainForm;
            }

            // Replaces the form that later status and progress updates write to. buildTreeView
            // reads it through this property, while the other handlers read the field directly.
            set
            {
                this.mainForm = value;
            }
        }

        /// <summary>
        /// Refreshes the name and description.
        /// </summary>
        public void RefreshNameAndDescription()
        {
            // The designer field is null whenever no dataset is open. This may only be called
            // while one is shown.
            this.datasetFromQueryDesignerUC.RefreshNameAndDescription();
        }

        /// <summary>
        /// Refreshes the tree view.
        /// </summary>
        /// <param name="datasetRow">The dataset row.</param>
        public void refreshTreeView(MaStoreDataSet.DATASETRow datasetRow)
        {
            // BeginUpdate stops repainting while node texts change, so the tree repaints once at
            // EndUpdate.
            this.connectionTreeView.BeginUpdate();
            // Only the two levels the tree has are walked: connection nodes and their dataset
            // children.
            foreach (TreeNode connectionNode in this.connectionTreeView.Nodes)
            {
                foreach (TreeNode datasetNode in connectionNode.Nodes)
                {
                    // Reference comparison. createDataSetNode stores the row object itself in Tag,
                    // so only nodes built from this exact row instance are updated.
                    if (datasetNode.Tag == datasetRow)
                    {
                        datasetNode.Text = datasetRow.NAME;
                        // Name is kept equal to the dataset name, as createDataSetNode sets it.
                        datasetNode.Name = datasetRow.NAME;
                       
                        datasetNode.ToolTipText = datasetRow.DESCRIPTION;
                    }
                }
            }

            this.connectionTreeView.EndUpdate();
            this.connectionTreeView.Refresh();
        }

        /// <summary>
        /// Cancels the data set.
        /// </summary>
        internal void CancelDataSet()
        {
            // Nothing happens unless a dataset is being edited, its node is still attached to a
            // connection, and the designer exists.
            if (this.lastDatasetNode != null && this.lastDatasetNode.Parent != null
                && this.datasetFromQueryDesignerUC != null)
            {
                // if it's a new node, not save to the store
                if (((MaStoreDataSet.DATASETRow)this.lastDatasetNode.Tag).DS_ID < 0)
                {
                    // A new dataset's node is dropped from the tree; nothing is written to the
                    // store here.
                    this.lastDatasetNode.Remove();
                }

                // Disposes the designer and restores the node's colours. It also resets
                // lastDatasetNode, so later clicks see no open dataset.
                this.removeDatasetUC();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:Load" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so DataSetTreeUC_Load sizes the control before the menus
            // are filled.
            base.OnLoad(e);

            // The editors are flattened and de-duplicated across vendors, so an editor supported
            // by several vendors gets one item per menu.
            IEnumerable<IQueryEditor> editorTypes = this.GetAvailableEditors();
            // Each menu gets its own hidden, disabled placeholder. EnableDisableQueryEditors
            // reveals it only when the clicked connection's vendor has no editors.
            this.addDatasetToolStripButton.DropDownItems.Add(BuildNotFoundItem());
            this.newDatasetToolStripMenuItem.DropDownItems.Add(BuildNotFoundItem());

            // SDMX items
            foreach (IQueryEditor editorType in editorTypes)
            {
                // This item goes to the toolbar drop-down.
                ToolStripMenuItem toolStripItem = this.AddEditorItem(editorType);
                this.addDatasetToolStripButton.DropDownItems.Add(toolStripItem);

                // A second instance is built because a ToolStripItem can belong to only one item
                // collection; adding the first instance to the context menu would take it off the
                // toolbar.
                toolStripItem = this.AddEditorItem(editorType);
                this.newDatasetToolStripMenuItem.DropDownItems.Add(toolStripItem);
            }
        }

        /// <summary>
        /// Builds the not found item.
        /// </summary>
        /// <returns></returns>
        private static ToolStripMenuItem BuildNotFoundItem()
        {
            // The Name must equal NotfoundEditor, because EnableDisableQueryEditors finds the
            // placeholder by name. It has no Tag, so the compatible-editor branch always hides it.
            return new ToolStripMenuItem { Name = NotfoundEditor, Enabled = false, Text = Resources.NoCompatibleEditorFound, Visible = false };
        }

        /// <summary>
        /// Adds the editor item.
        /// </summary>
        /// <param name="editorType">Type of the editor.</param>
        /// <returns></returns>
        private ToolStripMenuItem AddEditorItem(IQueryEditor editorType)
        {
            // Tag carries the editor itself. EnableDisableQueryEditors matches it against the
            // vendor's set, and the click handler stores Tag.ToString() as the new dataset's
            // EDITOR_TYPE.
            var toolStripItem = new ToolStripMenuItem { Tag = editorType, Text = editorType.Name };
            toolStripItem.Click += this.ToolstripEditorInitiatorMenuItem_Click;
            return toolStripItem;
        }

        /// <summary>
        /// Builds all datasets.
        /// </summary>
        /// <param name="connectionRow">The connection row.</param>
        /// <param name="connectionNode">The connection node.</param>
        private void buildAllDatasets(MaStoreDataSet.DB_CONNECTIONRow connectionRow, TreeNode connectionNode)
        {
            //Filling dataset nodes with ddb
            foreach (MaStoreDataSet.DATASETRow row in this.maStoreDataSet.DATASET.Rows)
            {
                // Every dataset row is scanned once per connection. A dataset joins a connection's
                // node only when its CONNECTION_ID matches exactly.
                if (row.CONNECTION_ID == connectionRow.CONNECTION_ID)
                {
                    // Each child node carries its DATASETRow in Tag, which the handlers use to
                    // tell dataset nodes from connection nodes.
                    connectionNode.Nodes.Add(this.createDataSetNode(row));
                }
            }
        }

        /// <summary>
        /// Builds the tree view.
        /// </summary>
        private void buildTreeView()
        {
            // Clearing inside BeginUpdate lets the whole rebuild repaint once.
            this.connectionTreeView.BeginUpdate();
            this.connectionTreeView.Nodes.Clear();
            // Integer division gives the per-connection progress step. Fewer than 5 connections
            // give 0, so the bar does not move during the build.
            int i = this.maStoreDataSet.DB_CONNECTION.Count / 5;

            //adding connection nodes for every row in DB_CONNECTION
            foreach (MaStoreDataSet.DB_CONNECTIONRow connectionRow in this.maStoreDataSet.DB_CONNECTION)
            {
                // Connection nodes are named by CONNECTION_ID, not by name. Their Tag is the
                // connection row, which showDatasetUC reads through a dataset node's Parent and
                // which the new-dataset handler requires.
                var connectionNode = new TreeNode { Text = connectionRow.NAME, Name = connectionRow.CONNECTION_ID.ToString(), Tag = connectionRow, ContextMenuStrip = this.treeMenuStrip, ToolTipText = "Connection " + connectionRow.NAME + "\n" };
                connectionNode.ContextMenuStrip = this.treeMenuStrip;
                // The tooltip gains one line each for owner, database and type, after the
                // connection name.
                connectionNode.ToolTipText += "Owner " + connectionRow.OWNER + "\n";
                connectionNode.ToolTipText += "Database " + connectionRow.DB_NAME + "\n";
                connectionNode.ToolTipText += "Type " + connectionRow.DB_TYPE + "\n";
                this.buildAllDatasets(connectionRow, connectionNode);

                // Adds the step computed above once per connection.
                this.Mainform.StatusProgressBar += i;
                // Set on every pass; after the loop only the last connection's filter remains.
                this.datasetBindingSource.Filter = "CONNECTION_ID=" + connectionRow.CONNECTION_ID;

                this.connectionTreeView.Nodes.Add(connectionNode);
            }

            this.connectionTreeView.EndUpdate();
            // Expanding after EndUpdate shows every dataset without a click on its connection.
            this.connectionTreeView.ExpandAll();
        }

        /// <summary>
        /// Clone the bttn_ clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void cloneButton_Click(object sender, EventArgs e)
        {
            // Cloning needs a selected dataset node; with a connection node or no selection,
            // nothing happens.
            if (this.connectionTreeView.SelectedNode != null && this.connectionTreeView.SelectedNode.Tag is MaStoreDataSet.DATASETRow)
            {
                TreeNode sourceNode = this.connectionTreeView.SelectedNode;
                var sourceRow = this.connectionTreeView.SelectedNode.Tag as MaStoreDataSet.DATASETRow;
                // The name is kept for the messages, because sourceRow is reassigned to the clone
                // below.
                string sourceName = sourceRow.NAME;
                try
                {
                    // One transaction covers the copy. It is committed only when the clone helper
                    // returns a row, and is rolled back otherwise or on any exception.
                    MaGuiDataAdapterFactory.BeginTransaction();
                    // From here on sourceRow is the row returned for the clone, no longer the
                    // selected dataset.
                    sourceRow = CopyHelpers.DatasetClone(sourceRow.DS_ID, SecuritySystem.UserID);
                    if (sourceRow != null)
                    {
                        MaGuiDataAdapterFactory.CommitTransaction();
                        MessageBox.Show("Clone of dataset " + sourceName + " succeeded", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The returned row's values are copied into a new row of this control's
                        // DATASET table, so the tree node can reference a row of this table.
                        var destRow = this.maStoreDataSet.DATASET.NewDATASETRow();
                        destRow.ItemArray = sourceRow.ItemArray;
                        sourceRow.Delete();
                        this.maStoreDataSet.DATASET.AddDATASETRow(destRow);
                        // AcceptChanges marks the added row as unchanged, so it counts as stored.
                        // Because its DS_ID is not negative, removeDataset will later take the
                        // delete-from-store path for it.
                        this.maStoreDataSet.DATASET.AcceptChanges();
                        // The clone's node is added under the same connection node as the source
                        // dataset.
                        sourceNode.Parent.Nodes.Add(this.createDataSetNode(destRow));
                    }
                    else
                    {
                        MaGuiDataAdapterFactory.RollbackTransaction();
                        MessageBox.Show("Clone of dataset " + sourceName + " could not be found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the message box or the node update after
                    // commit, leads to a rollback call and an error message.
                    MaGuiDataAdapterFactory.RollbackTransaction();
                    LogHelper.Write(ex);
                    MessageBox.Show("Clone of dataset " + sourceName + " failed.\nThe error message was :\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Connections the tree view_ after select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TreeViewEventArgs" /> instance containing the event data.</param>
        private void connectionTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // dummy
        }

        /// <summary>
        /// Connections the tree view_ before select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TreeViewCancelEventArgs" /> instance containing the event data.</param>
        private void connectionTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // HasPendingChanges sets this flag, and it stays in force until the next call to
            // HasPendingChanges overwrites it. While it is true, no node can become selected,
            // including through the SelectedNode assignment in showDatasetUC.
            e.Cancel = this._cancelSelect;
        }

        /// <summary>
        /// Connections the tree view_ enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void connectionTreeView_Enter(object sender, EventArgs e)
        {
            // Both buttons start disabled. A dataset node the user may access enables Remove; a
            // connection node enables Add; no selection leaves both disabled.
            this.removeDataSetToolStripButton.Enabled = false;
            this.addDatasetToolStripButton.Enabled = false;
            if (this.connectionTreeView.SelectedNode != null)
            {
                if (this.connectionTreeView.SelectedNode.Tag is MaStoreDataSet.DATASETRow)
                {
                    if (SecuritySystem.CanAccess((DataRow)this.connectionTreeView.SelectedNode.Tag, ProtectedEntity.DataSet))
                    {
                        this.removeDataSetToolStripButton.Enabled = true;
                    }
                    else
                    {
                        this.removeDataSetToolStripButton.Enabled = false;
                    }
                }
                else
                {
                    this.addDatasetToolStripButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Connections the tree view_ leave.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void connectionTreeView_Leave(object sender, EventArgs e)
        {
            // Leaving the tree disables both buttons again, so they only act while the tree has
            // focus.
            this.removeDataSetToolStripButton.Enabled = false;
            this.addDatasetToolStripButton.Enabled = false;
        }

        /// <summary>
        /// Connections the tree view_ node mouse click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TreeNodeMouseClickEventArgs" /> instance containing the event data.</param>
        private void connectionTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clicks outside any node carry no node and are ignored.
            if (e.Node != null)
            {

                // If we have pending changes, then return and leave the selection unchanged and getting focus on the datasetFromQueryDesignerUC
                if (HasPendingChanges(e.Node))
                {
                    // Returning here also leaves clickedNode unchanged, so menus keep acting on
                    // the node whose edit is still open.
                    return;
                }

                // make the clicked item selected
                if (e.Button == MouseButtons.Right)
                {
                    ((TreeView)sender).SelectedNode = e.Node;
                }
                else
                {
                    var selectedNode = e.Node;
                    // A click with any button other than the right one opens the node. Right
                    // clicks only select, so the context menu acts on that node.
                    this.OpenDataset(selectedNode);
                }

                // save the clicked element for future use
                this.clickedNode = e.Node;
            }
        }

        /// <summary>
        /// Creates the data set node.
        /// </summary>
        /// <param name="datasetRow">The dataset row.</param>
        /// <returns></returns>
        private TreeNode createDataSetNode(MaStoreDataSet.DATASETRow datasetRow)
        {
            // Dataset nodes are named by the dataset name. Their Tag holds the row instance that
            // refreshTreeView compares by reference.
            return new TreeNode
            {
                Text = datasetRow.NAME,
                Name = datasetRow.NAME,
                ToolTipText = datasetRow.DESCRIPTION,
                Tag = datasetRow
            };
        }

        /// <summary>
        /// Resturns true if record is used in mapping set and cannot be deleted (FALSE otherwise)
        /// </summary>
        /// <param name="datasetRow">The dataset row.</param>
        /// <returns></returns>
        private bool DataSetIsUsedInMappingSet(MaStoreDataSet.DATASETRow datasetRow)
        {
            // With ClearBeforeFill set, this Fill replaces whatever MAPPING_SET rows
            // maStoreDataSet held with only those for this DS_ID.
            var dsAdapter = new MAPPING_SETTableAdapter { ClearBeforeFill = true };
            dsAdapter.FillByDsId(this.maStoreDataSet.MAPPING_SET, datasetRow.DS_ID);
            // Any mapping set row at all counts as a use.
            if (this.maStoreDataSet.MAPPING_SET.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles the Load event of the DataSetTreeUC control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DataSetTreeUC_Load(object sender, EventArgs e)
        {
            // In the designer, Parent may be absent and sizing to it is not wanted.
            if (!this.DesignMode)
            {
                // Assumes the control already has a parent when Load fires.
                this.Size = this.Parent.Size;
                this.Dock = DockStyle.Fill;
                this.masterSplitContainer.AutoSize = true;
                // The split container is kept 3 pixels smaller in each direction: a 719 by 516
                // parent gives 716 by 513.
                this.masterSplitContainer.Size = new Size(this.Size.Width - 3, this.Size.Height - 3);
                this.masterSplitContainer.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Handles the Resize event of the DataSetTreeUC control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DataSetTreeUC_Resize(object sender, EventArgs e)
        {
            // Parent is null while the control is detached, so no resizing happens then.
            if (!this.DesignMode && (this.Parent != null))
            {
                // Setting Size below raises Resize again. By then the sizes are equal, so this
                // check stops the recursion.
                if (!this.Size.Equals(this.Parent.Size))
                {
                    this.SuspendLayout();
                    this.Size = this.Parent.Size;
                    this.masterSplitContainer.Size = new Size(this.Size.Width - 3, this.Size.Height - 3);
                    // Layout is forced while suspended. ResumeLayout(false) then does not lay out
                    // a second time.
                    this.PerformLayout();
                    this.ResumeLayout(false);
                }
            }
        }

        /// <summary>
        /// Enables/Disables the query editors.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EnableDisableQueryEditors(object sender, EventArgs eventArgs)
        {
            // Reached if a drop-down opens before any node was clicked. It breaks into an attached
            // debugger and leaves the items as they were.
            if (this.clickedNode == null)
            {
                Debugger.Break();
                return;
            }

            // Only connection nodes carry a DB_CONNECTIONRow, so opening the drop-down after
            // clicking a dataset node ends here.
            var connectionRow = this.clickedNode.Tag as MaStoreDataSet.DB_CONNECTIONRow;
            if (connectionRow == null)
            {
                Debugger.Break();
                return;
            }

            // DB_TYPE must equal a provider Name under ordinal comparison. A value that differs
            // only in letter case finds no editors.
            string dbType = connectionRow.DB_TYPE;
            ISet<IQueryEditor> queryEditorsPerDatabase;
            if (!this._databaseVendorToQueryEditors.TryGetValue(dbType, out queryEditorsPerDatabase))
            {
                var dbVendors = string.Join(", ", this._databaseVendorToQueryEditors.Keys);
                _log.WarnFormat(CultureInfo.InvariantCulture, "No plug-in for DDB Provider {0} found. Available DDB Providers are : {1}", dbType, dbVendors);
                // An empty set sends control to the branch that shows the not-found placeholder.
                queryEditorsPerDatabase = new HashSet<IQueryEditor>();
            }

            // Both registered senders, the menu item and the drop-down button, derive from
            // ToolStripDropDownItem.
            var menuItem = sender as ToolStripDropDownItem;
            if (menuItem != null)
            {
                if (queryEditorsPerDatabase.Count > 0)
                {

                    // Item Tags are instances taken from these same sets by GetAvailableEditors,
                    // so Contains matches them. The placeholder has no Tag and is hidden.
                    foreach (var dropDownItem in menuItem.DropDownItems)
                    {
                        // make visible and enabled compatible editors
                        var tag = ((ToolStripItem)dropDownItem).Tag as IQueryEditor;
                        ((ToolStripItem)dropDownItem).Visible = tag != null && queryEditorsPerDatabase.Contains(tag);
                    }
                }
                else
                {
                    foreach (var dropDownItem in menuItem.DropDownItems)
                    {
                        // tell the user we couldn't find a compatible query editor
                        ToolStripItem editorItemToolStrip = (ToolStripItem)dropDownItem;
                        // The placeholder is recognised by its Name, set in BuildNotFoundItem.
                        if (editorItemToolStrip.Name.Equals(NotfoundEditor))
                        {
                            editorItemToolStrip.Visible = true;
                            // The text stays changed afterwards. On a later compatible connection
                            // the placeholder is simply hidden again by the first branch.
                            editorItemToolStrip.Text = string.Format(CultureInfo.InvariantCulture, "(Not compatible Editor found for {0})", dbType);
                            editorItemToolStrip.Enabled = false;
                        }
                        else
                        {
                            // Every editor item is hidden, so only the placeholder remains
                            // visible.
                            editorItemToolStrip.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DoWork event of the fillTablesBackgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        private void fillTablesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it only fills dataset tables and reports progress; no
            // control is touched here.
            try
            {
                this.cONNECTIONTableAdapter.Fill(this.maStoreDataSet.DB_CONNECTION);
                // These values are added, not assigned, by the progress handler: 20, then 40 more.
                this.fillTablesBackgroundWorker.ReportProgress(20);
                this.dATASETTableAdapter.Fill(this.maStoreDataSet.DATASET);
                this.fillTablesBackgroundWorker.ReportProgress(40);
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                // Rethrowing makes the error reach RunWorkerCompleted as e.Error after being
                // logged.
                throw;
            }
        }

        /// <summary>
        /// Handles the ProgressChanged event of the fillTablesBackgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void fillTablesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Adds to the current value. With the constructor's 10 this gives 30, then 70.
            this.mainForm.StatusProgressBar += e.ProgressPercentage;
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the fillTablesBackgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void fillTablesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error the bar is finished and the tree stays empty. No retry is attempted.
            if (e.Error != null)
            {
                this.mainForm.StatusBarText = "Error retrieving data from Mastore: " + e.Error.Message;
                this.mainForm.StatusProgressBar = 100;
                return;
            }

            // The tree is built only when there is at least one connection, because datasets are
            // shown only under connection nodes.
            if (this.maStoreDataSet.DB_CONNECTION.Count > 0)
            {
                this.mainForm.StatusBarText = "Retrieving tables from the databases";
                this.buildTreeView();
                this.mainForm.StatusBarText = "Dataset panel. You can add/edit/remove Datasets.";
            }
            else
            {
                this.mainForm.StatusBarText = "No Connections to a dissemination databases were found.";
            }

            // The bar ends at 100 on both branches, whatever buildTreeView added.
            this.mainForm.StatusProgressBar = 100;
        }

        /// <summary>
        /// Gets the available editors.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IQueryEditor> GetAvailableEditors()
        {
            // Distinct uses the editors' own equality, so an editor object listed for several
            // vendors yields one menu item.
            return this._databaseVendorToQueryEditors.SelectMany(pair => pair.Value).Distinct();
        }

        /// <summary>
        /// Checks if we have any pending changes and return TRUE/FALSE
        /// </summary>
        /// <param name="selectedNode">The selected node.</param>
        /// <returns></returns>
        private bool HasPendingChanges(TreeNode selectedNode)
        {
            bool isPending = false;
            // Checks only run when a designer is open and a different node was clicked.
            // Re-clicking the edited dataset never counts as pending.
            if (this.datasetFromQueryDesignerUC != null && !selectedNode.Equals(this.lastDatasetNode))
            {
                // ValidationConstraints.None validates every child control. A false result means
                // some Validating handler cancelled, so focus returns to the designer and the
                // click is refused.
                if (!this.ValidateChildren(ValidationConstraints.None))
                {
                    this.datasetFromQueryDesignerUC.Select();
                    isPending = true;
                }
            }

            // The flag is always overwritten, so a passing check clears a previous refusal and
            // lets BeforeSelect allow selection again.
            this._cancelSelect = isPending;
            return isPending;
        }

        /// <summary>
        /// Handles the Click event of the hideTreeBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void hideTreeBtn_Click(object sender, EventArgs e)
        {
            // Collapsing Panel1 hides the tree side completely. The show button appears in the
            // toolbar above the dataset area.
            this.masterSplitContainer.Panel1Collapsed = true;
            this.showToolStripButton.Visible = true;
        }

        /// <summary>
        /// Opens the dataset.
        /// </summary>
        /// <param name="selected">The selected.</param>
        private void OpenDataset(TreeNode selected)
        {
            // Buttons are disabled first, then re-enabled below according to the node type.
            this.removeDataSetToolStripButton.Enabled = false;
            this.addDatasetToolStripButton.Enabled = false;
            // showDatasetUC reads clickedNode, so it must point to the node being opened before
            // that call.
            this.clickedNode = selected;

            // if the selected is not the same as the last, remove dataset uc
            if (this.lastDatasetNode != null && !selected.Equals(this.lastDatasetNode))
            {
                // Opening another node closes the current designer and drops an unsaved new
                // dataset's node.
                this.CancelDataSet();
                // Cleared here too, because CancelDataSet does nothing when its conditions are not
                // met.
                this.lastDatasetNode = null;
            }

            // if we selected a dataset display dataset otherwise display compatible editors
            if (selected.Tag != null)
            {
                // A dataset node opens the designer; any other node with a Tag is treated as a
                // connection.
                if (selected.Tag is MaStoreDataSet.DATASETRow)
                {
                    // if not already displayed
                    if (this.lastDatasetNode == null || !selected.Equals(this.lastDatasetNode))
                    {
                        // lastDatasetNode is null after any change of node above, so the designer
                        // is rebuilt only when switching datasets. Re-clicking the open one keeps
                        // its state.
                        this.showDatasetUC();
                    }

                    // Remove is enabled only when the security check allows the dataset.
                    if (!SecuritySystem.CanAccess((DataRow)selected.Tag, ProtectedEntity.DataSet))
                    {
                        this.removeDataSetToolStripButton.Enabled = false;
                    }
                    else
                    {
                        this.removeDataSetToolStripButton.Enabled = true;
                    }

                    // New Dataset and each of its editor items are disabled on dataset nodes,
                    // since a dataset can only be created under a connection.
                    this.newDatasetToolStripMenuItem.Enabled = false;
                    foreach (object drop in this.newDatasetToolStripMenuItem.DropDown.Items)
                    {
                        ((ToolStripItem)drop).Enabled = false;
                    }

                    // Clone is enabled only for dataset nodes; cloneButton_Click checks the
                    // selection again.
                    this.cloneButton.Enabled = true;
                }
                else
                {
                    // On a connection node the creation menus are enabled and cloning is not.
                    this.cloneButton.Enabled = false;
                    this.newDatasetToolStripMenuItem.Enabled = true;
                    foreach (var drop in this.newDatasetToolStripMenuItem.DropDown.Items)
                    {
                        ((ToolStripItem)drop).Enabled = true;
                    }

                    this.addDatasetToolStripButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Populates the query editors per database vendor.
        /// </summary>
        /// <param name="databaseVendorQueryEditorsDict">The database vendor query editors dictionary.</param>
        private void PopulateQueryEditorsPerDatabaseVendor(IDictionary<string, ISet<IQueryEditor>> databaseVendorQueryEditorsDict)
        {
            // Both managers come from the same plugin manager. Editors are looked up for each
            // installed database provider by its Name.
            var dbManager = this._pluginManager.GetInstance<IDdbManager<IDdbProvider>>();
            var queryEditorManager = this._pluginManager.GetInstance<IQueryEditorManager>();
            foreach (IDdbProvider d in dbManager.GetInstances())
            {
                // IDictionary.Add rejects a key already present, so each provider Name must be
                // unique. The editors are copied into a new set per vendor.
                databaseVendorQueryEditorsDict.Add(d.Name, new HashSet<IQueryEditor>(queryEditorManager.GetQueryEditors(d.Name)));
            }
        }

        /// <summary>
        /// Removes the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        private void removeDataset(TreeNode node)
        {
            // removeNode only passes nodes whose Tag is a DATASETRow.
            var row = (MaStoreDataSet.DATASETRow)node.Tag;
            // A non-negative DS_ID means the row is stored and must be deleted from the store. A
            // negative one is only a tree node, handled in the else branch.
            if (row.DS_ID > -1)
            {
                // The prompt shows clickedNode's text. The only caller passes clickedNode, so it
                // names the same dataset.
                if (MessageBox.Show("Are you sure you want to remove the DataSet " + this.clickedNode.Text + "?", "Remove DataSet " + this.clickedNode.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The name is kept because the row is deleted and set to null later.
                    var owner = row.NAME;
                    try
                    {
                        // Start new transaction.
                        MaGuiDataAdapterFactory.BeginTransaction();
                        var datasetAdapter = new DATASETTableAdapter();

                        // Dependencies are checked before any deletion. If other records use this
                        // dataset, they are listed and nothing is deleted.
                        datasetAdapter.InitialiseDependencies();
                        var dependencies = datasetAdapter.GetDependencies(row.DS_ID);
                        if (dependencies.Count > 0)
                        {
                            // show list of dependencies
                            var dlgD = new ShowDependenciesDialog();
                            dlgD.SetDependencies(dependencies);
                            dlgD.SetIdentifier("DataSet \"" + owner + "\"");
                            // Modal; the deletion is abandoned after the user closes the list.
                            dlgD.ShowDialog();

                            // Rollback changes.
                            MaGuiDataAdapterFactory.Connection.Close();
                        }
                        else
                        {
                            // Remove from UI
                            this.removeDatasetUC();

                            // Remove and commit changes.
                            row.Delete();
                            // Update sends the pending deletion. The commit follows only if the
                            // update did not throw.
                            datasetAdapter.Update(this.maStoreDataSet.DATASET);
                            MaGuiDataAdapterFactory.CommitTransaction();
                            // After the commit, AcceptChanges removes the deleted row from the
                            // local table for good.
                            this.maStoreDataSet.DATASET.AcceptChanges();

                            // Nulling the row keeps the catch block from calling RejectChanges
                            // once the deletion is committed.
                            row = null;
                            // clickedNode is cleared when it was the removed node, so menus do not
                            // act on a detached node.
                            node.Remove();
                            if (node.Equals(this.clickedNode))
                            {
                                this.clickedNode = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rollback transaction;
                        MaGuiDataAdapterFactory.RollbackTransaction();
                        // Only an uncommitted deletion is reverted. RejectChanges undoes every
                        // pending change in the DATASET table, not just this row.
                        if (row != null && row.RowState == DataRowState.Deleted)
                        {
                            this.maStoreDataSet.DATASET.RejectChanges();
                        }

                        // The same mapping-set message is shown for any exception; the actual
                        // error goes only to the log.
                        MessageBox.Show(
                            "Cannot remove dataset " + owner +
                            ". Please remove any Mapping Set that use this DataSet first.",
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                        _log.Error(ex.Message, ex);
                    }
                }
            }
            else
            {
                // An unsaved dataset has nothing in the store, so dropping its node is enough.
                node.Remove();
                if (node.Equals(this.clickedNode))
                {
                    this.clickedNode = null;
                }
            }
        }

        /// <summary>
        /// Removes the dataset UC.
        /// </summary>
        private void removeDatasetUC()
        {
            if (this.datasetFromQueryDesignerUC != null)
            {
                // The designer is taken out of the panel before being disposed.
                this.datasetSplitContainer.Panel2.Controls.Remove(this.datasetFromQueryDesignerUC);
                this.datasetFromQueryDesignerUC.Dispose();
                this.datasetFromQueryDesignerUC = null; // reset UC, so we will not got exception if the UC will not initialize
            }

            if (this.lastDatasetNode != null)
            {
                // The edited node gets the tree's own colours back, undoing the highlight set in
                // showDatasetUC.
                this.lastDatasetNode.BackColor = this.connectionTreeView.BackColor;
                this.lastDatasetNode.ForeColor = this.connectionTreeView.ForeColor;
                this.lastDatasetNode = null;
                // The status bar returns to its default hint only when a dataset node had been
                // open.
                this.mainForm.StatusBarText = statusText;
            }
        }

        /// <summary>
        /// Removes the node.
        /// </summary>
        /// <param name="node">The node.</param>
        private void removeNode(TreeNode node)
        {
            // Connection nodes are ignored; only dataset nodes can be removed.
            if (node.Tag != null && (node.Tag is MaStoreDataSet.DATASETRow))
            {
                this.removeDataset(node);
            }
        }

        /// <summary>
        /// Removes the tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.clickedNode != null)
            {
                // For a connection node the check runs on its connection row, and removeNode then
                // does nothing.
                if (SecuritySystem.CanAccess((DataRow)this.clickedNode.Tag, ProtectedEntity.DataSet))
                {
                    this.removeNode(this.clickedNode);
                    // Runs after every permitted attempt, including one the user cancelled or that
                    // failed.
                    DeleteUnusedItemsHelper.DeleteUnusedItems();
                }
                else
                {
                    // Shown when the security check denies access to the clicked node's row.
                    MessageBox.Show("You don't have permission to remove this Dataset!");
                }
            }
        }

        /// <summary>
        /// Initialize DatasetFromQuery user control and show it.
        /// </summary>
        private void showDatasetUC()
        {
            // At most one designer exists: any open one is disposed before clickedNode's dataset
            // is opened.
            this.removeDatasetUC();
            var row = (MaStoreDataSet.DATASETRow)this.clickedNode.Tag;
            try
            {
                // find coresponding connectionRow to sent it to the DdbQueryDesignerUC
                var connectionRow = (MaStoreDataSet.DB_CONNECTIONRow)this.clickedNode.Parent.Tag;

                // Build the Clear method of the SplitContainer_Panel2
                this.datasetSplitContainer.Panel2.Controls.Clear();

                // Load the plugin
                var ddbManager = new DdbProviderManager();
                // The provider plugin is chosen by the connection's DB_TYPE. Without it the
                // dataset cannot be edited.
                var ddbProvider = ddbManager.GetInstance(connectionRow.DB_TYPE);
                if (ddbProvider == null)
                {
                    // The plugin was not found.
                    MessageBox.Show(string.Format("Cannot open Dataset. Plug-in for DDB Provider {0} is not installed.", connectionRow.DB_TYPE), Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // In case of a new dataset remove it.
                    if (row.DS_ID < 0)
                    {
                        // A new, unsaved dataset that cannot be opened is dropped from the tree.
                        this.clickedNode.Remove();
                    }

                    return;
                }

                // The designer receives this control, so it can call back, for example into
                // refreshTreeView or CancelDataSet.
                this.datasetFromQueryDesignerUC = new DatasetFromQueryDesignerUC(this, row, connectionRow, ddbProvider);

                // From here on HasPendingChanges, OpenDataset and CancelDataSet compare against
                // this node.
                this.lastDatasetNode = this.clickedNode;
                // These colours mark the node being edited. removeDatasetUC restores the tree's
                // colours.
                // Mono draws the selected node of an unfocused tree on the tree's own BackColor, where white
                // text does not show: there the edited dataset gets dark text on a light background.
                bool mono = Type.GetType("Mono.Runtime") != null;
                this.lastDatasetNode.BackColor = mono ? Color.LightGray : Color.Black;
                this.lastDatasetNode.ForeColor = mono ? Color.Black : Color.White;
                ((MainForm)this.ParentForm).StatusBarText = "Modifying DataSet  " + this.lastDatasetNode.Text;
                // BeforeSelect still applies, so while _cancelSelect is true this assignment does
                // not change the selection.
                this.connectionTreeView.SelectedNode = this.lastDatasetNode;
                // Layout is suspended so docking and adding the designer lay out once.
                this.datasetSplitContainer.SuspendLayout();
                this.datasetFromQueryDesignerUC.Dock = DockStyle.Fill;
                this.datasetSplitContainer.Panel2.Controls.Add(this.datasetFromQueryDesignerUC);
                this.datasetSplitContainer.ResumeLayout(true);
            }
            catch (DbException dbEx)
            {
                // Only database errors are caught here; other exceptions propagate to the caller.
                MessageBox.Show("Error connecting to local database. The error message was :\n" + dbEx.Message, "Database error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _log.Error(dbEx.Message, dbEx);

                // In case of a new dataset remove it.
                if (row.DS_ID < 0)
                {
                    // As above, a new dataset that failed to open loses its node.
                    this.clickedNode.Remove();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the showTreeBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void showTreeBtn_Click(object sender, EventArgs e)
        {
            // Restores the tree panel and hides the show button again.
            this.masterSplitContainer.Panel1Collapsed = false;
            this.showToolStripButton.Visible = false;
        }

        // Handle to tool strip menu item. On click initiate a new dataset.

        /// <summary>
        /// Toolstrip_s the editor initiator menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ToolstripEditorInitiatorMenuItem_Click(object sender, EventArgs e)
        {
            // New datasets can only be added under a connection node. clickedNode is set by the
            // last node click, right clicks included.
            if (this.clickedNode != null && this.clickedNode.Tag != null && this.clickedNode.Tag is MaStoreDataSet.DB_CONNECTIONRow)
            {
                // prompt the user to give a dataset name
                var dlgD = new DataSetDialog();
                dlgD.ParentUC = this;
                // Nothing is created when the dialog is cancelled.
                if (dlgD.ShowDialog() == DialogResult.OK)
                {
                    // continue if we don't have an error with the name
                    // insert the new dataset and save in datastore
                    var connectionRow = (MaStoreDataSet.DB_CONNECTIONRow)this.clickedNode.Tag;
                    // The row is created but not added to the DATASET table. Its DS_ID comes from
                    // the column default, and a negative value marks it as unsaved for the
                    // handlers that check it.
                    var datasetRow = this.maStoreDataSet.DATASET.NewDATASETRow();
                    datasetRow.NAME = dlgD.ID;
                    datasetRow.DESCRIPTION = dlgD.Description;
                    // Assigning the parent row links the dataset to this connection through the
                    // table relation.
                    datasetRow.CONNECTIONRow = connectionRow;
                    datasetRow.QUERY = string.Empty;
                    datasetRow.XML_QUERY = string.Empty;
                    var queryEditor = (ToolStripItem)sender;
                    // EDITOR_TYPE stores whatever the clicked item's editor returns from ToString.
                    var queryEditorType = queryEditor.Tag.ToString();
                    datasetRow.EDITOR_TYPE = queryEditorType;
                    TreeNode datasetNode = this.createDataSetNode(datasetRow);
                    this.clickedNode.Nodes.Add(datasetNode);
                    // clickedNode moves to the new node so showDatasetUC opens it; the connection
                    // node is no longer the clicked one.
                    this.clickedNode = datasetNode;
                    this.showDatasetUC();
                }

                // The dialog is disposed whether it was accepted or cancelled.
                dlgD.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only components registered in the container are disposed here; base.Dispose handles
            // the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.masterSplitContainer = new System.Windows.Forms.SplitContainer();
            this.treeSplitContainer = new System.Windows.Forms.SplitContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.hidetoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.treeGroupBox = new System.Windows.Forms.GroupBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.connectionTreeView = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.addDatasetToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.removeDataSetToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cloneButton = new System.Windows.Forms.ToolStripButton();
            this.datasetSplitContainer = new System.Windows.Forms.SplitContainer();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.showToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.connectionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.maStoreDataSet = new MaStoreDataSet();
            this.datasetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.treeMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newDatasetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillTablesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.masterSplitContainer)).BeginInit();
            this.masterSplitContainer.Panel1.SuspendLayout();
            this.masterSplitContainer.Panel2.SuspendLayout();
            this.masterSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeSplitContainer)).BeginInit();
            this.treeSplitContainer.Panel1.SuspendLayout();
            this.treeSplitContainer.Panel2.SuspendLayout();
            this.treeSplitContainer.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.treeGroupBox.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datasetSplitContainer)).BeginInit();
            this.datasetSplitContainer.Panel1.SuspendLayout();
            this.datasetSplitContainer.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datasetBindingSource)).BeginInit();
            this.treeMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // masterSplitContainer
            // 
            this.masterSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.masterSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.masterSplitContainer.Name = "masterSplitContainer";
            // 
            // masterSplitContainer.Panel1
            // 
            this.masterSplitContainer.Panel1.Controls.Add(this.treeSplitContainer);
            // 
            // masterSplitContainer.Panel2
            // 
            this.masterSplitContainer.Panel2.Controls.Add(this.datasetSplitContainer);
            this.masterSplitContainer.Panel2MinSize = 100;
            this.masterSplitContainer.Size = new System.Drawing.Size(719, 516);
            this.masterSplitContainer.SplitterDistance = 279;
            this.masterSplitContainer.TabIndex = 0;
            // 
            // treeSplitContainer
            // 
            this.treeSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.treeSplitContainer.IsSplitterFixed = true;
            this.treeSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.treeSplitContainer.Name = "treeSplitContainer";
            this.treeSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // treeSplitContainer.Panel1
            // 
            this.treeSplitContainer.Panel1.Controls.Add(this.toolStrip2);
            // 
            // treeSplitContainer.Panel2
            // 
            this.treeSplitContainer.Panel2.Controls.Add(this.treeGroupBox);
            this.treeSplitContainer.Size = new System.Drawing.Size(279, 516);
            this.treeSplitContainer.SplitterDistance = 25;
            this.treeSplitContainer.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hidetoolStripButton1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(279, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "Hide Connection tree";
            // 
            // hidetoolStripButton1
            // 
            this.hidetoolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.hidetoolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hidetoolStripButton1.Image = global::org.ralralor.ma.Properties.Resources.hide;
            this.hidetoolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hidetoolStripButton1.Name = "hidetoolStripButton1";
            this.hidetoolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.hidetoolStripButton1.Text = "Hide Connection Tree";
            this.hidetoolStripButton1.Click += new System.EventHandler(this.hideTreeBtn_Click);
            // 
            // treeGroupBox
            // 
            this.treeGroupBox.Controls.Add(this.toolStripContainer1);
            this.treeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeGroupBox.Location = new System.Drawing.Point(0, 0);
            this.treeGroupBox.Name = "treeGroupBox";
            this.treeGroupBox.Size = new System.Drawing.Size(279, 487);
            this.treeGroupBox.TabIndex = 0;
            this.treeGroupBox.TabStop = false;
            this.treeGroupBox.Text = "Datasets";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.connectionTreeView);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(273, 430);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(273, 468);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // connectionTreeView
            // 
            this.connectionTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionTreeView.Location = new System.Drawing.Point(0, 0);
            this.connectionTreeView.Name = "connectionTreeView";
            this.connectionTreeView.ShowNodeToolTips = true;
            this.connectionTreeView.Size = new System.Drawing.Size(273, 430);
            this.connectionTreeView.TabIndex = 0;
            this.connectionTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.connectionTreeView_BeforeSelect);
            this.connectionTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.connectionTreeView_AfterSelect);
            this.connectionTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.connectionTreeView_NodeMouseClick);
            this.connectionTreeView.Enter += new System.EventHandler(this.connectionTreeView_Enter);
            this.connectionTreeView.Leave += new System.EventHandler(this.connectionTreeView_Leave);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDatasetToolStripButton,
            this.removeDataSetToolStripButton,
            this.cloneButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(273, 38);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // addDatasetToolStripButton
            // 
            this.addDatasetToolStripButton.Enabled = false;
            this.addDatasetToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.addDatasetToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addDatasetToolStripButton.Name = "addDatasetToolStripButton";
            this.addDatasetToolStripButton.Size = new System.Drawing.Size(85, 35);
            this.addDatasetToolStripButton.Text = "Add DataSet";
            this.addDatasetToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // removeDataSetToolStripButton
            // 
            this.removeDataSetToolStripButton.Enabled = false;
            this.removeDataSetToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.remove;
            this.removeDataSetToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeDataSetToolStripButton.Name = "removeDataSetToolStripButton";
            this.removeDataSetToolStripButton.Size = new System.Drawing.Size(97, 35);
            this.removeDataSetToolStripButton.Text = "Remove DataSet";
            this.removeDataSetToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.removeDataSetToolStripButton.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // cloneButton
            // 
            this.cloneButton.Enabled = false;
            this.cloneButton.Image = global::org.ralralor.ma.Properties.Resources.add;
            this.cloneButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cloneButton.Name = "cloneButton";
            this.cloneButton.Size = new System.Drawing.Size(85, 35);
            this.cloneButton.Text = "Clone DataSet";
            this.cloneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cloneButton.Click += new System.EventHandler(this.cloneButton_Click);
            // 
            // datasetSplitContainer
            // 
            this.datasetSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datasetSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.datasetSplitContainer.IsSplitterFixed = true;
            this.datasetSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.datasetSplitContainer.Name = "datasetSplitContainer";
            this.datasetSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // datasetSplitContainer.Panel1
            // 
            this.datasetSplitContainer.Panel1.Controls.Add(this.toolStrip3);
            this.datasetSplitContainer.Size = new System.Drawing.Size(436, 516);
            this.datasetSplitContainer.SplitterDistance = 25;
            this.datasetSplitContainer.TabIndex = 0;
            // 
            // toolStrip3
            // 
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripButton});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(436, 25);
            this.toolStrip3.TabIndex = 3;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // showToolStripButton
            // 
            this.showToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.showToolStripButton.Image = global::org.ralralor.ma.Properties.Resources.show;
            this.showToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showToolStripButton.Name = "showToolStripButton";
            this.showToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.showToolStripButton.Text = "Show Connection Tree";
            this.showToolStripButton.Visible = false;
            this.showToolStripButton.Click += new System.EventHandler(this.showTreeBtn_Click);
            // 
            // connectionBindingSource
            // 
            this.connectionBindingSource.DataMember = "DB_CONNECTION";
            this.connectionBindingSource.DataSource = this.maStoreDataSet;
            // 
            // maStoreDataSet
            // 
            this.maStoreDataSet.DataSetName = "MaStoreDataSet";
            this.maStoreDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // datasetBindingSource
            // 
            this.datasetBindingSource.DataMember = "DATASET";
            this.datasetBindingSource.DataSource = this.maStoreDataSet;
            // 
            // treeMenuStrip
            // 
            this.treeMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newDatasetToolStripMenuItem});
            this.treeMenuStrip.Name = "treeMenuStrip";
            this.treeMenuStrip.Size = new System.Drawing.Size(148, 26);
            // 
            // newDatasetToolStripMenuItem
            // 
            this.newDatasetToolStripMenuItem.Name = "newDatasetToolStripMenuItem";
            this.newDatasetToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.newDatasetToolStripMenuItem.Text = "New Dataset";
            // 
            // fillTablesBackgroundWorker
            // 
            this.fillTablesBackgroundWorker.WorkerReportsProgress = true;
            this.fillTablesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.fillTablesBackgroundWorker_DoWork);
            this.fillTablesBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.fillTablesBackgroundWorker_ProgressChanged);
            this.fillTablesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.fillTablesBackgroundWorker_RunWorkerCompleted);
            // 
            // DataSetTreeUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.masterSplitContainer);
            this.Name = "DataSetTreeUC";
            this.Size = new System.Drawing.Size(719, 516);
            this.Load += new System.EventHandler(this.DataSetTreeUC_Load);
            this.Resize += new System.EventHandler(this.DataSetTreeUC_Resize);
            this.masterSplitContainer.Panel1.ResumeLayout(false);
            this.masterSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.masterSplitContainer)).EndInit();
            this.masterSplitContainer.ResumeLayout(false);
            this.treeSplitContainer.Panel1.ResumeLayout(false);
            this.treeSplitContainer.Panel1.PerformLayout();
            this.treeSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeSplitContainer)).EndInit();
            this.treeSplitContainer.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.treeGroupBox.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.datasetSplitContainer.Panel1.ResumeLayout(false);
            this.datasetSplitContainer.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datasetSplitContainer)).EndInit();
            this.datasetSplitContainer.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datasetBindingSource)).EndInit();
            this.treeMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

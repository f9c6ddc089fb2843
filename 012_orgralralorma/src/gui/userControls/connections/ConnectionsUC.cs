/*
 * Lists DB_CONNECTION rows in a grid bound to one table and opens a DdbConnectionEditUC for the
 * clicked row, or for a new connection. Each action goes ahead only when HasPendingChanges returns
 * false. Remove is enabled only after a row click where SecuritySystem.CanAccess allows it.
 * Removal runs in a transaction that looks up dependencies first; if there are any, it rolls back
 * and shows them instead of deleting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using org.ralralor.ma.gui.Dialogs;
using org.ralralor.ma.helpers;
using org.ralralor.ma.store.maTableAdapters;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.userControls.connections
{
    /// <summary>
    /// DDB Connections panel: the connections to dissemination databases on the left, the editor
    /// of the selected one on the right. A connection that a dataset uses cannot be removed.
    /// </summary>
    public class ConnectionsUC : Base2PanelUC
    {
        /// <summary>
        /// Data source of the grid. FillNavigationControlWithData reloads it, and a removal is
        /// accepted into it or rejected from it.
        /// </summary>
        private readonly MaStoreDataSet.DB_CONNECTIONDataTable _connections = new MaStoreDataSet.DB_CONNECTIONDataTable();
        private ToolStrip toolStrip1;
        private ToolStripButton addToolStripButton;
        private ToolStripButton removeToolStripButton;
        private DataGridView connectionsDataGridView;

        public ConnectionsUC(MainForm mainForm)
            : base(mainForm)
        {
            this.InitializeComponent();
            this.GroupBoxText = "DDB Connections";
            this.StatusProgressBar = 100;
            this.StatusBarText = "Connections panel. You can add, modify, test and remove connections to dissemination databases.";
        }

        protected override void FillNavigationControlWithData()
        {
            // Clearing first makes rows removed from the store since the last load disappear from
            // the grid.
            this._connections.Clear();
            new DB_CONNECTIONTableAdapter().Fill(this._connections);
            this.connectionsDataGridView.ClearSelection();
            // Nothing is selected after a reload, so Remove stays off until a row is clicked.
            this.removeToolStripButton.Enabled = false;
        }

        private MaStoreDataSet.DB_CONNECTIONRow SelectedConnection
        {
            get
            {
                var row = this.connectionsDataGridView.CurrentRow;
                // The grid is bound to a DataTable, so each bound item is a DataRowView over a
                // typed row; returns null when there is no current row.
                return row == null ? null : (MaStoreDataSet.DB_CONNECTIONRow)((DataRowView)row.DataBoundItem).Row;
            }
        }

        private void AddToolStripButtonClick(object sender, EventArgs e)
        {
            if (!this.HasPendingChanges())
            {
                this.connectionsDataGridView.ClearSelection();
                this.removeToolStripButton.Enabled = false;
                // An id of -1 opens the editor on a new connection.
                this.SetDetailsControl(new DdbConnectionEditUC(-1));
            }
        }

        private void ConnectionsDataGridViewCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row.
            if (e.RowIndex < 0 || this.HasPendingChanges())
            {
                return;
            }

            var connection = this.SelectedConnection;
            this.SetDetailsControl(new DdbConnectionEditUC(connection.CONNECTION_ID));
            // The same CanAccess check decides in DdbConnectionEditUC whether an existing
            // connection can be edited.
            this.removeToolStripButton.Enabled = SecuritySystem.CanAccess(connection, ProtectedEntity.Connection);
        }

        private void RemoveToolStripButtonClick(object sender, EventArgs e)
        {
            var connection = this.SelectedConnection;
            // The conditions run left to right, so the question is asked only when a row is
            // selected and nothing is pending.
            if (connection == null || this.HasPendingChanges()
                || MessageBox.Show("Do you want to remove the connection " + connection.NAME + " ?", "Removing connection", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // The dependency lookup and the delete share one transaction; every way out ends
                // it, with rollback on dependencies or on an error and commit on success.
                MaGuiDataAdapterFactory.BeginTransaction();
                var adapter = new DB_CONNECTIONTableAdapter();
                adapter.InitialiseDependencies();
                var dependencies = adapter.GetDependencies(connection.CONNECTION_ID);
                // Any dependency, such as a dataset using this connection, stops the removal; the
                // row is left untouched.
                if (dependencies.Count > 0)
                {
                    MaGuiDataAdapterFactory.RollbackTransaction();
                    using (var dialog = new ShowDependenciesDialog())
                    {
                        dialog.SetDependencies(dependencies);
                        dialog.SetIdentifier("DDB Connection \"" + connection.NAME + "\"");
                        dialog.ShowDialog();
                    }

                    return;
                }

                // Delete only marks the row as Deleted; Update then sends the delete for this
                // single row.
                connection.Delete();
                adapter.Update(new DataRow[] { connection });
                MaGuiDataAdapterFactory.CommitTransaction();
                // After the commit, AcceptChanges drops the deleted row from the table so the grid
                // stops showing it.
                this._connections.AcceptChanges();
                this.ClearDetailsControl();
                this.removeToolStripButton.Enabled = false;
            }
            catch (Exception ex)
            {
                MaGuiDataAdapterFactory.RollbackTransaction();
                // Brings back the row marked Deleted, so after a failure the grid matches the
                // store again.
                this._connections.RejectChanges();
                LogHelper.Write(ex);
                MessageBox.Show("Could not remove the connection. The error was:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.addToolStripButton = new ToolStripButton
            {
                Image = Properties.Resources.add,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "addToolStripButton",
                Text = "Add Connection",
                TextImageRelation = TextImageRelation.ImageAboveText
            };
            this.removeToolStripButton = new ToolStripButton
            {
                Enabled = false,
                Image = Properties.Resources.remove,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "removeToolStripButton",
                Text = "Remove Connection",
                TextImageRelation = TextImageRelation.ImageAboveText
            };
            this.connectionsDataGridView = new DataGridView();
            this.addToolStripButton.Click += new EventHandler(this.AddToolStripButtonClick);
            this.removeToolStripButton.Click += new EventHandler(this.RemoveToolStripButtonClick);
            this.treeGroupBox.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.connectionsDataGridView).BeginInit();
            this.SuspendLayout();

            this.treeGroupBox.Controls.Add(this.connectionsDataGridView);
            this.treeGroupBox.Controls.Add(this.toolStrip1);

            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.addToolStripButton, this.removeToolStripButton });
            this.toolStrip1.Name = "toolStrip1";

            this.connectionsDataGridView.AllowUserToAddRows = false;
            this.connectionsDataGridView.AllowUserToDeleteRows = false;
            this.connectionsDataGridView.AutoGenerateColumns = false;
            this.connectionsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.connectionsDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "NAME", HeaderText = "Name" });
            this.connectionsDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "DB_TYPE", HeaderText = "Type" });
            this.connectionsDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "DB_NAME", HeaderText = "Database" });
            this.connectionsDataGridView.DataSource = this._connections;
            this.connectionsDataGridView.Dock = DockStyle.Fill;
            this.connectionsDataGridView.MultiSelect = false;
            this.connectionsDataGridView.Name = "connectionsDataGridView";
            this.connectionsDataGridView.ReadOnly = true;
            this.connectionsDataGridView.RowHeadersVisible = false;
            this.connectionsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.connectionsDataGridView.CellClick += new DataGridViewCellEventHandler(this.ConnectionsDataGridViewCellClick);

            this.Name = "ConnectionsUC";
            this.treeGroupBox.ResumeLayout(false);
            this.treeGroupBox.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.connectionsDataGridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}

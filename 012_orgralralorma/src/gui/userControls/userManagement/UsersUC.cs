namespace org.ralralor.ma.gui.userControls.userManagement
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Ralralor.Ma.Helpers;
    using org.ralralor.ma.gui.Dialogs;
    using org.ralralor.ma.helpers;
    using org.ralralor.ma.store.maTableAdapters;
    using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

    /// <summary>
    /// The users uc.
    /// </summary>
    public partial class UsersUC : Base2PanelUC
    {
        /// <summary>
        /// The users.
        /// </summary>
        private readonly DataTable users = new DataTable();

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersUC"/> class.
        /// </summary>
        /// <param name="mainForm">
        /// The main form.
        /// </param>
        public UsersUC(MainForm mainForm)
            : base(mainForm)
        {
            this.InitializeComponent();
            this.StatusBarText += "Done";
            this.StatusProgressBar = 100;
            // The designer creates this button disabled; it is enabled only once the panel is
            // built.
            this.addUserToolStripButton.Enabled = true;
            this.GroupBoxText = "Users";
            this.StatusBarText = "Users Panel. You can add/remove/modify Users.";
        }

        /// <summary>
        /// Load data from database.
        /// </summary>
        protected override void FillNavigationControlWithData()
        {
            // Fetch data
            var userAdapter = new MaGuiDataAdapter(true, "MA_USER", "USER_ID");
            // Cleared first so a reload replaces the rows instead of adding to them. This same
            // table stays bound to the grid and is what RemoveUser updates.
            this.users.Clear();
            userAdapter.Fill(this.users);
            this.dgvUsers.DataSource = this.users;
            // Mono raises DataBindingComplete only when DataSource changes, not when this bound table is refilled.
            this.dgvUsers_DataBindingComplete(this.dgvUsers, null);
        }
        

        /// <summary>
        /// The add user tool strip button_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void addUserToolStripButton_Click(object sender, EventArgs e)
        {
            // Leaves the open detail panel in place while HasPendingChanges reports unsaved edits.
            if (this.HasPendingChanges())
            {
                return;
            }

            // No grid row stays highlighted while the new-user form is shown.
            this.dgvUsers.ClearSelection();
            UserEditUC userEditUC = new UserEditUC(this, null);
            this.SetDetailsControl(userEditUC);
        }

        /// <summary>
        /// The dgv users_ cell click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void dgvUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.HasPendingChanges())
            {
                // The selection is cleared so the highlighted row still matches the detail panel
                // that stays open.
                this.dgvUsers.ClearSelection();
                return;
            }

            // Header clicks give an index of -1 and open nothing.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // Get the data row that was bound to the datagridrow
                var row = ((DataRowView)this.dgvUsers.Rows[e.RowIndex].DataBoundItem).Row;
                // UserEditUC reloads the user from the database by USER_ID, so it edits its own
                // copy, not this grid row.
                UserEditUC userEditUC = new UserEditUC(this, row);
                this.SetDetailsControl(userEditUC);

                // Disable remove for Admin
                if ((row["USERNAME"]).ToString() != "admin")
                {
                    // The "admin" user can never be removed from here; the exact, case-sensitive
                    // name match decides.
                    this.removeUserToolStripButton.Enabled = true;
                }
                else
                {
                    // Cannot remove admin user
                    this.removeUserToolStripButton.Enabled = false;
                }

                // Keep the data row in the tag
                this.removeUserToolStripButton.Tag = row;

                // Same with context menus
                if ((row["USERNAME"]).ToString() != "admin")
                {
                    this.removeToolStripMenuItem.Enabled = true;
                }
                else
                {
                    // Cannot remove admin user
                    this.removeToolStripMenuItem.Enabled = false;
                }

                // The remove handlers read the row to delete from these Tags, not from the grid
                // selection.
                this.removeToolStripMenuItem.Tag = row;
            }
        }

        /// <summary>
        /// The dgv users_ data binding complete.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void dgvUsers_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Clear selection, so that there is no remembering of the previous one
            this.dgvUsers.ClearSelection();

            // Disable remove buttons
            this.removeUserToolStripButton.Enabled = false;
            // After every rebind nothing is selected, so removal stays off until a row is clicked
            // again.
            this.removeToolStripMenuItem.Enabled = false;

            // Hide columns that shouldn't be shown ...
            this.dgvUsers.Columns["USER_ID"].Visible = false;
            this.dgvUsers.Columns["PASSWORD"].Visible = false;
            this.dgvUsers.Columns["USERNAME"].HeaderText = @"Username";
            this.dgvUsers.Columns["USER_TYPE"].Visible = false;

            // ... and create human readable column for user type
            if (this.dgvUsers.Columns["USERTYPE"] == null)
            {
                // DataBindingComplete fires on every rebind, so the unbound column is added only
                // once, but its values are refilled each time.
                var userTypeColumn = new DataGridViewColumn(this.dgvUsers.Columns["USERNAME"].CellTemplate);
                userTypeColumn.Name = "USERTYPE";
                userTypeColumn.HeaderText = @"User Type";
                this.dgvUsers.Columns.Add(userTypeColumn);
            }
            foreach (DataGridViewRow row in this.dgvUsers.Rows)
            {
                // A USER_TYPE value with no matching UserTypes member gives null, which shows an
                // empty cell.
                row.Cells["USERTYPE"].Value = Enum.GetName(typeof(UserTypes), row.Cells["USER_TYPE"].Value);
            }
        }

        /// <summary>
        /// The removeToolStripMenuItem_Click event handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow row = (DataRow)((ToolStripMenuItem)sender).Tag;
            this.RemoveUser(row);
        }

        /// <summary>
        /// Remove the user from the database and updates the datagridview.
        /// </summary>
        /// <param name="row">
        /// The user to remove
        /// </param>
        private void RemoveUser(DataRow row)
        {
            string username = row["USERNAME"] as string;

            // Check if Ok with user
            if (MessageBox.Show(@"Do you want to remove user " + username + " ?", @"Removing user", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                try
                {                    
                    // Start transaction
                    MaGuiDataAdapterFactory.BeginTransaction();

                    var userDependenciesAdapter = new MA_USERTableAdapter();

                    // Get dependencies (Connections and Datasets)
                    userDependenciesAdapter.InitialiseDependencies();
                    // The dependency lookup runs inside the transaction that the delete would use.
                    var dependencies = userDependenciesAdapter.GetDependencies((long)row["USER_ID"]);

                    // Check if user has dependencies
                    if (dependencies.Count > 0)
                    {
                        // With dependencies the user is not deleted; the dialog lists what still
                        // refers to it.
                        var showDependenciesDialog = new ShowDependenciesDialog();
                        
                        // Set dialog dependencies
                        showDependenciesDialog.SetDependencies(dependencies);
                        showDependenciesDialog.SetIdentifier("User \"" + username + "\"");

                        showDependenciesDialog.ShowDialog();

                        MaGuiDataAdapterFactory.Connection.Close();
                    }
                    else
                    {
                        // Remove row from dataset
                        row.Delete();

                        // Update users database
                        userDependenciesAdapter.Update(this.users);
                        // Committed only after the MA_USER update has succeeded.
                        MaGuiDataAdapterFactory.CommitTransaction();

                        // clear detail panel and groupBox operation buttons of the previously selected object
                        this.ClearDetailsControl();
                        this.removeUserToolStripButton.Enabled = false;
                        this.removeToolStripMenuItem.Enabled = false;
                        this.dgvUsers.ClearSelection();
                    }
                }
                catch (Exception ex)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        // This rejects every pending change in the table, which brings the deleted
                        // row back into the grid.
                        row.Table.RejectChanges();
                    }

                    MaGuiDataAdapterFactory.RollbackTransaction();
                    MessageBox.Show(@"Cannot remove user " + row["USERNAME"] + @". Please remove any datasets, mapping sets, or connections that this user created first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LogHelper.Write(ex);
                }
            }
        }

        /// <summary>
        /// The remove user tool strip button_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void removeUserToolStripButton_Click(object sender, EventArgs e)
        {
            // Same guard as adding: no removal while the detail panel holds unsaved edits.
            if (this.HasPendingChanges())
            {
                return;
            }

            // get the data row we sent using tag property
            DataRow row = (DataRow)((ToolStripItem)sender).Tag;
            this.RemoveUser(row);
        }
    }
}

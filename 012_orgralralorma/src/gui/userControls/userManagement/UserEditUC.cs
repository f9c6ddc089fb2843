using System;

namespace org.ralralor.ma.gui.userControls.userManagement
{
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using log4net;

    using org.ralralor.ma.helpers;
    using org.ralralor.ma.store.maTableAdapters;

    public partial class UserEditUC : UserControl , IDetailForm
    {
        /// <summary>
        /// The _log.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(UserEditUC));

        /// <summary>
        /// The parent uc.
        /// </summary>
        private readonly UsersUC parentUC;

        /// <summary>
        /// The user row.
        /// </summary>
        private readonly DataRow userRow;

        /// <summary>
        /// The user table.
        /// </summary>
        private readonly DataTable userTable;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserEditUC"/> class.
        /// </summary>
        public UserEditUC()
        {
            this.InitializeComponent();
        }
        

        /// <summary>
        /// Initializes a new instance of the <see cref="UserEditUC"/> class.
        /// </summary>
        /// <param name="userUC">
        /// The user uc.
        /// </param>
        /// <param name="dataRow">
        /// The data row.
        /// </param>
        public UserEditUC(
            UsersUC userUC,
            DataRow dataRow)
            : this()
        {
            this.parentUC = userUC;

            // Create a new collection of userType enum values for the combo. 
            var usertypes = new List<NameValue>();            
            foreach (UserTypes usertype in Enum.GetValues(typeof(UserTypes)))
            {
                var userTypeNameValue = new NameValue
                    {
                        Name = Enum.GetName(typeof(UserTypes), usertype), 
                        Value = (int)usertype
                    };
                usertypes.Add(userTypeNameValue);
            }

            this.cmbUserType.DataSource = usertypes;
            this.cmbUserType.DisplayMember = "Name";
            this.cmbUserType.ValueMember = "Value";

            this.userTable = new DataTable();
            // The same adapter shape is used by Save and ValidateUserName: table MA_USER keyed on
            // USER_ID.
            var userAdapter = new MaGuiDataAdapter(true, "MA_USER", "USER_ID");
            if (dataRow != null)
            {                
                userAdapter.FillByPK(this.userTable, DbType.Int64, dataRow["USER_ID"]);

                // Check if user was found in the database (not found with PK = -1)
                if (this.userTable.Rows.Count <= 0)
                {
                    // If the row is no longer in MA_USER, the constructor throws rather than
                    // binding the form to an empty row.
                    throw new Exception("User cannot be found in the database.");                    
                }

                this.userRow = this.userTable.Rows[0];
                this.txtUsername.Text = this.userRow["USERNAME"].ToString();
                // The stored hash is kept as is; Save writes PasswordHash back, so an untouched
                // password is saved unchanged.
                this.PasswordHash = this.userRow["PASSWORD"].ToString();
                // Parsed to int to match the int Value of the combo items, so the right user type
                // is selected.
                this.cmbUserType.SelectedValue = int.Parse(this.userRow["USER_TYPE"].ToString());
                this.categoriesUC1.EntityId = (long)this.userRow["USER_ID"];

                if (parentUC != null)
                {
                    parentUC.StatusBarText = string.Format("Modifying {0} user.", dataRow["USERNAME"]);
                }

                // The comparison is exact and case-sensitive: only the user named "admin" gets its
                // name and type locked.
                if (this.txtUsername.Text == "admin")
                {
                    this.txtUsername.Enabled = false;
                    this.cmbUserType.Enabled = false;
                }
            }
            else
            {
                // The -1 key matches no row, so this only loads the MA_USER columns that NewRow
                // needs.
                userAdapter.FillByPK(this.userTable, (long)-1);
                this.userRow = this.userTable.NewRow();
                // The new row is in Added state, so Cancel's RejectChanges drops it from the
                // table.
                this.userTable.Rows.Add(this.userRow);
                this.categoriesUC1.EntityId = -1;

                if (parentUC != null)
                {
                    parentUC.StatusBarText = "Editing new user. ";
                }
            }

            // Runs after PasswordHash is set, so an existing user gets "Reset Password" and a new
            // one gets "Set Password".
            this.changePasswordBtnText();

            // Check if user is not Administrator, and disable usertype and username field if so.
            if (SecuritySystem.UserType != UserTypes.Administrator)
            {
                this.cmbUserType.Enabled = false;
                this.txtUsername.Enabled = false;
            }
        }
        

        #region Public Properties

        /// <summary>
        /// Gets or sets hash generated from the current password
        ///  This is used to save the hash on the database.
        /// </summary>
        public string PasswordHash { get; set; }

        #endregion

        /// <summary>
        /// The _cancel.
        /// </summary>
        public void Cancel()
        {
            if (this.userRow != null)
            {
                // Restores the values last accepted from the database; PasswordHash itself is left
                // as is.
                userRow.RejectChanges();
            }
        }
        
        public event DataChangedEventHandler Changed;

        /// <summary>
        /// The save.
        /// </summary>
        public bool Save()
        {
            bool success = true;
            // validate username uniqueness and then save
            if (this.ValidateUserName())
            {
                if (parentUC != null)
                {
                    ((MainForm)parentUC.ParentForm).StartProgressBarWithRefresh(string.Format("Saving {0} user... ", this.txtUsername.Text));
                }

                // refresh the mainForm
                this.ParentForm.Refresh();
                // One transaction covers the MA_USER row and the category/dataflow links, so a
                // failure in either rolls back both.
                MaGuiDataAdapterFactory.BeginTransaction();
                try
                {                    
                    this.userRow["USERNAME"] = this.txtUsername.Text;
                    this.userRow["PASSWORD"] = this.PasswordHash;                    
                    this.userRow["USER_TYPE"] = this.cmbUserType.SelectedValue;
                    
                    // update the changes
                    var adapter = new MaGuiDataAdapter(true, "MA_USER", "USER_ID");
                    // The user row has to be written before categoriesUC1.Save, which reads
                    // USER_ID from it.
                    adapter.Update(this.userTable);
                    if (this.parentUC != null)
                    {
                        parentUC.StatusBarText += "Success";
                    }

                    // Now update the Datasources
                    this.categoriesUC1.Save((long)this.userRow["USER_ID"]);
                    MaGuiDataAdapterFactory.CommitTransaction();
                    // Changes are accepted only after the commit; on failure the row keeps its
                    // pending edits, so Cancel can still revert them.
                    userTable.AcceptChanges();
                }
                catch (Exception ex)
                {
                    MaGuiDataAdapterFactory.RollbackTransaction();
                    MessageBox.Show(@"Error while saving User:"
                                  + "\r\n" + ex.Message, "Application error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    _log.Error(@"Error while saving User:" + "\r\n", ex);
                    // Save then reports false, and the edited values stay in the form.
                    success = false;
                    if (parentUC != null)
                    {
                        parentUC.StatusBarText += "Error";
                    }
                }
                finally
                {                    
                    this.ParentForm.Cursor = Cursors.Default;
                    if (parentUC != null)
                    {
                        ((MainForm)parentUC.ParentForm).StopProgressBar();
                    }
                }
            }
            else
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Called when the reset password button is clicked.
        /// Opens the Reset password dialog to reset the user's password
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnResetPassword_Click(object sender, EventArgs e)
        {
            ResetPassword dialog = new ResetPassword();
            dialog.PasswordHash = PasswordHash;
            long userId = 0;
            // A new user has no USER_ID yet: DBNull gives "", TryParse fails, and the dialog gets
            // 0.
            long.TryParse(this.userRow["USER_ID"].ToString(), out userId);
            dialog.UserID = userId;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.PasswordHash = dialog.PasswordHash;
                // The row is updated too, so the new hash is part of the pending changes that
                // Cancel can reject.
                this.userRow["PASSWORD"] = dialog.PasswordHash;
                this.OnChange();

                this.changePasswordBtnText();
            }
        }

        /// <summary>
        /// Called when [changed].
        /// </summary>
        /// <param name="source"></param>
        private void categoriesUC1_Changed(object source)
        {
            this.OnChange();
        }

        /// <summary>
        /// Change the text of the password button based on 
        /// whether a password has been created or not.
        /// </summary>
        private void changePasswordBtnText()
        {
            if (string.IsNullOrEmpty(PasswordHash))
            {
                this.btnResetPassword.Text = @"Set Password";
            }
            else
            {
                this.btnResetPassword.Text = @"Reset Password";
            }
        }

        /// <summary>
        /// The cmb user type_ text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void cmbUserType_TextChanged(object sender, EventArgs e)
        {
            this.OnChange();
        }

        /// <summary>
        /// Raise the Changed event
        /// </summary>
        private void OnChange()
        {
            // The check covers the case where no panel has subscribed.
            if (this.Changed != null)
            {
                this.Changed(this);
            }
        }

        /// <summary>
        /// The txt username_ text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void txtUsername_TextChanged(object sender, EventArgs e)
        {
            this.OnChange();
        }

        /// <summary>
        /// Validate Username not already in use, if it's not empty
        /// </summary>
        /// <returns>
        /// The validate user name.
        /// </returns>
        private bool ValidateUserName()
        {
            // Validate Username                    
            if (this.txtUsername.Text == string.Empty)
            {
                // Only an exactly empty name is refused; a name made of spaces goes on to the
                // uniqueness check.
                MessageBox.Show(@"You cannot leave an empty value on the Username field.");
                return false;
            }

            // Check that the username is unique
            var ma = new MaGuiDataAdapter(true, "MA_USER", "USER_ID");
            var users = new DataTable();
            // All users are loaded, and the duplicate search runs in memory on this copy.
            ma.Fill(users);
            // Quotes are doubled so the name stays a single Select literal, e.g. O'Brien becomes
            // 'O''Brien'. A new user with an empty USER_ID is compared against -1, so every
            // existing row counts.
            if (users.Select("USERNAME = '" + this.txtUsername.Text.Replace("'", "''")
                + "' AND USER_ID <> " + (this.userRow["USER_ID"].ToString() == string.Empty ? "-1" : this.userRow["USER_ID"].ToString())).Length !=0)
            {
                MessageBox.Show(@"User with the same username already exists.");
                this.txtUsername.Focus();
                return false;
            }

            return true;
        }
    }
}

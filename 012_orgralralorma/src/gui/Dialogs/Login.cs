/*
 * Checks a user name and password against MA_USER. On a match it stores the user's id and type in
 * SecuritySystem and returns OK. Otherwise it shows an error and keeps the dialog open for another
 * try.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using org.ralralor.ma.Controller;
using org.ralralor.ma.helpers;
using org.ralralor.ma.store.maTableAdapters;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Asks for a user name and password and checks them against MA_USER. On success the user
    /// becomes SecuritySystem's current user and the dialog returns OK.
    /// </summary>
    public class Login : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        private Label usernameLabel;
        private Label passwordLabel;
        private TextBox usernameTextBox;
        private TextBox passwordTextBox;
        private Button okButton;
        private Button cancelButton;

        public Login()
        {
            this.InitializeComponent();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Reading the connection registers the store with the table adapters, again after a
            // change of store.
            var connection = MappingStoreDbManager.Connection;
            // Every row with this exact user name is fetched. The name is not trimmed before the
            // lookup.
            var users = new DataTable();
            var parameters = new List<MaGuiParameter> { new MaGuiParameter("username", DbType.AnsiString, this.usernameTextBox.Text) };
            MaGuiDataAdapter.GetDataAdapterForCustomFillMethod(
                "SELECT USER_ID, PASSWORD, USER_TYPE FROM MA_USER WHERE USERNAME = @username", parameters).Fill(users);

            // An empty password is stored as an empty string, not as a hash.
            string hash = this.passwordTextBox.Text.Length == 0 ? string.Empty : SecuritySystem.GetPasswordHash(this.passwordTextBox.Text);
            // The first row whose password matches logs in, so duplicate user names with different
            // passwords each still work.
            foreach (DataRow row in users.Rows)
            {
                // A NULL PASSWORD is compared as an empty string, so it matches an empty password.
                if ((row["PASSWORD"] as string ?? string.Empty) == hash)
                {
                    // The user's id and type are set only on a match, and before OK closes the
                    // dialog.
                    SecuritySystem.UserID = Convert.ToInt64(row["USER_ID"]);
                    SecuritySystem.UserType = (UserTypes)Convert.ToInt32(row["USER_TYPE"]);
                    this.DialogResult = DialogResult.OK;
                    return;
                }
            }

            // The password is selected so the user can type over it at once.
            MessageBox.Show("Invalid user name or password.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.passwordTextBox.SelectAll();
            this.passwordTextBox.Focus();
        }

        private void InitializeComponent()
        {
            this.usernameLabel = new Label { Location = new Point(12, 18), Size = new Size(70, 13), Text = "User name" };
            this.passwordLabel = new Label { Location = new Point(12, 48), Size = new Size(70, 13), Text = "Password" };
            this.usernameTextBox = new TextBox { Location = new Point(88, 15), Name = "usernameTextBox", Size = new Size(180, 20), TabIndex = 0 };
            this.passwordTextBox = new TextBox { Location = new Point(88, 45), Name = "passwordTextBox", Size = new Size(180, 20), TabIndex = 1, UseSystemPasswordChar = true };
            this.okButton = new Button { Location = new Point(112, 80), Name = "okButton", Size = new Size(75, 23), TabIndex = 2, Text = "Login" };
            this.cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(193, 80), Name = "cancelButton", Size = new Size(75, 23), TabIndex = 3, Text = "Cancel" };
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.SuspendLayout();

            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 116);
            this.Controls.AddRange(new Control[] { this.usernameLabel, this.usernameTextBox, this.passwordLabel, this.passwordTextBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Mapping Assistant Login";
            this.ResumeLayout(false);
        }
    }
}

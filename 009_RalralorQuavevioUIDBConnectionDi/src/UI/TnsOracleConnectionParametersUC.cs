/*
 * Provides an Oracle connection editor with text boxes for a TNS alias, a user ID and a password.
 * Each box's TextChanged handler passes the edited box to the base OnChange. Settings reads the
 * boxes, SetSettings fills them, and ValidateForm checks the required fields.
 */
using System.Collections.Generic;

namespace Ralralor.Quavevio.UI.DBConnectionDialog.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Ralralor.Quavevio.UI.DBConnectionDialog.Properties;

    internal class TnsOracleConnectionParametersUC : BaseConnectionUC, IConnectionForm
    {
        private IContainer components;

        private TextBox userIdtextBox;

        private Label label7;

        private TextBox databaseTextBox;

        private Label label5;

        private Label label4;

        private TextBox passwordTextBox;

        private ToolTip toolTip1;

        public TnsOracleConnectionParametersUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A new dictionary is built on every read, so editing the returned dictionary does not
        /// change the text boxes.
        /// </summary>
        public override IDictionary<string, object> Settings
        {
            get
            {
                var settings = new Dictionary<string, object>
                        {
                            { "DATA SOURCE", this.databaseTextBox.Text },
                            { "User ID", this.userIdtextBox.Text },
                            { "Password", this.passwordTextBox.Text }
                        };
                return settings;
            }
        }

        public void SetSettings(IDictionary<string, object> settings)
        {
            this.databaseTextBox.Text = settings.GetValue(Resources.OracleDataSource);
            this.userIdtextBox.Text = settings.GetValue(Resources.OracleUserID);
            this.passwordTextBox.Text = settings.GetValue(Resources.OraclePassword);
        }

        public bool ValidateForm()
        {
            // Only the alias and user ID are required, so a blank password still passes: with the
            // alias and user ID filled in and the password empty, this returns true.
            if (string.IsNullOrEmpty(this.databaseTextBox.Text) || string.IsNullOrEmpty(this.userIdtextBox.Text))
            {
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns toolTip1, so disposing it also disposes the tooltip.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void DatabaseTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        private void PasswordTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        private void UserIdtextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        /// <summary>
        /// Layout stays suspended while all six controls are created, placed and added, and resumes
        /// only at the end; the tooltip text comes from this control's resource file, while the
        /// label texts come from Resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(TnsOracleConnectionParametersUC));
            this.userIdtextBox = new TextBox();
            this.label7 = new Label();
            this.databaseTextBox = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.passwordTextBox = new TextBox();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();

            // userIdtextBox
            this.userIdtextBox.Location = new Point(170, 57);
            this.userIdtextBox.MaxLength = 50;
            this.userIdtextBox.Name = "userIdtextBox";
            this.userIdtextBox.Size = new Size(219, 20);
            this.userIdtextBox.TabIndex = 31;
            this.userIdtextBox.TextChanged += this.UserIdtextBoxTextChanged;

            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(13, 64);
            this.label7.Name = "label7";
            this.label7.Size = new Size(41, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = Resources.User_Id;

            // databaseTextBox
            this.databaseTextBox.Location = new Point(170, 21);
            this.databaseTextBox.MaxLength = 1000;
            this.databaseTextBox.Name = "databaseTextBox";
            this.databaseTextBox.Size = new Size(219, 20);
            this.databaseTextBox.TabIndex = 29;
            this.toolTip1.SetToolTip(this.databaseTextBox, resources.GetString("databaseTextBox.ToolTip"));
            this.databaseTextBox.TextChanged += this.DatabaseTextBoxTextChanged;

            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new Point(13, 21);
            this.label5.Name = "label5";
            this.label5.Size = new Size(54, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = Resources.TNS_Alias;

            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(13, 86);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = Resources.Password;

            // passwordTextBox
            this.passwordTextBox.Location = new Point(170, 83);
            this.passwordTextBox.MaxLength = 50;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new Size(219, 20);
            this.passwordTextBox.TabIndex = 32;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += this.PasswordTextBoxTextChanged;

            // toolTip1
            this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = Resources.TNS_Alias;

            // TnsOracleConnectionParametersUC
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.userIdtextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.databaseTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.passwordTextBox);
            this.Name = "TnsOracleConnectionParametersUC";
            this.Size = new Size(465, 126);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

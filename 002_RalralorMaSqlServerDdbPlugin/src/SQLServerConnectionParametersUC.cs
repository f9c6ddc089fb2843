/*
 * A WinForms control that edits SQL Server connection settings and moves them between its text
 * boxes, a ConnectionEntity and a settings dictionary keyed by ADO.NET connection-string keywords.
 * LoadConnectionRow fills the fields from an entity and keeps it, and ChangeConnectionRow later
 * writes the edited values back into that same entity and rebuilds its JDBC string, so
 * LoadConnectionRow must run first. GetSettings and SetSettings carry the server and port as one
 * "server,port" Data Source value and split it again. Every edit raises Changed with a fresh
 * GetSettings snapshot, and ValidateForm reports whether the fields required for a connection are
 * filled.
 */
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Sri.MappingStoreRetrieval.Model;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;
using Ralralor.Sri.Utils.Helper;
using Ralralor.Sri.Utils.Manager;

namespace Ralralor.Ma.SqlServerDdbPlugin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// The SQL server connection parameters UC.
    /// </summary>
    public class SQLServerConnectionParametersUC : UserControl, IConnectionParameters
    {
        /// <summary>
        /// The connection row.
        /// </summary>
        private ConnectionEntity _connectionRow;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The port masked text box.
        /// </summary>
        private MaskedTextBox portMaskedTextBox;

        /// <summary>
        /// The label 10.
        /// </summary>
        private Label label10;

        /// <summary>
        /// The label 9.
        /// </summary>
        private Label label9;

        /// <summary>
        /// The label 8.
        /// </summary>
        private Label label8;

        /// <summary>
        /// The user idtext box.
        /// </summary>
        private TextBox userIdtextBox;

        /// <summary>
        /// The trusted connection check box.
        /// </summary>
        private CheckBox trustedConnectionCheckBox;

        /// <summary>
        /// The label 7.
        /// </summary>
        private Label label7;

        /// <summary>
        /// The database text box.
        /// </summary>
        private TextBox databaseTextBox;

        /// <summary>
        /// The label 6.
        /// </summary>
        private Label label6;

        /// <summary>
        /// The label 5.
        /// </summary>
        private Label label5;

        /// <summary>
        /// The label 4.
        /// </summary>
        private Label label4;

        /// <summary>
        /// The data souce text box.
        /// </summary>
        private TextBox dataSouceTextBox;

        /// <summary>
        /// The password text box.
        /// </summary>
        private TextBox passwordTextBox;

        /// <summary>
        /// The owner text box.
        /// </summary>
        private TextBox ownerTextBox;

        /// <summary>
        /// The label 2.
        /// </summary>
        private Label label2;

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLServerConnectionParametersUC"/> class.
        /// </summary>
        public SQLServerConnectionParametersUC()
        {
            // All control fields are null until this runs, and every other member reads them
            // without checks, so it must stay the first step of construction.
            this.InitializeComponent();
        }

        /// <summary>
        /// The changed event.
        /// </summary>
        public event ChangedEventHandler Changed;

        #region Implement IConnectionParameters

        /// <summary>
        /// Changes the connection row.
        /// </summary>
        public void ChangeConnectionRow()
        {
            // Writes into the entity kept by LoadConnectionRow, so calling this before a load
            // throws a NullReferenceException. The owner box is hidden and disabled, so its text
            // is whatever the last load put there.
            _connectionRow.DBOwner = this.ownerTextBox.Text;
            _connectionRow.DBPassword = this.passwordTextBox.Text;
            _connectionRow.DBUser = this.userIdtextBox.Text;

            // The mask "00000" admits only digits, at most five, so a filled box parses to 0
            // through 99999.
            if (!string.IsNullOrEmpty(this.portMaskedTextBox.Text))
            {
                // For example, "1433" becomes 1433; InvariantCulture keeps parsing independent of
                // the user's locale.
                _connectionRow.DBPort = Convert.ToInt32(this.portMaskedTextBox.Text, CultureInfo.InvariantCulture);
            }
            else
            {
                // An empty box stores 0, which BuildJdbcString and LoadConnectionRow both treat as
                // "no port given".
                _connectionRow.DBPort = 0;
            }

            _connectionRow.DBName = this.databaseTextBox.Text;
            _connectionRow.DBServer = this.dataSouceTextBox.Text;
            // Must come after the field writes above, because the JDBC string is built from the
            // values just stored. The trusted-connection checkbox is not written to the entity;
            // the JDBC integrated-security flag comes only from the entity's ADO string.
            _connectionRow.JdbcConnectionString = BuildJdbcString(_connectionRow);
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns>
        /// the settings.
        /// </returns>
        public Dictionary<string, object> GetSettings()
        {
            var result = new Dictionary<string, object>();
            // A port of "0" counts as no port, matching the 0 stored by ChangeConnectionRow, so
            // the data source is not given a ",0" suffix.
            if (!string.IsNullOrEmpty(this.portMaskedTextBox.Text) && !this.portMaskedTextBox.Text.Equals("0"))
            {
                // For example, server "db01" and port "1433" give "db01,1433", the form
                // SetSettings splits on the comma.
                result.Add("Data Source", this.dataSouceTextBox.Text + "," + this.portMaskedTextBox.Text);
            }
            else
            {
                result.Add("Data Source", this.dataSouceTextBox.Text);
            }

            result.Add("Initial Catalog", this.databaseTextBox.Text);
            result.Add("User ID", this.userIdtextBox.Text);
            result.Add("Password", this.passwordTextBox.Text);
            // Stored as a bool, which SetSettings reads back with Convert.ToBoolean.
            result.Add("Integrated Security", this.trustedConnectionCheckBox.Checked);
            return result;
        }

        /// <summary>
        /// Loads the connection row.
        /// </summary>
        /// <param name="connectionRow">
        /// The connection row.
        /// </param>
        public void LoadConnectionRow(ConnectionEntity connectionRow)
        {
            _connectionRow = connectionRow;
            _connectionRow = connectionRow;
            // Null entity values leave the current box text in place, so values from an earlier
            // load or edit can survive.
            if (connectionRow.DBOwner != null)
            {
                this.ownerTextBox.Text = connectionRow.DBOwner;
            }

            if (connectionRow.DBPassword != null)
            {
                this.passwordTextBox.Text = connectionRow.DBPassword;
            }

            if (connectionRow.DBUser != null)
            {
                this.userIdtextBox.Text = connectionRow.DBUser;
            }

            // A port of 0 or less leaves the port box unchanged rather than clearing it.
            if (connectionRow.DBPort > 0)
            {
                this.portMaskedTextBox.Text = connectionRow.DBPort.ToString(CultureInfo.InvariantCulture);
            }

            // Each Text assignment here fires the matching TextChanged handler, so loading raises
            // Changed once per field that changes.
            this.databaseTextBox.Text = connectionRow.DBName;
            if (connectionRow.DBServer != null)
            {
                this.dataSouceTextBox.Text = connectionRow.DBServer;
            }

            // The trusted checkbox is only ever set to true here; it is never cleared, so a
            // previously checked box stays checked when the new string lacks the keyword.
            if (connectionRow.AdoConnectionString != null)
            {
                var providerName = DatabaseType.GetProviderName("SqlServer");
                try
                {
                    // The provider's builder parses the stored ADO string; an unregistered
                    // provider or a malformed string throws and ends up in the catch below,
                    // leaving the checkbox as it was.
                    var dbConnectionStringBuilder = DbProviderFactories.GetFactory(providerName).CreateConnectionStringBuilder();
                    dbConnectionStringBuilder.ConnectionString = connectionRow.AdoConnectionString;
                    object integratedSecurity;
                    if (dbConnectionStringBuilder.TryGetValue("Integrated Security", out integratedSecurity))
                    {
                        // The value is tested through its text form, so a bool true ("True") and
                        // strings such as "yes" or "true" all match case-insensitively; other
                        // values leave the box untouched.
                        var s = Convert.ToString(integratedSecurity);
                        if (s.StartsWith("yes", StringComparison.InvariantCultureIgnoreCase) || s.StartsWith("true", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.trustedConnectionCheckBox.Checked = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The error is only shown, not rethrown, so the load still completes with the
                    // text fields already filled.
                    MessageBox.Show(e.Message + "\r\n" + "Please check if the .NET drivers for " + providerName + " are installed", "Error");
                }
            }
        }

        /// <summary>
        /// Sets the settings.
        /// </summary>
        /// <param name="settings">
        /// The settings.
        /// </param>
        public void SetSettings(Dictionary<string, object> settings)
        {
            // The Dictionary indexer throws KeyNotFoundException if any of the five keys written
            // by GetSettings is absent.
            var dataSource = settings["Data Source"].ToString();
            var parts = dataSource.Split(',');
            // "db01,1433" becomes server "db01" and port "1433"; anything after a second comma is
            // ignored.
            if (parts.Length > 1)
            {
                this.dataSouceTextBox.Text = parts[0].Trim();
                this.portMaskedTextBox.Text = parts[1].Trim();
            }
            else
            {
                this.dataSouceTextBox.Text = dataSource;
                // Clears the port so a port from earlier input does not linger when the data
                // source carries none.
                this.portMaskedTextBox.Text = string.Empty;
            }

            this.databaseTextBox.Text = settings["Initial Catalog"].ToString();
            this.userIdtextBox.Text = settings["User ID"].ToString();
            this.passwordTextBox.Text = settings["Password"].ToString();
            this.trustedConnectionCheckBox.Checked = Convert.ToBoolean(settings["Integrated Security"]);
        }

        /// <summary>
        /// Validates the form.
        /// </summary>
        /// <returns>
        /// if the form is valid
        /// </returns>
        public bool ValidateForm()
        {
            // Server and database are always required; a user id is required only without Windows
            // authentication, and the password may be empty in either case.
            if (string.IsNullOrEmpty(this.databaseTextBox.Text) || string.IsNullOrEmpty(this.dataSouceTextBox.Text)
                ||
                (!this.trustedConnectionCheckBox.Checked && string.IsNullOrEmpty(this.userIdtextBox.Text)))
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Builds a jdbc connection string.
        /// </summary>
        /// <param name="connectionRow">
        /// The connection row.
        /// </param>
        /// <returns>
        /// a jdbc connection string.
        /// </returns>
        private static string BuildJdbcString(ConnectionEntity connectionRow)
        {
            // jdbc:sqlserver://[serverName[\instanceName][:portNumber]][;property=value[;property=value]]
            string port = string.Empty;
            // Only a positive port is added, as ":1433"; otherwise the JDBC form without a port is
            // produced.
            if (connectionRow.DBPort > 0)
            {
                port = ":" + connectionRow.DBPort;
            }

            var jdbc = "jdbc:";

            jdbc += "sqlserver://" + connectionRow.DBServer;
            jdbc += port;
            jdbc += ";databaseName=" + connectionRow.DBName;
            // User and password are added together and only when a user id is present; the
            // password is written as stored, even if empty.
            if (!string.IsNullOrEmpty(connectionRow.DBUser))
            {
                jdbc += ";user=" + connectionRow.DBUser + ";password=" + connectionRow.DBPassword + ";";
            }

            // The test lower-cases the ADO string and looks for the exact text "integrated
            // security=true", so spacing around "=" or other true-like values such as "yes" do not
            // match.
            if (connectionRow.AdoConnectionString != null && connectionRow.AdoConnectionString.ToLowerInvariant().Contains("integrated security=true"))
            {
                jdbc += ";integratedSecurity=true;";
            }

            return jdbc;
        }

        /// <summary>
        /// The database text box text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DatabaseTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        /// <summary>
        /// The data souce text box text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DataSouceTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        /// <summary>
        /// The on change.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        private void OnChange(object sender)
        {
            // Skips raising the event when nothing has subscribed, which would otherwise throw a
            // NullReferenceException.
            if (this.Changed != null)
            {
                // Each change sends the whole current settings dictionary, not only the edited
                // field.
                this.Changed(sender, this.GetSettings());
            }
        }

        /// <summary>
        /// The owner text box text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OwnerTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        /// <summary>
        /// The password text box text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void PasswordTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        /// <summary>
        /// The port masked text box text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void PortMaskedTextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        /// <summary>
        /// The trusted connection check box checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TrustedConnectionCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Disabling keeps the boxes' text, so GetSettings still reports the user id and
            // password while Windows authentication is checked.
            this.userIdtextBox.Enabled = !this.trustedConnectionCheckBox.Checked;
            this.passwordTextBox.Enabled = !this.trustedConnectionCheckBox.Checked;
            this.OnChange(sender);
        }

        /// <summary>
        /// The user idtext box text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void UserIdtextBoxTextChanged(object sender, EventArgs e)
        {
            this.OnChange(sender);
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components, hence the
            // check before disposing it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.portMaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.userIdtextBox = new System.Windows.Forms.TextBox();
            this.trustedConnectionCheckBox = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.databaseTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dataSouceTextBox = new System.Windows.Forms.TextBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.ownerTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // portMaskedTextBox
            //
            this.portMaskedTextBox.AllowPromptAsInput = false;
            this.portMaskedTextBox.Location = new System.Drawing.Point(170, 93);
            this.portMaskedTextBox.Mask = "00000";
            this.portMaskedTextBox.Name = "portMaskedTextBox";
            this.portMaskedTextBox.Size = new System.Drawing.Size(55, 20);
            this.portMaskedTextBox.TabIndex = 30;
            this.portMaskedTextBox.TextChanged += new System.EventHandler(this.PortMaskedTextBoxTextChanged);
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(227, 93);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(162, 13);
            this.label10.TabIndex = 40;
            this.label10.Text = "Leave it blank to use default port";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "Port number (Optional)";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 190);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(143, 13);
            this.label8.TabIndex = 38;
            this.label8.Text = "Use Windows authentication";
            //
            // userIdtextBox
            //
            this.userIdtextBox.Location = new System.Drawing.Point(170, 125);
            this.userIdtextBox.Name = "userIdtextBox";
            this.userIdtextBox.Size = new System.Drawing.Size(219, 20);
            this.userIdtextBox.TabIndex = 31;
            this.userIdtextBox.TextChanged += new System.EventHandler(this.UserIdtextBoxTextChanged);
            //
            // trustedConnectionCheckBox
            //
            this.trustedConnectionCheckBox.AutoSize = true;
            this.trustedConnectionCheckBox.Location = new System.Drawing.Point(170, 190);
            this.trustedConnectionCheckBox.Name = "trustedConnectionCheckBox";
            this.trustedConnectionCheckBox.Size = new System.Drawing.Size(267, 17);
            this.trustedConnectionCheckBox.TabIndex = 33;
            this.trustedConnectionCheckBox.Text = "This option may not be supported by your database";
            this.trustedConnectionCheckBox.UseVisualStyleBackColor = true;
            this.trustedConnectionCheckBox.CheckedChanged += new System.EventHandler(this.TrustedConnectionCheckBoxCheckedChanged);
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 132);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "User Id";
            //
            // databaseTextBox
            //
            this.databaseTextBox.Location = new System.Drawing.Point(170, 67);
            this.databaseTextBox.Name = "databaseTextBox";
            this.databaseTextBox.Size = new System.Drawing.Size(219, 20);
            this.databaseTextBox.TabIndex = 29;
            this.databaseTextBox.TextChanged += new System.EventHandler(this.DatabaseTextBoxTextChanged);
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Server";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Database";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Password";
            //
            // dataSouceTextBox
            //
            this.dataSouceTextBox.Location = new System.Drawing.Point(170, 41);
            this.dataSouceTextBox.Name = "dataSouceTextBox";
            this.dataSouceTextBox.Size = new System.Drawing.Size(219, 20);
            this.dataSouceTextBox.TabIndex = 28;
            this.dataSouceTextBox.TextChanged += new System.EventHandler(this.DataSouceTextBoxTextChanged);
            //
            // passwordTextBox
            //
            this.passwordTextBox.Location = new System.Drawing.Point(170, 151);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(219, 20);
            this.passwordTextBox.TabIndex = 32;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.PasswordTextBoxTextChanged);
            //
            // ownerTextBox
            //
            this.ownerTextBox.Enabled = false;
            this.ownerTextBox.Location = new System.Drawing.Point(170, 15);
            this.ownerTextBox.Name = "ownerTextBox";
            this.ownerTextBox.Size = new System.Drawing.Size(107, 20);
            this.ownerTextBox.TabIndex = 27;
            this.ownerTextBox.Visible = false;
            this.ownerTextBox.TextChanged += new System.EventHandler(this.OwnerTextBoxTextChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(13, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Owner";
            this.label2.Visible = false;
            //
            // SQLServerConnectionParametersUC
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ownerTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.portMaskedTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.userIdtextBox);
            this.Controls.Add(this.trustedConnectionCheckBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.databaseTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dataSouceTextBox);
            this.Controls.Add(this.passwordTextBox);
            this.Name = "SQLServerConnectionParametersUC";
            this.Size = new System.Drawing.Size(465, 233);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

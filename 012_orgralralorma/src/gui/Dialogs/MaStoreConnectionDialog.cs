/*
 * Runs a wizard that lets the user choose the database for the Mapping Store. It checks what that
 * database holds, then creates, replaces, upgrades or reuses the store, and finally saves the
 * connection string to a per-user configuration file. The tab control starts with only the welcome
 * page; other pages are added as the Next button and the background workers pick the path, and a
 * panel over the tab headers keeps navigation on the buttons. Slow steps (connection test, schema
 * check, DDL, upgrade) run on BackgroundWorker instances whose completed handlers fill rows in the
 * results grid and choose the control to focus. The provider factory, the connection edit control
 * and the SDMX 2.1 choices are shared fields read by later steps, so the connection page must be
 * built before any of them run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DryIoc;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Ma.Ui;
using Ralralor.Quavevio.UI.DBConnectionDialog;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.Mapping.Api.Constant;
using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.Utils;
using log4net;
using org.ralralor.ma.Controller;
using org.ralralor.ma.Dto;
using org.ralralor.ma.Factory;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Properties;
using DbProviderFactories = Ralralor.Sri.Utils.Manager.DbProviderFactories;
using Thread = System.Threading.Thread;

namespace org.ralralor.ma.gui.Dialogs
{
    /// <summary>
    /// Callers can read DialogResult: it is set to OK only after the connection string has been
    /// saved, and to Cancel when Exit is chosen on the found page or the form is closed with
    /// Cancel.
    /// </summary>
    public class MaStoreConnectionDialog : BaseFormWithIcon
    {
        /// <summary>
        /// The _log
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(MaStoreConnectionDialog));

        /// <summary>
        /// The mapping store connection manager
        /// </summary>
        private readonly MappingStoreConnectionManager _mappingStoreConnectionManager;

        /// <summary>
        /// The hide tabs
        /// </summary>
        private readonly Panel hideTabs;

        /// <summary>
        /// The connection edit control
        /// </summary>
        private ConnectionEditUC _connectionEditUC;

        /// <summary>
        /// Corrections for SDMX 2.1 artefact versions and locales chosen in the
        /// Sdmx21InvalidArtefacts dialog, read later by upgradeWorker_DoWork on a worker thread; it
        /// stays null when that dialog is never shown.
        /// </summary>
        private Sdmx21UpgradeComponents _sdmx21UpgradeComponents;

        /// <summary>
        /// The database provider factory
        /// </summary>
        private DbProviderFactory factory;

        /// <summary>
        /// Determines whether or not a user must be created for upgrading/New Mapping Story connections
        /// </summary>
        private bool mustCreateUser;

        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The next button
        /// </summary>
        private Button nextButton;

        /// <summary>
        /// The wizard pages; nextButton_Click switches on its SelectedIndex, and the meaning of
        /// each index depends on which pages have been added so far.
        /// </summary>
        private TabControl mastoreTabControl;
        private TabPage firstTabPage;
        private TabPage connectionTabPage;
        private SplitContainer splitContainer1;
        private TabPage resultsTabPage;
        private TableLayoutPanel tableLayoutPanel1;
        private Button cancelButton;
        private Label label6;
        private Button backButton;
        private DataGridView resultsdataGridView;
        private DataGridViewTextBoxColumn actionColumn;
        private DataGridViewTextBoxColumn resultColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// The progress bar1
        /// </summary>
        private ProgressBar progressBar1;

        /// <summary>
        /// Advances the continuous progress bar once per second when startProgressBar gets a
        /// positive time.
        /// </summary>
        private BackgroundWorker progressBackgroundWorker;
        /// <summary>
        /// Runs the connection test started by initResultsTab2.
        /// </summary>
        private BackgroundWorker firstBackgroundWorker;
        /// <summary>
        /// Applies the DDL through the mapping store engine, started by initdb2.
        /// </summary>
        private BackgroundWorker secondbackgroundWorker;
        /// <summary>
        /// Shown only when the database already holds a store, offering keep or upgrade, replace,
        /// or exit.
        /// </summary>
        private TabPage foundTabPage;
        private GroupBox groupBox1;
        private RadioButton exitRadioButton;
        private RadioButton replaceRadioButton;
        private RadioButton maintainRadioButton;
        /// <summary>
        /// Checks on a worker thread whether the chosen database already holds a store and at which
        /// version.
        /// </summary>
        private BackgroundWorker checkEmptyMSBackgroundWorker;
        /// <summary>
        /// Admin account page, added only when a new store is created or an existing one replaced.
        /// </summary>
        private TabPage userTabPage;
        private Label label7;
        private TextBox txtUsername;
        private Label label11;
        private TextBox txtNewPasswordRepeat;
        private TextBox txtNewPassword;
        private Label label12;
        /// <summary>
        /// Runs the SDMX 2.1 corrections and the schema upgrade, started by upgradeDb.
        /// </summary>
        private BackgroundWorker upgradeWorker;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaStoreConnectionDialog"/> class.
        /// </summary>
        public MaStoreConnectionDialog()
        {
            // InitializeComponent puts all five pages into the tab control; the loop strips every
            // page after the first, so the wizard opens on the welcome page and the rest are added
            // back as each step needs them.
            this.InitializeComponent();

            while (this.mastoreTabControl.TabPages.Count > 1)
            {
                this.mastoreTabControl.TabPages.Remove(this.mastoreTabControl.TabPages[1]);
            }

            // The panel is 3 pixels narrower than the form and 22 pixels tall, the height at which
            // the tab pages start; once brought to the front it covers the tab headers, so pages
            // change only through Back and Next.
            this.hideTabs = new Panel();
            this.hideTabs.Location = new Point(0, 0);
            this.hideTabs.Size = new Size(this.Size.Width - 3, 22);
            this.Controls.Add(this.hideTabs);
            this.hideTabs.BringToFront();

            // Holds the currently saved Mapping Store connection settings, used to prefill the
            // connection page and compared and written by applyConnectionString.
            this._mappingStoreConnectionManager = new MappingStoreConnectionManager();
        }

        /// <summary>
        /// Resets the configuration mechanism.
        /// </summary>
        internal static void ResetConfigMechanism(string configFile)
        {
            // these are internal static, so reflection is needed.
            // Mono has none of these internals and ignores APP_CONFIG_FILE: there the file is set
            // on the domain's own setup and a new configuration system is started.
            if (typeof(ConfigurationManager).GetField("s_initState", BindingFlags.NonPublic | BindingFlags.Static) == null)
            {
                // Activator.CreateInstance is called with true so that the non-public constructor
                // of ClientConfigurationSystem can be used.
                var setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
                ((AppDomainSetup)setup.GetValue(AppDomain.CurrentDomain, null)).ConfigurationFile = configFile;
                typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(
                    null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
                return;
            }

            // Setting the init state back to 0 and clearing the stored configuration system make
            // ConfigurationManager initialise itself again on its next use, and that new
            // initialisation reads the APP_CONFIG_FILE value set by SetToUserConfig.
            typeof(ConfigurationManager).GetField("s_initState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
            typeof(ConfigurationManager).GetField("s_configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            // ClientConfigPaths keeps the resolved configuration paths in s_current; clearing it
            // stops the old paths from being reused. First throws if the type is absent, while a
            // missing field is only skipped.
            var fi = typeof(ConfigurationManager).Assembly.GetTypes()
                .First(x => x.FullName == "System.Configuration.ClientConfigPaths")
                .GetField("s_current", BindingFlags.NonPublic | BindingFlags.Static);
            if (fi != null)
            {
                fi.SetValue(null, null);
            }
        }

        /// <summary>
        /// Applies the connection string.
        /// </summary>
        /// <param name="providerName">Name of the provider.</param>
        private void applyConnectionString(string providerName)
        {
            try
            {
                // The user copy of the configuration sits in the per-user local application data
                // folder, next to where SetToUserConfig creates it.
                string localUserConfig = Application.LocalUserAppDataPath + "\\MappingAssistant.exe.config";
                string connectionString = this.buildConnectionString();
                // The running configuration is switched to the user file only when nothing was
                // saved before or the connection string has changed; saving the same string again
                // keeps the current file.
                if (this._mappingStoreConnectionManager.MappingStoreConnectionStringSettings == null
                    || connectionString != this._mappingStoreConnectionManager.MappingStoreConnectionStringSettings.ConnectionString)
                {
                    this.SetToUserConfig(localUserConfig);
                }

                this._mappingStoreConnectionManager.Save(connectionString, providerName, localUserConfig);

                // Reload makes Settings.Default pick up the values just written instead of those
                // loaded from the earlier file.
                Settings.Default.Reload();
                // needed to reinitialize settings

                // overwrite factory and connection
                MappingStoreDbManager.Connection = null;
                // The shared factory is cleared together with the connection so that neither keeps
                // values from the previous connection string; both are then read back.
                MappingStoreDbManager.Factory = null;
                var factory = MappingStoreDbManager.Factory;
                var cnn = MappingStoreDbManager.Connection;
            }
            catch (Exception ex)
            {
                _log.Error("While trying to apply the connection string", ex);
                MessageBox.Show(
                    string.Format(CultureInfo.CurrentUICulture, Resources.ErrorSavingConfigurationFormat1, ex.Message),
                    Resources.ErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // After logging and showing the message the exception is rethrown, so
                // nextButton_Click's catch logs it too and DialogResult is never set to OK.
                throw;
            }
        }

        /// <summary>
        /// Moves one page left and disables itself on the welcome page; it also restores the Next
        /// caption and state, since later steps rename it to Save and disable it.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            if (this.mastoreTabControl.SelectedIndex > 0)
            {
                this.mastoreTabControl.SelectedIndex--;
            }

            if (this.mastoreTabControl.SelectedIndex == 0)
            {
                ((Button)sender).Enabled = false;
            }

            nextButton.Text = "Next";
            nextButton.Enabled = true;
        }

        /// <summary>
        /// Builds the connection string.
        /// </summary>
        /// <returns>
        /// a connection string
        /// </returns>
        private string buildConnectionString()
        {
            // Before the connection page is built there is no edit control, so callers get null.
            if (this._connectionEditUC == null)
            {
                return null;
            }

            return this._connectionEditUC.ConnectionString;
        }

        /// <summary>
        /// Cancels the button_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on a worker thread with the unopened connection passed by IsDbEmptyThread. A
        /// database with no table named artefact (compared in lower case) counts as empty;
        /// otherwise UpgradeHelper compares the stored version with the required one. Any
        /// exception, including one from Open, is stored as the result rather than raised, so the
        /// completed handler receives either a MappingStoreState or an Exception.
        /// </summary>
        private void checkEmptyMSBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DbConnection conn = (DbConnection)e.Argument;
            DataTable tables = null;
            if (conn != null)
            {
                try
                {
                    conn.Open();
                    tables = conn.GetSchema("Tables");
                    bool found = false;
                    foreach (DataRow row in tables.Rows)
                    {
                        if (row["TABLE_NAME"].ToString().ToLower() == "artefact")
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        e.Result = MappingStoreState.EMPTY;
                    }
                    else
                    {
                        UpgradeHelper upgradeHelper = new UpgradeHelper(conn);
                        if (upgradeHelper.UpgradeNeeded)
                        {
                            e.Result = MappingStoreState.OLDER;
                        }
                        else if (upgradeHelper.RequiredDBVersion < upgradeHelper.DBVersion)
                        {
                            // The exception thrown next replaces this result in the catch below,
                            // so the completed handler shows its message as an error instead of
                            // offering the found page.
                            e.Result = MappingStoreState.NEWER;
                            throw new Exception("Mapping Assistant supports an older version of Mapping Store");
                        }
                        else
                        {
                            e.Result = MappingStoreState.COMPATIBLE;
                        }
                    }
                }
                catch (Exception ex)
                {
                    e.Result = ex;
                }
                finally
                {
                    // The finally block disposes the schema table and closes the connection only
                    // when it is open, so it also runs cleanly when Open itself failed.
                    if (tables != null)
                    {
                        tables.Dispose();
                    }

                    if (conn != null && ((conn.State & ConnectionState.Open) == ConnectionState.Open))
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. For an empty database the found page is dropped and the user page
        /// appended, so the next page is the admin account form; for an existing store it is the
        /// reverse, and the first radio button gets a caption and a tag holding the state, which
        /// firstBackgroundWorker_RunWorkerCompleted reads later. On an error the wizard stays on
        /// the connection page with focus on Back.
        /// </summary>
        private void checkEmptyMSBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Control nextControl = this.backButton;
            if (e.Result != null)
            {
                if (e.Result is MappingStoreState)
                {
                    MappingStoreState state = (MappingStoreState)e.Result;
                    if (state == MappingStoreState.EMPTY)
                    {
                        if (this.mastoreTabControl.Contains(this.foundTabPage))
                        {
                            this.mastoreTabControl.TabPages.Remove(this.foundTabPage);
                        }

                        if (!this.mastoreTabControl.Contains(this.userTabPage))
                        {
                            this.mastoreTabControl.TabPages.Add(this.userTabPage);
                        }

                        // Moves from the connection page at index 1 to the page just appended at
                        // index 2; nextButton_Click returns early for index 1, so this handler is
                        // what advances the wizard.
                        this.mastoreTabControl.SelectedIndex++;
                        nextControl = nextButton;
                    }
                    else
                    {
                        if (this.mastoreTabControl.Contains(this.userTabPage))
                        {
                            this.mastoreTabControl.TabPages.Remove(this.userTabPage);
                        }

                        switch (state)
                        {
                            case MappingStoreState.COMPATIBLE:
                                maintainRadioButton.Text = "Maintain/Use existing Mapping Store";
                                break;
                            case MappingStoreState.OLDER:
                                maintainRadioButton.Text = "Upgrade existing Mapping Store";
                                break;
                        }

                        // The tag keeps the found state for the later choice between using and
                        // upgrading the store.
                        maintainRadioButton.Tag = state;
                        this.initFoundTab();
                        this.mastoreTabControl.SelectedIndex++;
                        nextControl = maintainRadioButton;
                    }
                }
                else if (e.Result is DbException)
                {
                    DbException ex = e.Result as DbException;
                    MessageBox.Show(
                        "Could not connect the database. Reason\n" + ex.Message,
                        "Connection Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    Console.Write(ex.Message);
                    Console.Write(ex.StackTrace);
                }
                else if (e.Result is Exception)
                {
                    Exception ex = e.Result as Exception;
                    MessageBox.Show(
                        "An error occured while trying to check if a Mapping Store exists. Reason\n" + ex.Message,
                        "Connection Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    Console.Write(ex.Message);
                    Console.Write(ex.StackTrace);
                }
            }

            stopProgressBar();
            nextControl.Select();
            nextControl.Focus();
        }

        /// <summary>
        /// Returns false only for database errors, after telling the user, which stops
        /// nextButton_Click before the connection string is saved. An empty password is stored as
        /// an empty string rather than a hash. The user name box is disabled and preset to admin in
        /// the designer, so normally the existing admin row is updated; any other name inserts a
        /// new row with every user type.
        /// </summary>
        private bool CreateAdminUserAccount()
        {
            try
            {
                var newPasswdHash = txtNewPassword.Text == String.Empty
                    ? String.Empty
                    : SecuritySystem.GetPasswordHash(txtNewPassword.Text);
                // The name "test" only labels this ad-hoc ConnectionStringSettings; the connection
                // string and provider come from the edit control.
                var database = new Ralralor.Sri.MappingStoreRetrieval.Manager.Database(new ConnectionStringSettings("test",
                    buildConnectionString(), this._connectionEditUC.ProviderName));
                if (String.Equals("admin", txtUsername.Text, StringComparison.OrdinalIgnoreCase))
                {
                    // ExecuteNonQueryFormat fills {0} with the created parameter, as it fills {0}
                    // to {2} in the insert below.
                    database.ExecuteNonQueryFormat("UPDATE MA_USER SET PASSWORD = {0} WHERE USERNAME='admin'",
                        database.CreateInParameter("passwdHash", DbType.AnsiString, newPasswdHash));
                }
                else
                {
                    database.ExecuteNonQueryFormat(
                        "INSERT INTO MA_USER(USERNAME,USER_TYPE,PASSWORD) VALUES ({0}, {1}, {2})",
                        database.CreateInParameter("usrnm", DbType.AnsiString, txtUsername.Text),
                        database.CreateInParameter("type", DbType.Int32, (int)UserType.All),
                        database.CreateInParameter("passwdHash", DbType.AnsiString, newPasswdHash));
                }
                
                return true;
            }
            catch (DbException ex)
            {
                MessageBox.Show("There was an error trying to save the user on the DB. Exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Creates the connection.
        /// </summary>
        /// <returns>
        /// A DB connection
        /// </returns>
        private DbConnection CreateConnection()
        {
            // Relies on factory having been set by InitFactory for the chosen provider.
            return this.factory.CreateConnection();
        }

        /// <summary>
        /// Exists the DDL. based on _connectionEditUC.ProviderName PROPERTY
        /// </summary>
        /// <returns>
        /// the DDL name if a DDL exists; otherwise null
        /// </returns>
        private string ExistsDdl()
        {
            // Maps the provider name prefix, compared ignoring case, to a DDL name: for example
            // "System.Data.SqlClient" gives "sqlserver", and an unmatched provider gives null.
            // initdb2 only checks whether the result is null.
            string providerName = this._connectionEditUC.ProviderName;
            if (providerName.StartsWith("System.Data.SqlClient", StringComparison.InvariantCultureIgnoreCase))
            {
                return "sqlserver";
            }

            if (providerName.StartsWith("Oracle", StringComparison.InvariantCultureIgnoreCase))
            {
                return "oracle";
            }

            if (providerName.StartsWith("MySql", StringComparison.InvariantCultureIgnoreCase))
            {
                return "mysql";
            }

            return null;
        }

        /// <summary>
        /// Handles the DoWork event of the testConnectionBackgroundWorker control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.
        /// </param>
        private void firstBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the connection string from initResultsTab2; the result is null on
            // success or the error text returned by testConnection.
            if (e.Argument != null && e.Argument is string)
            {
                e.Result = this.testConnection((string)e.Argument);
            }
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the testConnectionBackgroundWorker control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.
        /// </param>
        private void firstBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once the connection test ends, then checks the schema again
            // and picks create, replace, keep or upgrade. counter is the grid row being filled:
            // row 0 is the connection test, so after marking it counter is 1 and the schema check
            // row is added at index 1; the empty case marks row 1 and passes 2 to initdb2.
            Control nextControl = this.backButton;
            string errormsg = null;
            if (e.Result != null && e.Result is string)
            {
                errormsg = (string)e.Result;
            }

            int counter = Convert.ToInt32(0);
            if (errormsg == null)
            {
                this.resultsdataGridView[1, counter++].Value = "Success";
                this.resultsdataGridView.Rows.Add(new object[] { "Checking if the target database contains Mapping Store schema", "..." });
                bool isEmpty;
                try
                {
                    // IsDbEmpty opens the connection synchronously on the UI thread and rethrows a
                    // DbException after its own message box; the catch writes the message into the
                    // schema check row and leaves Back visible.
                    isEmpty = this.IsDbEmpty();
                }
                catch (DbException ex)
                {
                    this.resultsdataGridView[1, counter].Value = ex.Message;
                    backButton.Visible = true;
                    stopProgressBar();
                    nextControl.Select();
                    return;
                }

                if (isEmpty)
                {
                    this.resultsdataGridView[1, counter++].Value = "Empty";
                    this.initdb2(counter);
                }
                else if (replaceRadioButton.Checked
                    && MessageBox.Show(
                        "This database already contains Mapping Store data. Apply anyway ?\r\nWARNING all Mapping Store data will be lost!",
                        "Question",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Reached only when Replace is chosen and the user confirms; the DDL is then
                    // applied over the existing store. Answering No falls to the later branches,
                    // where Maintain is unchecked, so the result is "Database not empty".
                    this.resultsdataGridView[1, counter++].Value = "Re-applying Mapping Store";
                    initdb2(counter);
                }
                else if (maintainRadioButton.Checked)
                {
                    // Rows.Add() appends an empty row at index counter, whose cells are then
                    // filled for the state read back from the radio button's tag.
                    resultsdataGridView[1, counter++].Value = "Found Mapping Store";
                    resultsdataGridView.Rows.Add();
                    switch ((MappingStoreState)maintainRadioButton.Tag)
                    {
                        case MappingStoreState.COMPATIBLE:
                            resultsdataGridView[0, counter].Value = "Using existing Mapping Store";
                            resultsdataGridView[1, counter].Value = "OK";
                            // success(true) shows the "Using existing" message and re-enables
                            // Next, by now captioned Save, so the next click stores the settings.
                            success(true);
                            stopProgressBar();
                            nextControl = nextButton;
                            break;
                        case MappingStoreState.OLDER:
                            resultsdataGridView[0, counter].Value = "Upgrade existing Mapping Store";
                            if (
                                MessageBox.Show(
                                    "This Mapping Assistant requires a newer version of Mapping Store. Do you want to upgrade it ?\nWARNING If you select yes older Mapping Assistant versions wont be able to use Mapping Store anymore.",
                                    "Upgrade needed",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                resultsdataGridView[0, counter].Value = "Upgrading existing Mapping Store";
                                // upgradeDb starts upgradeWorker, whose completed handler writes
                                // into the last grid row, which is this one.
                                upgradeDb(counter);
                            }
                            else
                            {
                                resultsdataGridView[1, counter++].Value = "Old version found";
                                backButton.Visible = true;
                                stopProgressBar();
                            }

                            break;
                        case MappingStoreState.NEWER:
                            resultsdataGridView[0, counter++].Value = "Newer version found";
                            backButton.Visible = true;
                            stopProgressBar();
                            break;
                    }
                }
                else
                {
                    // Reached when the database already has a store and neither Maintain nor a
                    // confirmed Replace applies.
                    resultsdataGridView[1, counter++].Value = "Database not empty";
                    backButton.Visible = true;
                    stopProgressBar();
                }
            }
            else
            {
                resultsdataGridView[1, counter++].Value = errormsg;
                backButton.Visible = true;
                stopProgressBar();
            }

            nextControl.Select();
        }

        /// <summary>
        /// Determines whether [has connection settings].
        /// </summary>
        /// <returns>true is valid connection settings have been specified.</returns>
        private bool HasConnectionSettings()
        {
            // Needs both a factory from InitFactory and a valid edit control; factory is null when
            // the provider is not installed or the settings became invalid.
            return this.factory != null && this._connectionEditUC.IsValid;
        }

        /// <summary>
        /// Initializes the DB2.
        /// </summary>
        /// <param name="rowno">
        /// The rowno.
        /// </param>
        private void initdb2(int rowno)
        {
            // rowno is the index of the row added here. With rowno 2 the DDL check row becomes row
            // 2, is marked Success, and "Applying DDL" is added as row 3, which
            // secondbackgroundWorker_RunWorkerCompleted later fills as the last row.
            resultsdataGridView.Rows.Add(new object[] { "Checking if DDL file exists for this database", "..." });
            if (this.ExistsDdl() != null)
            {
                resultsdataGridView[1, rowno++].Value = "Success";
                resultsdataGridView.Rows.Add(new object[] { "Applying DDL", "..." });
                try
                {
                    // Provider name and connection string go to the worker as a two-element array,
                    // the shape secondbackgroundWorker_DoWork checks for.
                    string[] Connprops = new string[2];
                    Connprops[0] = this._connectionEditUC.ProviderName;
                    Connprops[1] = this.buildConnectionString();

                    secondbackgroundWorker.RunWorkerAsync(Connprops);
                }
                catch (Exception ex)
                {
                    // rowno has already been incremented, so the message lands in the "Applying
                    // DDL" row just added.
                    resultsdataGridView[1, rowno++].Value = "Could not start test connection. Please check if all connection settings are filled. The error message was:\r\n" + ex.Message;
                }
            }
            else
            {
                // Without a DDL for the provider nothing is started, so the progress bar is
                // stopped here.
                resultsdataGridView[1, rowno++].Value = "Error. No DDL exists for this provider yet";
                stopProgressBar();
            }
        }

        /// <summary>
        /// Initializes the factory.
        /// </summary>
        private void InitFactory()
        {
            string providerName = this._connectionEditUC.ProviderName;
            this.InitFactory(providerName);
        }

        /// <summary>
        /// Initializes the factory.
        /// </summary>
        /// <param name="providerName">
        /// Name of the provider.
        /// </param>
        private void InitFactory(string providerName)
        {
            try
            {
                // DbProviderFactories is the Ralralor.Sri.Utils.Manager class through the using
                // alias. A NotSupportedException is treated as a missing driver: the user is told
                // and factory keeps its previous value.
                this.factory = DbProviderFactories.GetFactory(providerName);
            }
            catch (NotSupportedException)
            {
                MessageBox.Show("Support for provider " + providerName + " is not installed. Please install the required driver", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends the found page only if it is not already in the tab control.
        /// </summary>
        private void initFoundTab()
        {
            if (foundTabPage.Parent == null)
            {
                mastoreTabControl.TabPages.Add(foundTabPage);
            }
        }

        /// <summary>
        /// Initializes the connection tab.
        /// </summary>
        private void initializeConnectionTab()
        {
            // Adds the connection page and builds the edit control. When saved settings exist the
            // control is prefilled and the factory created at once, so Next is enabled straight
            // away; otherwise Next waits for providerChanged. Failures are logged and shown.
            try
            {
                this.mastoreTabControl.TabPages.Add(this.connectionTabPage);

                ConnectionStringSettings mappingStoreConnectionStringSettings = this._mappingStoreConnectionManager.MappingStoreConnectionStringSettings;
                if (mappingStoreConnectionStringSettings != null)
                {
                    this._connectionEditUC = new ConnectionEditUC(mappingStoreConnectionStringSettings.ProviderName, mappingStoreConnectionStringSettings.ConnectionString);
                    this.InitFactory();
                    nextButton.Enabled = true;
                }
                else
                {
                    this._connectionEditUC = new ConnectionEditUC();
                    nextButton.Enabled = false;
                }

                this._connectionEditUC.Dock = DockStyle.Fill;
                this.connectionTabPage.Controls.Add(this._connectionEditUC);

                // Subscribing after setup means providerChanged runs only on later edits; the
                // prefilled case calls InitFactory directly above.
                this._connectionEditUC.Changed += this.providerChanged;
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                MessageBox.Show("An error occured while trying to retrieve the list of database drivers installed on this system. The error was :\r\n" + ex.Message, "Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Initializes the results tab2.
        /// </summary>
        private void initResultsTab2()
        {
            // Clears earlier results so row indexes start at 0 on every attempt, which the row
            // counters in the completed handlers rely on.
            resultsdataGridView.Rows.Clear();
            if (this.resultsTabPage.Parent == null)
            {
                this.mastoreTabControl.TabPages.Add(this.resultsTabPage);
            }

            // Moves to the results page; the connection test then runs on firstBackgroundWorker
            // under a marquee bar.
            this.mastoreTabControl.SelectedIndex++;
            resultsdataGridView.Rows.Add(new object[] { "Testing connection to database", "..." });
            try
            {
                string connectionString = this.buildConnectionString();
                startProgressBar(0);
                this.firstBackgroundWorker.RunWorkerAsync(connectionString);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not start test connection. Please check if all connection settings are filled. The error message was:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a fresh connection on the calling thread and returns true when no table named
        /// artefact exists. A DbException is logged, shown and rethrown for the caller to handle.
        /// </summary>
        private bool IsDbEmpty()
        {
            bool isempty = false;
            try
            {
                using (DbConnection conn = this.CreateConnection())
                {
                    conn.ConnectionString = this.buildConnectionString();
                    conn.Open();
                    bool found;

                    using (var tables = conn.GetSchema("Tables"))
                    {
                        found = false;
                        foreach (DataRow row in tables.Rows)
                        {
                            if (row["TABLE_NAME"].ToString().ToLower() == "artefact")
                            {
                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        isempty = true;
                    }

                    conn.Close();
                }
            }
            catch (DbException ex)
            {
                _log.Error(ex.Message, ex);
                MessageBox.Show("Could not connect the database. Reason\n" + ex.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }

            return isempty;
        }

        /// <summary>
        /// Builds the connection on the UI thread and hands it to checkEmptyMSBackgroundWorker,
        /// which opens, checks and closes it; the marquee bar runs until that worker's completed
        /// handler stops it.
        /// </summary>
        private void IsDbEmptyThread()
        {
            DbConnection conn = this.CreateConnection();
            try
            {
                conn.ConnectionString = this.buildConnectionString();
                startProgressBar(0);
                this.checkEmptyMSBackgroundWorker.RunWorkerAsync(conn);
            }
            catch (DbException ex)
            {
                MessageBox.Show("Could not connect the database. Reason\n" + ex.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.Write(ex.Message);
                Console.Write(ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles the Click event of the nextButton control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void nextButton_Click(object sender, EventArgs e)
        {
            // Does nothing at design time. Index 0 is the welcome page and 1 the connection page;
            // 2 is the found page or, for an empty database, the admin page; 3 and 4 are the user
            // or results page depending on the path. After the switch the index is moved on by one
            // unless a case returned.
            if (!this.DesignMode)
            {
                try
                {
                    switch (this.mastoreTabControl.SelectedIndex)
                    {
                        case 0:
                            // The connection page is built once; going back and forward again
                            // reuses it.
                            if (this.connectionTabPage.Parent == null)
                            {
                                this.initializeConnectionTab();
                            }

                            break;
                        case 1:
                            if (this.HasConnectionSettings())
                            {
                                // Returns without moving on;
                                // checkEmptyMSBackgroundWorker_RunWorkerCompleted advances the
                                // page when the check ends.
                                IsDbEmptyThread();
                            }
                            else
                            {
                                MessageBox.Show(
                                    Resources.ErrorNoMadbSettings,
                                    Resources.ErrorTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }

                            return;
                        case 2:
                            if (this.foundTabPage.Parent != null)
                            {
                                if (this.exitRadioButton.Checked)
                                {
                                    // Cancel as DialogResult tells the caller that nothing was
                                    // saved.
                                    this.DialogResult = DialogResult.Cancel;
                                    this.Close();
                                    break;
                                }
                                else if (this.replaceRadioButton.Checked)
                                {
                                    // Replacing needs an admin account, so the user page is
                                    // appended and the increment below shows it.
                                    if (!this.mastoreTabControl.Contains(this.userTabPage))
                                    {
                                        this.mastoreTabControl.TabPages.Add(this.userTabPage);
                                    }
                                }
                                else
                                {
                                    // upgrading an existing store
                                    this.Cursor = Cursors.WaitCursor;
                                    this.nextButton.Enabled = false;
                                    this.backButton.Visible = false;
                                    this.nextButton.Text = "Save";

                                    using (DbConnection conn = this.CreateConnection())
                                    {
                                        conn.ConnectionString = this.buildConnectionString();
                                        conn.Open();

                                        UpgradeHelper upgHelper = new UpgradeHelper(conn);
                                        var sdmx21UpgradeHelper = new Sdmx21UpgradeHelper();

                                        // The SDMX 2.1 scan runs only for stores below version 3.0
                                        // that also need an upgrade. Its result goes into
                                        // _sdmx21UpgradeComponents for upgradeWorker_DoWork; when
                                        // nothing invalid is found the field is left as it was.
                                        if (upgHelper.DBVersion < new VersionEntity("3.0") && upgHelper.DBVersion < upgHelper.RequiredDBVersion)
                                        {
                                            // The task is started and then waited on at once, so
                                            // the UI thread blocks until both queries finish over
                                            // the still-open connection.
                                            Task<Sdmx21UpgradeComponents> sdmxUgTask = Task<Sdmx21UpgradeComponents>.Factory.StartNew(
                                                () =>
                                                    {
                                                        var sdmxArtefacts = sdmx21UpgradeHelper.GetArtefactsWithInvalidVersions(conn);
                                                        var sdmxLocales = sdmx21UpgradeHelper.GetInvalidLocales(conn);
                                                        return new Sdmx21UpgradeComponents(sdmxArtefacts, sdmxLocales);
                                                    });

                                            Task.WaitAll(sdmxUgTask);

                                            Sdmx21UpgradeComponents sdmxConversion = sdmxUgTask.Result;

                                            if (sdmxConversion.ArtefactsVersions.Count > 0 || sdmxConversion.Languages.Count > 0)
                                            {
                                                Sdmx21InvalidArtefacts sdmx21Dialog = new Sdmx21InvalidArtefacts(sdmxConversion);
                                                sdmx21Dialog.ShowDialog();
                                                this._sdmx21UpgradeComponents = sdmx21Dialog.SdmxComponents;
                                            }
                                        }
                                    }

                                    // Starts the results page and the connection test; the upgrade
                                    // itself runs later through upgradeDb, once the test and the
                                    // schema check succeed and the user confirms.
                                    this.initResultsTab2();
                                    this.Cursor = Cursors.Default;
                                    break;
                                }
                            }
                            else
                            {
                                // Here page 2 is the admin page for an empty database; UserTabOK
                                // validates it and starts the results page.
                                if (!this.UserTabOK()) return;
                            }

                            break;
                        case 3:
                            // On the replace path page 3 is the user page; on other paths it is
                            // the results page, where Save creates the user if one was entered and
                            // stores the connection string.
                            if (this.mastoreTabControl.SelectedTab == this.userTabPage)
                            {
                                if (!this.UserTabOK()) return;
                            }
                            else
                            {
                                // mustCreateUser is set only by UserTabOK, so reusing or upgrading
                                // a store saves without touching MA_USER.
                                if (this.mustCreateUser && !this.CreateAdminUserAccount()) return;
                                this.applyConnectionString(this._connectionEditUC.ProviderName);
                                this.DialogResult = DialogResult.OK;
                            }

                            break;
                        case 4:
                            // Page 4 is the results page on the replace path, reached after the
                            // found and user pages.
                            if (this.mustCreateUser && !this.CreateAdminUserAccount()) return;
                            this.applyConnectionString(this._connectionEditUC.ProviderName);
                            this.DialogResult = DialogResult.OK;
                            break;
                    }

                    if (this.mastoreTabControl.TabCount > this.mastoreTabControl.SelectedIndex)
                    {
                        this.mastoreTabControl.SelectedIndex++;
                    }

                    if (this.mastoreTabControl.SelectedIndex > 0)
                    {
                        this.backButton.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from any step, including the rethrow from applyConnectionString,
                    // are logged and leave the wizard on its current page.
                    _log.Error("While going to the next tab", ex);
                }
            }
        }

        /// <summary>
        /// Reports one step per second until the given count is reached or a cancel is requested;
        /// the argument is the time passed by startProgressBar.
        /// </summary>
        private void progressBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            if (e.Argument != null && e.Argument is int)
            {
                int time = Convert.ToInt32(e.Argument);
                for (int i = 0; i < time && !this.progressBackgroundWorker.CancellationPending; i++)
                {
                    worker.ReportProgress(i);
                    Thread.Sleep(1000);
                }
            }
        }

        private void progressBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The reported step is used directly as the bar value; startProgressBar sets Maximum
            // to the same count, so the value stays within range.
            this.progressBar1.Value = e.ProgressPercentage;
        }

        private void progressBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables the split container here as well, since the timing worker can finish
            // after stopProgressBar.
            this.progressBar1.Visible = false;
            this.splitContainer1.Enabled = true;
        }

        /// <summary>
        /// Providers the changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void providerChanged(object sender, EventArgs e)
        {
            // Called on each edit in the connection control; an invalid state clears the factory
            // so HasConnectionSettings fails and Next stays disabled.
            if (!this._connectionEditUC.IsValid)
            {
                this.factory = null;
                nextButton.Enabled = false;
                return;
            }

            this.InitFactory();
            nextButton.Enabled = true;
        }

        /// <summary>
        /// Registers the chosen connection under a temporary settings name with
        /// TempConnectionStringFactory and resolves the mapping store engine from the DryIoc
        /// container to initialise the schema under that name. The result is the engine's
        /// IActionResult, or an error string when an exception is caught; an argument of another
        /// shape leaves the result null.
        /// </summary>
        private void secondbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (e.Argument != null && e.Argument is string[] && ((string[])e.Argument).Length == 2)
                {
                    string[] Connprops = (string[])e.Argument;
                    string providerName = Connprops[0];
                    string connectionString = Connprops[1];
                    // The same name is passed to Initialize below, so the two strings must match.
                    TempConnectionStringFactory.TempSettings = new ConnectionStringSettings("org.ralralor.ma.Properties.Settings.maConnectionString.temp", connectionString, providerName);

                    IMappingStoreEngine engine = PluginManager.IOCContainer.Resolve<IMappingStoreEngine>();
                    e.Result = engine.Initialize("org.ralralor.ma.Properties.Settings.maConnectionString.temp");
                }
            }
            catch (DbException ex)
            {
                e.Result = "Got the following error while executing the query :\r\n" + ex.Message;
                _log.Error(e.Result);
                _log.Error(ex);
                Console.Write(ex.Message);
                Console.Write(ex.StackTrace);
            }
            catch (Exception ex)
            {
                e.Result = "An error occured while trying to apply the DDL. The error message is : " + ex.Message;
                LogHelper.Write(ex);
                Console.Write(ex.Message);
                Console.Write(ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes into the last grid row, the "Applying DDL" row added by initdb2. A non-error
        /// status shows Success and offers Save; an error joins the messages with ';', for example
        /// "a" and "b" give "a;b". A result that is not an IActionResult, such as the worker's
        /// error string, is shown through ToString.
        /// </summary>
        private void secondbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Control next = this.backButton;
            int rowIndex = this.resultsdataGridView.Rows.Count - 1;
            var result = e.Result as IActionResult;

            if (result != null)
            {
                if (result.Status != StatusType.Error)
                {
                    this.resultsdataGridView[1, rowIndex++].Value = "Success";
                    this.success(false);
                    next = this.nextButton;
                }
                else
                {
                    this.resultsdataGridView[1, rowIndex++].Value = result.Messages.Aggregate((i, j) => i + ";" + j).TrimEnd(';');
                    this.backButton.Visible = true;
                }
            }
            else
            {
                this.resultsdataGridView[1, rowIndex++].Value = e.Result.ToString();
                this.backButton.Visible = true;
            }

            this.stopProgressBar();
            next.Select();
        }

        /// <summary>
        /// Sets to user configuration.
        /// </summary>
        /// <param name="strUserConfigPath">The string user configuration path.</param>
        private void SetToUserConfig(string strUserConfigPath)
        {
            // Switches the running application to the per-user configuration file, creating it as
            // a copy of the executable's configuration on first use. APP_CONFIG_FILE must be set
            // before ResetConfigMechanism, because the reset makes ConfigurationManager load
            // whichever file is set. When UpdateSettings is on, settings from an earlier version
            // are upgraded once and the flag is saved as false.
            _log.InfoFormat("Setting configuration to file {0}", strUserConfigPath);
            var tempFileInfo = new FileInfo(strUserConfigPath);
            if (!tempFileInfo.Exists)
            {
                _log.InfoFormat("Configuration to file {0} does not exist creating it.", tempFileInfo.FullName);
                var systemConfigFile = new FileInfo(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath);
                systemConfigFile.CopyTo(strUserConfigPath);
            }

            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", strUserConfigPath);
            ResetConfigMechanism(strUserConfigPath);
            if (Settings.Default.UpdateSettings)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpdateSettings = false;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// A positive time gives a continuous bar advanced each second by progressBackgroundWorker;
        /// zero or less gives a marquee bar with no worker. Disabling the split container blocks
        /// the pages and buttons while work runs.
        /// </summary>
        private void startProgressBar(int time)
        {
            this.Cursor = Cursors.WaitCursor;
            this.splitContainer1.Enabled = false;
            this.progressBar1.Value = 0;
            this.progressBar1.Visible = true;
            if (time > 0)
            {
                this.progressBar1.Style = ProgressBarStyle.Continuous;
                this.progressBar1.Maximum = time;
                this.progressBackgroundWorker.RunWorkerAsync(time);
            }
            else
            {
                this.progressBar1.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Undoes startProgressBar and cancels the timing worker if it is running.
        /// </summary>
        private void stopProgressBar()
        {
            this.Cursor = Cursors.Default;
            this.splitContainer1.Enabled = true;
            this.progressBar1.Visible = false;
            if (this.progressBackgroundWorker.IsBusy)
            {
                this.progressBackgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// useExisting only picks the message text; in both cases Next is re-enabled and focused,
        /// and since it is captioned Save by then, the next click stores the connection.
        /// </summary>
        private void success(bool useExisting)
        {
            string message = Resources.SuccessDbInitialized;
            if (useExisting)
            {
                message = "Using existing mapping store.";
            }

            MessageBox.Show(
                message + "\r\nPress Save to save this Mapping Store connection",
                "Success",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            nextButton.Enabled = true;
            nextButton.Focus();
        }

        /// <summary>
        /// Tests the connection.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns>A string containing null if no error occured while testing the connection, otherwise ErrorMessage</returns>
        private string testConnection(string connectionString)
        {
            // Opening and disposing the connection is the whole test. Returns null on success; the
            // message of any exception, DbException or otherwise, is logged and returned.
            string errormsg = null;
            try
            {
                using (DbConnection conn = this.CreateConnection())
                {
                    conn.ConnectionString = connectionString;
                    conn.Open();
                }
            }
            catch (DbException ex)
            {
                _log.Error(ex.Message, ex);
                errormsg = ex.Message;
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                errormsg = ex.Message;
            }

            return errormsg;
        }

        private void upgradeDb(int rowno)
        {
            try
            {
                // The temporary settings both register the connection with
                // TempConnectionStringFactory and go to upgradeWorker, which builds its own
                // connection from them. If starting fails the message goes into row rowno.
                TempConnectionStringFactory.TempSettings = new ConnectionStringSettings("org.ralralor.ma.Properties.Settings.maConnectionString.temp", this.buildConnectionString(), this._connectionEditUC.ProviderName);

                var connectionString = TempConnectionStringFactory.TempSettings;
                this.upgradeWorker.RunWorkerAsync(connectionString);
            }
            catch (Exception ex)
            {
                resultsdataGridView[1, rowno].Value = "Could not start connection to Mapping Store. Please check if all connection settings are filled. The error message was:\r\n" + ex.Message;
                LogHelper.Write(ex);
            }
        }
        
        /// <summary>
        /// Runs on a worker thread: it first rewrites SDMX 2.1 items using the choices in
        /// _sdmx21UpgradeComponents, then applies the schema upgrade. Exceptions are not caught
        /// here, so they reach the completed handler as e.Error.
        /// </summary>
        private void upgradeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DbConnection conn = this.CreateConnection();
            var settings = (ConnectionStringSettings)e.Argument;
            conn.ConnectionString = settings.ConnectionString;

            UpgradeHelper upgHelper = new UpgradeHelper(conn);

            upgHelper.Upgrade21Sdmx(_sdmx21UpgradeComponents);
            
            e.Result = upgHelper.ApplyUpgrade(settings);
        }

        /// <summary>
        /// Checks e.Error before reading e.Result, since reading Result after a failed worker
        /// throws. Results go into the last grid row, the upgrade row added in the found-store
        /// branch; error messages are joined with ';' and each listed exception is logged.
        /// </summary>
        private void upgradeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Control next = this.backButton;
            if (e.Error != null)
            {
                resultsdataGridView[1, this.resultsdataGridView.Rows.Count - 1].Value = e.Error.Message;
                LogHelper.Write(e.Error);
                backButton.Visible = true;
                this.stopProgressBar();
                next.Select();
                return;
            }

            IActionResult result = (IActionResult)e.Result;
            var rowno = this.resultsdataGridView.Rows.Count - 1;
            
            if (result.Status != StatusType.Error)
            {
                resultsdataGridView[1, rowno].Value = "Success";
                success(false);
                next = this.nextButton;
            }
            else
            {
                resultsdataGridView[1, rowno].Value = result.Messages.Aggregate((i, j) => i + ";" + j).TrimEnd(';');
                if (result.Exceptions != null)
                {
                    foreach (Exception exception in result.Exceptions)
                    {
                        LogHelper.Write(exception);
                    }
                }

                backButton.Visible = true;
            }

            this.stopProgressBar();
            next.Select();
        }

        /// <summary>
        /// Checks the admin page: the two passwords must match and the name must not be empty,
        /// while an empty matching password is accepted. On success it moves to the results page,
        /// starts the connection test and sets mustCreateUser so the final Save writes the account.
        /// </summary>
        private bool UserTabOK()
        {
            if (txtNewPassword.Text != txtNewPasswordRepeat.Text)
            {
                MessageBox.Show("You have provided different password in the 'Password' and 'Password Repeat' fields.");
                return false;
            }
            if (txtUsername.Text == string.Empty)
            {
                MessageBox.Show("You cannot leave an empty value on the Username field.");
                return false;
            }
            this.Cursor = Cursors.WaitCursor;
            this.nextButton.Enabled = false;
            this.backButton.Visible = false;
            this.nextButton.Text = "Save";
            this.initResultsTab2();
            this.Cursor = Cursors.Default;
            this.mustCreateUser = true;
            return true;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components can be null because InitializeComponent never assigns it.
            if (disposing && this.components != null)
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
            this.nextButton = new Button();
            this.cancelButton = new Button();
            this.mastoreTabControl = new TabControl();
            this.firstTabPage = new TabPage();
            this.label6 = new Label();
            this.connectionTabPage = new TabPage();
            this.resultsTabPage = new TabPage();
            this.resultsdataGridView = new DataGridView();
            this.actionColumn = new DataGridViewTextBoxColumn();
            this.resultColumn = new DataGridViewTextBoxColumn();
            this.foundTabPage = new TabPage();
            this.groupBox1 = new GroupBox();
            this.exitRadioButton = new RadioButton();
            this.replaceRadioButton = new RadioButton();
            this.maintainRadioButton = new RadioButton();
            this.userTabPage = new TabPage();
            this.label11 = new Label();
            this.txtNewPasswordRepeat = new TextBox();
            this.txtNewPassword = new TextBox();
            this.label12 = new Label();
            this.label7 = new Label();
            this.txtUsername = new TextBox();
            this.splitContainer1 = new SplitContainer();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.backButton = new Button();
            this.progressBar1 = new ProgressBar();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.progressBackgroundWorker = new BackgroundWorker();
            this.firstBackgroundWorker = new BackgroundWorker();
            this.secondbackgroundWorker = new BackgroundWorker();
            this.checkEmptyMSBackgroundWorker = new BackgroundWorker();
            this.upgradeWorker = new BackgroundWorker();
            this.mastoreTabControl.SuspendLayout();
            this.firstTabPage.SuspendLayout();
            this.resultsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsdataGridView)).BeginInit();
            this.foundTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.userTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(271, 3);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(70, 23);
            this.nextButton.TabIndex = 7;
            this.nextButton.Text = "Next";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(431, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(53, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // mastoreTabControl
            // 
            this.mastoreTabControl.Controls.Add(this.firstTabPage);
            this.mastoreTabControl.Controls.Add(this.connectionTabPage);
            this.mastoreTabControl.Controls.Add(this.resultsTabPage);
            this.mastoreTabControl.Controls.Add(this.foundTabPage);
            this.mastoreTabControl.Controls.Add(this.userTabPage);
            this.mastoreTabControl.Dock = DockStyle.Fill;
            this.mastoreTabControl.Location = new System.Drawing.Point(0, 0);
            this.mastoreTabControl.Name = "mastoreTabControl";
            this.mastoreTabControl.SelectedIndex = 0;
            this.mastoreTabControl.Size = new System.Drawing.Size(488, 436);
            this.mastoreTabControl.TabIndex = 14;
            this.mastoreTabControl.TabStop = false;
            // 
            // firstTabPage
            // 
            this.firstTabPage.Controls.Add(this.label6);
            this.firstTabPage.Location = new System.Drawing.Point(4, 22);
            this.firstTabPage.Name = "firstTabPage";
            this.firstTabPage.Padding = new Padding(3);
            this.firstTabPage.Size = new System.Drawing.Size(480, 410);
            this.firstTabPage.TabIndex = 0;
            this.firstTabPage.Text = "Welcome";
            this.firstTabPage.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(26, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(296, 24);
            this.label6.TabIndex = 0;
            this.label6.Text = "Welcome to Mapping Assistant";
            // 
            // connectionTabPage
            // 
            this.connectionTabPage.Location = new System.Drawing.Point(4, 22);
            this.connectionTabPage.Name = "connectionTabPage";
            this.connectionTabPage.Padding = new Padding(3);
            this.connectionTabPage.Size = new System.Drawing.Size(480, 332);
            this.connectionTabPage.TabIndex = 2;
            this.connectionTabPage.Text = "Connection";
            this.connectionTabPage.UseVisualStyleBackColor = true;
            // 
            // resultsTabPage
            // 
            this.resultsTabPage.Controls.Add(this.resultsdataGridView);
            this.resultsTabPage.Location = new System.Drawing.Point(4, 22);
            this.resultsTabPage.Name = "resultsTabPage";
            this.resultsTabPage.Padding = new Padding(3);
            this.resultsTabPage.Size = new System.Drawing.Size(480, 332);
            this.resultsTabPage.TabIndex = 3;
            this.resultsTabPage.Text = "Results";
            this.resultsTabPage.UseVisualStyleBackColor = true;
            // 
            // resultsdataGridView
            // 
            this.resultsdataGridView.AllowUserToAddRows = false;
            this.resultsdataGridView.AllowUserToDeleteRows = false;
            this.resultsdataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultsdataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.actionColumn,
            this.resultColumn});
            this.resultsdataGridView.Dock = DockStyle.Fill;
            this.resultsdataGridView.Location = new System.Drawing.Point(3, 3);
            this.resultsdataGridView.Name = "resultsdataGridView";
            this.resultsdataGridView.ReadOnly = true;
            this.resultsdataGridView.RowHeadersVisible = false;
            this.resultsdataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.resultsdataGridView.Size = new System.Drawing.Size(474, 326);
            this.resultsdataGridView.TabIndex = 0;
            this.resultsdataGridView.TabStop = false;
            // 
            // actionColumn
            // 
            this.actionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.actionColumn.FillWeight = 149.2386F;
            this.actionColumn.HeaderText = "Action";
            this.actionColumn.Name = "actionColumn";
            this.actionColumn.ReadOnly = true;
            // 
            // resultColumn
            // 
            this.resultColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.resultColumn.FillWeight = 50.76142F;
            this.resultColumn.HeaderText = "Result";
            this.resultColumn.Name = "resultColumn";
            this.resultColumn.ReadOnly = true;
            // 
            // foundTabPage
            // 
            this.foundTabPage.Controls.Add(this.groupBox1);
            this.foundTabPage.Location = new System.Drawing.Point(4, 22);
            this.foundTabPage.Name = "foundTabPage";
            this.foundTabPage.Padding = new Padding(3);
            this.foundTabPage.Size = new System.Drawing.Size(480, 332);
            this.foundTabPage.TabIndex = 4;
            this.foundTabPage.Text = "Found Mapping Store";
            this.foundTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.exitRadioButton);
            this.groupBox1.Controls.Add(this.replaceRadioButton);
            this.groupBox1.Controls.Add(this.maintainRadioButton);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 326);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "A Mapping Store has been found";
            // 
            // exitRadioButton
            // 
            this.exitRadioButton.AutoSize = true;
            this.exitRadioButton.Location = new System.Drawing.Point(61, 142);
            this.exitRadioButton.Name = "exitRadioButton";
            this.exitRadioButton.Size = new System.Drawing.Size(42, 17);
            this.exitRadioButton.TabIndex = 2;
            this.exitRadioButton.Text = "Exit";
            this.exitRadioButton.UseVisualStyleBackColor = true;
            // 
            // replaceRadioButton
            // 
            this.replaceRadioButton.AutoSize = true;
            this.replaceRadioButton.Location = new System.Drawing.Point(61, 93);
            this.replaceRadioButton.Name = "replaceRadioButton";
            this.replaceRadioButton.Size = new System.Drawing.Size(412, 17);
            this.replaceRadioButton.TabIndex = 1;
            this.replaceRadioButton.Text = "Create new Mapping Store. WARNING this will replace the existing Mapping Store";
            this.replaceRadioButton.UseVisualStyleBackColor = true;
            // 
            // maintainRadioButton
            // 
            this.maintainRadioButton.AutoSize = true;
            this.maintainRadioButton.Checked = true;
            this.maintainRadioButton.Location = new System.Drawing.Point(61, 47);
            this.maintainRadioButton.Name = "maintainRadioButton";
            this.maintainRadioButton.Size = new System.Drawing.Size(199, 17);
            this.maintainRadioButton.TabIndex = 0;
            this.maintainRadioButton.TabStop = true;
            this.maintainRadioButton.Text = "Maintain/Use existing Mapping Store";
            this.maintainRadioButton.UseVisualStyleBackColor = true;
            // 
            // userTabPage
            // 
            this.userTabPage.Controls.Add(this.label11);
            this.userTabPage.Controls.Add(this.txtNewPasswordRepeat);
            this.userTabPage.Controls.Add(this.txtNewPassword);
            this.userTabPage.Controls.Add(this.label12);
            this.userTabPage.Controls.Add(this.label7);
            this.userTabPage.Controls.Add(this.txtUsername);
            this.userTabPage.Location = new System.Drawing.Point(4, 22);
            this.userTabPage.Name = "userTabPage";
            this.userTabPage.Padding = new Padding(3);
            this.userTabPage.Size = new System.Drawing.Size(480, 332);
            this.userTabPage.TabIndex = 5;
            this.userTabPage.Text = "Set Admin User Account";
            this.userTabPage.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(59, 118);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(91, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Password Repeat";
            // 
            // txtNewPasswordRepeat
            // 
            this.txtNewPasswordRepeat.Location = new System.Drawing.Point(188, 111);
            this.txtNewPasswordRepeat.Name = "txtNewPasswordRepeat";
            this.txtNewPasswordRepeat.PasswordChar = '*';
            this.txtNewPasswordRepeat.Size = new System.Drawing.Size(223, 20);
            this.txtNewPasswordRepeat.TabIndex = 8;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(188, 85);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(223, 20);
            this.txtNewPassword.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(97, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "Password";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(97, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Username";
            // 
            // txtUsername
            // 
            this.txtUsername.Enabled = false;
            this.txtUsername.Location = new System.Drawing.Point(188, 59);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(223, 20);
            this.txtUsername.TabIndex = 4;
            this.txtUsername.Text = "admin";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mastoreTabControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(488, 475);
            this.splitContainer1.SplitterDistance = 436;
            this.splitContainer1.TabIndex = 15;
            this.splitContainer1.TabStop = false;

            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 189F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 79F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 84F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 59F));
            this.tableLayoutPanel1.Controls.Add(this.nextButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.backButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(488, 35);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // backButton
            // 
            this.backButton.Enabled = false;
            this.backButton.Location = new System.Drawing.Point(192, 3);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(73, 23);
            this.backButton.TabIndex = 8;
            this.backButton.Text = "Back";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new EventHandler(this.backButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 3);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(101, 20);
            this.progressBar1.TabIndex = 10;
            this.progressBar1.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 149.2386F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Action";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 50.76142F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Result";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // progressBackgroundWorker
            // 
            this.progressBackgroundWorker.WorkerReportsProgress = true;
            this.progressBackgroundWorker.WorkerSupportsCancellation = true;
            this.progressBackgroundWorker.DoWork += new DoWorkEventHandler(this.progressBackgroundWorker_DoWork);
            this.progressBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.progressBackgroundWorker_ProgressChanged);
            this.progressBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.progressBackgroundWorker_RunWorkerCompleted);
            // 
            // firstBackgroundWorker
            // 
            this.firstBackgroundWorker.DoWork += new DoWorkEventHandler(this.firstBackgroundWorker_DoWork);
            this.firstBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.firstBackgroundWorker_RunWorkerCompleted);
            // 
            // secondbackgroundWorker
            // 
            this.secondbackgroundWorker.DoWork += this.secondbackgroundWorker_DoWork;
            this.secondbackgroundWorker.RunWorkerCompleted += this.secondbackgroundWorker_RunWorkerCompleted;
            // 
            // checkEmptyMSBackgroundWorker
            // 
            this.checkEmptyMSBackgroundWorker.DoWork += new DoWorkEventHandler(this.checkEmptyMSBackgroundWorker_DoWork);
            this.checkEmptyMSBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.checkEmptyMSBackgroundWorker_RunWorkerCompleted);
            // 
            // upgradeWorker
            // 
            this.upgradeWorker.DoWork += this.upgradeWorker_DoWork;
            this.upgradeWorker.RunWorkerCompleted += this.upgradeWorker_RunWorkerCompleted;
            // 
            // MaStoreConnectionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(488, 475);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaStoreConnectionDialog";
            this.Text = "Mapping store connection wizard";
            this.mastoreTabControl.ResumeLayout(false);
            this.firstTabPage.ResumeLayout(false);
            this.firstTabPage.PerformLayout();
            this.resultsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsdataGridView)).EndInit();
            this.foundTabPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.userTabPage.ResumeLayout(false);
            this.userTabPage.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The state of the mapping store found in the target database
        /// </summary>
        private enum MappingStoreState
        {
            /// <summary>
            /// No table named artefact in the database.
            /// </summary>
            EMPTY, 
            /// <summary>
            /// A store at the version this program requires.
            /// </summary>
            COMPATIBLE, 
            /// <summary>
            /// A store older than required, which can be upgraded.
            /// </summary>
            OLDER, 
            /// <summary>
            /// A store newer than this program supports, reported as an error.
            /// </summary>
            NEWER
        }
    }
}

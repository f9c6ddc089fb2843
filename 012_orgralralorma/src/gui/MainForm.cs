/*
 * MainForm is the application's shell window: it hosts at most one central user control in panel1,
 * chosen from the File menu, and shows status text and a progress bar for long jobs. On load it
 * runs a fixed startup sequence: the store connection dialog when needed, then a background
 * connection test behind a modal splash, then an upgrade check, login, the language selector and a
 * chain of checks. Each check counts rows in the Mapping Store and offers to open the panel for
 * whatever is missing. Two fields steer that chain: _cancelWizard stops it, and a non-null
 * _currentCentralPanel makes every later step skip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Org.Sdmxsource.Sdmx.Api.Constants;
using org.ralralor.ma.Controller;
using org.ralralor.ma.ErrorHandler;
using org.ralralor.ma.gui.Dialogs;
using org.ralralor.ma.gui.userControls;
using org.ralralor.ma.gui.userControls.connections;
using org.ralralor.ma.gui.userControls.dataset;
using org.ralralor.ma.gui.userControls.mappingSet;
using org.ralralor.ma.gui.userControls.structure;
using org.ralralor.ma.gui.userControls.userManagement;
using org.ralralor.ma.Helper;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;

using org.ralralor.ma.Properties;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using Application = System.Windows.Forms.Application;
using Settings = org.ralralor.ma.Properties.Settings;
namespace org.ralralor.ma.gui
{
    /// <summary>
    /// Description of MainForm.
    /// </summary>
    public partial class MainForm : Ralralor.Ma.Ui.BaseFormWithIcon
    {
        /// <summary>
        /// Shared by all instances; the Check* steps log here the exceptions they also show to the
        /// user.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(MainForm));
        /// <summary>
        /// Only used to obtain the RolesImporter whose Write method ImportRoles runs on its own
        /// thread.
        /// </summary>
        private readonly PluginManager _pluginManager = new PluginManager();
        /// <summary>
        /// Bound to RunWizardDefault in the constructor and invoked after the close button empties
        /// the central area, so the store checks run again.
        /// </summary>
        private readonly RunWizard _wizardDelegate;
        /// <summary>
        /// Shown modally in MainFormLoad while the background worker tests the store, and closed
        /// only by the worker's completion handler.
        /// </summary>
        private SplashDialog _splashDialog = new SplashDialog();
        /// <summary>
        /// Set to true at the start of each Check* step and cleared when the step is satisfied or
        /// the user agreed to fix it; while true, RunWizardDefault skips the steps that follow.
        /// </summary>
        private bool _cancelWizard;
        /// <summary>
        /// The single control hosted in panel1, or null when the central area is empty; null is
        /// also a condition for every RunWizardDefault step.
        /// </summary>
        private UserControl _currentCentralPanel;
        /// <summary>
        /// Hands the worker's result from CheckDatabaseConnectionWrkRunWorkerCompleted to
        /// MainFormLoad once the splash's ShowDialog returns.
        /// </summary>
        private RunWorkerCompletedEventArgs _connectionCheck;

        /// <summary>
        /// Parameterless signature that matches RunWizardDefault, so it can be passed to
        /// Control.Invoke.
        /// </summary>
        private delegate void RunWizard();

        public MainForm()
        {
            // Creates every designer control; nothing below may touch a control before this call.
            InitializeComponent();
            _currentCentralPanel = null;
            _wizardDelegate = RunWizardDefault;
        }

        /// <summary>
        /// Child panels and dialogs write progress messages here; the Check* steps append to it,
        /// giving texts such as "...in Mapping Store...3 found".
        /// </summary>
        public string StatusBarText
        {
            get { return statusBarText.Text; }
            set
            {
                // A write from a non-UI thread is marshalled to the UI thread with a blocking
                // Invoke; the getter reads the label directly with no marshalling.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => { statusBarText.Text = value; }));
                }
                else
                {
                    statusBarText.Text = value;
                }
            }
        }

        /// <summary>
        /// Encodes three states in one int: 100 or more resets the bar to 0 and hides it, a
        /// negative value shows a marquee and leaves Value untouched, and 0 to 99 shows a
        /// continuous bar at that value.
        /// </summary>
        public int StatusProgressBar
        {
            get { return toolStripProgressBar1.Value; }
            set
            {
                if (value >= 100)
                {
                    toolStripProgressBar1.Value = 0;
                    toolStripProgressBar1.Visible = false;
                }
                else if (value < 0)
                {
                    toolStripProgressBar1.Visible = true;
                    toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
                    // Only 0 to 99 reach here, which stays within the bar's default range of 0 to
                    // 100.
                    if (!toolStripProgressBar1.Visible)
                    {
                        toolStripProgressBar1.Visible = true;
                    }
                    toolStripProgressBar1.Value = value;
                }
            }
        }

        /// <summary>
        /// Each count builds a fresh table adapter and returns its GetCount; any database exception
        /// reaches the calling Check* step, which catches it.
        /// </summary>
        public static long GetConnectionsCount()
        {
            var adapter = new DB_CONNECTIONTableAdapter();
            return adapter.GetCount();
        }

        /// <summary>
        /// Read by CheckDataflows, the first step of RunWizardDefault.
        /// </summary>
        public static long GetDataflowsCount()
        {
            var adapter = new DATAFLOWTableAdapter();
            return adapter.GetCount();
        }

        /// <summary>
        /// Read by CheckDatasets.
        /// </summary>
        public static long GetDatasetsCount()
        {
            var adapter = new DATASETTableAdapter();
            return adapter.GetCount();
        }

        /// <summary>
        /// Read by CheckMappingSets, the last step of the chain.
        /// </summary>
        public static long GetMappingSetsCount()
        {
            var adapter = new MAPPING_SETTableAdapter();
            return adapter.GetCount();
        }

        /// <summary>
        /// Swaps the hosted panel. If the current one fails validation, layout is resumed and
        /// newCentralPanel is never added, so the user stays on the old panel with its input
        /// intact.
        /// </summary>
        public void OpenCentralPanel(UserControl newCentralPanel)
        {
            SuspendLayout();
            panel1.SuspendLayout();

            if (!CloseCurrentCentralPanel()) {
                panel1.ResumeLayout(false);
                ResumeLayout();
                return;
            }
            _currentCentralPanel = newCentralPanel;
            _currentCentralPanel.SuspendLayout();

            // The old panel was cleared just before, so the new control is panel1.Controls[0],
            // which the margin calculation below reads.
            panel1.Controls.Add(_currentCentralPanel);

            // The explicit size is the panel size minus the control's uniform margin: a 1016x663
            // panel and a margin of 3 give 1013x660. MainFormResize keeps the same rule.
            int marginOffset = panel1.Controls[0].Margin.All;
            int panelHeight = panel1.Size.Height;
            int panelWidth = panel1.Size.Width;
            var panelSize = new Size(panelWidth - marginOffset, panelHeight - marginOffset);
            _currentCentralPanel.Size = panelSize;

            _currentCentralPanel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            _currentCentralPanel.Dock = DockStyle.Fill;
            _currentCentralPanel.TabIndex = 1;
            _currentCentralPanel.PerformLayout();

            _currentCentralPanel.ResumeLayout(false);
            panel1.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout();
            // The close button is shown whenever a panel is hosted; CloseCurrentCentralPanel hides
            // it again.
            closeToolStripButton.Visible = true;
        }

        /// <summary>
        /// Locks the whole container (menus, toolbar, content) and shows a wait cursor until
        /// StopProgressBar is called. A time of 0 or less gives an endless marquee. Otherwise each
        /// timer tick adds 1, so time=5 sets a 50 ms interval and the bar fills in about 100 ticks,
        /// or 5 s.
        /// </summary>
        public void StartProgressBar(string statusMessage, int time)
        {
            toolStripContainer1.Enabled = false;
            StatusBarText = statusMessage;
            Cursor = Cursors.WaitCursor;
            // This branch also keeps a zero Interval away from the timer.
            if (time <= 0)
            {
                StatusProgressBar = -1;
            }
            else
            {
                // Once the bar reaches 100 it hides and resets to 0, but the timer keeps running,
                // so it restarts from 1 until StopProgressBar disables it.
                progressBarTimer.Interval = time * 10;
                progressBarTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Same as StartProgressBar, and also starts refreshTimer, which repaints the form on every
        /// tick at the timer's default 100 ms interval while the UI is locked.
        /// </summary>
        public void StartProgressBarWithRefresh(string statusMessage, int time)
        {
            toolStripContainer1.Enabled = false;
            StatusBarText = statusMessage;
            Cursor = Cursors.WaitCursor;
            if (time <= 0)
            {
                StatusProgressBar = -1;
            }
            else
            {
                progressBarTimer.Interval = time * 10;
                progressBarTimer.Enabled = true;
            }

            refreshTimer.Enabled = true;
        }

        /// <summary>
        /// Undoes both Start methods; writing 101 takes the &gt;=100 branch of StatusProgressBar,
        /// which hides the bar and sets Value back to 0 for the next run.
        /// </summary>
        public void StopProgressBar()
        {
            progressBarTimer.Enabled = false;
            refreshTimer.Enabled = false;
            toolStripContainer1.Enabled = true;
            Cursor = Cursors.Default;
            StatusProgressBar = 101;
            StatusBarText = "Ready";
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The base call raises the Closing event first; the validation and language prompt run
            // after it.
            base.OnClosing(e);
            // If any enabled child fails validation, the close is cancelled and the language
            // question is not asked.
            if (ValidateChildren(ValidationConstraints.Enabled))
            {
                SaveCurrentLanguageQuestion();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Asks only when the language chosen in this session differs from the saved default;
        /// answering Yes stores it and saves the settings at once.
        /// </summary>
        private static void SaveCurrentLanguageQuestion()
        {
            if (Settings.Default.DefaultLanguage != LanguageHelper.CurrentLanguage)
            {
                if (MessageBox.Show("Default language was changed while working with the Mapping Assistant. Do you want Mapping Assistant to remember this change the next time it loads?",
                                    "Question", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Settings.Default.DefaultLanguage = LanguageHelper.CurrentLanguage;
                    Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Shows the store connection dialog. Cancel returns false, and every caller then exits or
        /// stops. OK clears the firstRun setting, saves it and starts the roles import. Used at
        /// first start, after a failed connection test and for an agreed upgrade.
        /// </summary>
        private bool FirstRun()
        {
                var mappingStoreDialog2 = new MaStoreConnectionDialog();
            if (mappingStoreDialog2.ShowDialog() != DialogResult.OK)
                return false;
            
                Settings.Default.firstRun = false;
                Settings.Default.Save();
            ImportRoles();
            return true;
        }

        /// <summary>
        /// Write runs on a new thread that is never joined, so the UI stays responsive. A new
        /// Thread is a foreground thread by default, so the process does not end before Write
        /// finishes. The status text set here is not reset by this method.
        /// </summary>
        private void ImportRoles()
        {
            StatusBarText = "Checking/Applying default SDMX v2.0 Component Roles";            
            Thread rolesThread = new Thread(_pluginManager.GetInstance<RolesImporter>().Write);
            rolesThread.Start();
        }     

        private void AboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The using block disposes the modal box once it closes.
            using (var about = new MainAboutBox())
            {
                about.ShowDialog();
            }
        }

        /// <summary>
        /// Wizard step for database connections. With none found, Yes clears _cancelWizard and
        /// opens the Connections panel, and No leaves the flag set, which ends the chain. On an
        /// exception the message is shown and logged, the flag stays true and "Error" is appended
        /// to the status text.
        /// </summary>
        private void CheckConnections()
        {
            try
            {
                _cancelWizard = true;
                StatusBarText = "Checking if there are any connection to a dissemination database in Mapping Store...";
                long connectionCount = GetConnectionsCount();
                // Appends the count to the message just set, for example "...Mapping Store...0
                // found".
                StatusBarText = StatusBarText + connectionCount + " found";
                if (connectionCount <= 0)
                {
                    if (MessageBox.Show("No Connections to dissemination databases found in Mapping Store. Connections can be added at File->Connections . Do you want to make a new connection ?", Resources.QuestionTitle,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _cancelWizard = false;
                        // Opening a panel makes _currentCentralPanel non-null, so the following
                        // steps are skipped anyway.
                        SelectCentralPanel(connectionsToolStripMenuItem, new EventArgs());
                    }
                }
                else
                {
                    _cancelWizard = false;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    "An error occurred while trying to get the number of connections from the Mapping Store. The error was:\r\n" +
                    exception.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _log.Error("An error occurred while trying to get the number of connections from the Mapping Store. The error was:\r\n", exception);
                StatusBarText += "Error";
            }
        }

        /// <summary>
        /// Runs on the worker's thread; any exception thrown by TestDatabaseConnection is caught by
        /// the BackgroundWorker and arrives in RunWorkerCompleted as e.Error.
        /// </summary>
        private void CheckDatabaseConnectionWrkDoWork(object sender, DoWorkEventArgs e)
        {
            TestDatabaseConnection();
        }

        /// <summary>
        /// Runs on the UI thread after TestDatabaseConnection. Closing the splash ends the modal
        /// ShowDialog in MainFormLoad, which then goes on with <see cref="ConnectionChecked"/>.
        /// </summary>
        private void CheckDatabaseConnectionWrkRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Mono loses an exit asked for while the splash's modal loop runs, and a hidden splash
            // leaves this form disabled: the splash is only closed here.
            _connectionCheck = e;
            // The result must be stored before Close, because closing ends ShowDialog in
            // MainFormLoad, which reads _connectionCheck straight away.
            _splashDialog.Close();
        }

        /// <summary>
        /// Any exception from the connection test arrives here as e.Error.
        /// </summary>
        private void ConnectionChecked(RunWorkerCompletedEventArgs e)
        {
            // A failed test shows the store error and then offers the store connection dialog
            // again; cancelling it ends the application.
            if (e.Error != null)
            {
                MappingStoreErrorHandler mappingStoreErrorHandler = new MappingStoreErrorHandler();
                mappingStoreErrorHandler.HandleError(e.Error);
                if (!FirstRun())
                {
                    Application.Exit();
                    return;
                }
            }
            // CheckUpgrade has already closed or exited the application when it returns false.
            if (!CheckUpgrade())
            {
                return;
            }
            // DoLogin exits the application itself when the login is cancelled.
            if (!DoLogin())
            {
                return;
            }
            // The language selector is added only after a successful login.
            InitLanguageControl();
            RunWizardDefault();

            // If no check opened a panel, for example because every count was non-zero, the
            // initiation screen fills the central area.
            if (_currentCentralPanel == null)
            {
                var initiationScreen = new InitiationScreen(this);
                OpenCentralPanel(initiationScreen);
            }
        }

        /// <summary>
        /// First wizard step. With no dataflows, Yes runs the structure wizard modally and clears
        /// _cancelWizard only if it ends with OK. No opens the structure panel instead, which stops
        /// the chain because a panel is then hosted.
        /// </summary>
        private void CheckDataflows()
        {
            try
            {
                _cancelWizard = true;
                StatusBarText = "Checking if there are any dataflows in Mapping Store...";
                long dataflowCount = GetDataflowsCount();
                StatusBarText = StatusBarText + dataflowCount + " found";
                if (dataflowCount <= 0)
                {
                    if (MessageBox.Show(
                        "No dataflows found in Mapping Store. Dataflows can be added either at File->Manage Categories and Structures, or by running the Structure wizard. Do you want to use the Structure wizard ?",
                        Resources.QuestionTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Modal; the wizard object is disposed explicitly once ShowDialog returns.
                        var structureWizard = new StructrureWizard();
                        if (structureWizard.ShowDialog() == DialogResult.OK)
                        {
                            _cancelWizard = false;
                        }
                        structureWizard.Dispose();
                    }
                    else
                    {
                        SelectCentralPanel(structureToolStripMenuItem, new EventArgs());
                    }
                }
                else
                {
                    _cancelWizard = false;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    "An error occurred while trying to get the number of dataflows from the Mapping Store. The error was:\r\n" +
                    exception.Message, Resources.ErrorTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _log.Error("An error occurred while trying to get the number of dataflows from the Mapping Store. The error was:\r\n", exception);
                StatusBarText += "Error";
            }
        }

        /// <summary>
        /// Same pattern as CheckConnections, for datasets: Yes opens the Datasets panel, No leaves
        /// _cancelWizard set, and any non-zero count clears it.
        /// </summary>
        private void CheckDatasets()
        {
            try
            {
                _cancelWizard = true;
                StatusBarText = "Checking if there are any datasets defined in Mapping Store...";
                long datasetCount = GetDatasetsCount();
                StatusBarText = StatusBarText + datasetCount + " found";
                if (datasetCount <= 0)
                {
                    if (MessageBox.Show(
                        "No Dataset found in Mapping Store. Datasets can be added either at File->Datasets . Do you want to make a new dataset now ?",
                        Resources.QuestionTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _cancelWizard = false;
                        SelectCentralPanel(datasetToolStripMenuItem, new EventArgs());
                    }
                }
                else
                {
                    _cancelWizard = false;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    "An error occurred while trying to get the number of datasets from the Mapping Store. The error was:\r\n" +
                    exception.Message, Resources.ErrorTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _log.Error("An error occurred while trying to get the number of datasets from the Mapping Store. The error was:\r\n", exception);
                StatusBarText += "Error";
            }
        }

        /// <summary>
        /// Last wizard step, so nothing in RunWizardDefault follows it. With no mapping sets, Yes
        /// opens the Mapping Sets panel and clears _cancelWizard; errors are shown, logged and
        /// appended to the status text as in the other steps.
        /// </summary>
        private void CheckMappingSets()
        {
            try
            {
                _cancelWizard = true;
                StatusBarText = "Checking if there are any mapping sets defined in Mapping Store...";
                long mappingSetCount = GetMappingSetsCount();
                StatusBarText = StatusBarText + mappingSetCount + " found";
                if (mappingSetCount <= 0)
                {
                    if (MessageBox.Show(
                        "No Mapping Set found in Mapping Store. Mapping Sets can be added either at File->Mapping Sets . Do you want to make a new Mapping Set now ?",
                        Resources.QuestionTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SelectCentralPanel(mappingSetsToolStripMenuItem, new EventArgs());
                        _cancelWizard = false;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    "An error occurred while trying to get the number of mapping sets from the Mapping Store. The error was:\r\n" +
                    exception.Message, Resources.ErrorTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _log.Error("An error occurred while trying to get the number of mapping sets from the Mapping Store. The error was:\r\n", exception);
                StatusBarText += "Error";
            }
        }

        /// <summary>
        /// An older store can be upgraded only if the user agrees; declining closes the form. A
        /// store newer than RequiredDBVersion is rejected with an exception naming the store's
        /// version. Returns false when the program ends instead.
        /// </summary>
        private bool CheckUpgrade()
        {
            // The helper compares the store's DBVersion with RequiredDBVersion for the current
            // MappingStoreDbManager.Connection.
            var upgradeHelper = new UpgradeHelper(MappingStoreDbManager.Connection);
            if (upgradeHelper.UpgradeNeeded)
            {
                StatusBarText += "Upgrade of Mapping Store is required";

                if (MessageBox.Show(
                    "The selected Mapping store is not compatible with this version of Mapping Assistant. You need to upgrade the existing Mapping Store to version "+ upgradeHelper.RequiredDBVersion +".\nDo you want to upgrade Mapping Store ?\nWARNING! Older versions of Mapping Assistant wont be able to connect to it.",
                    "Upgrade needed",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                    ) == DialogResult.Yes)
                {
                    // Agreeing reopens the store connection dialog through FirstRun; cancelling it
                    // exits the application.
                    if (!FirstRun())
                    {
                        Application.Exit();
                        return false;
                    }
                }
                else
                {
                    // Declining closes the form, which still raises OnClosing with its validation
                    // and language prompt.
                    Close();
                    return false;
                }
               
            }
            else
            {
                //upgrade not needed but need to check if the client is still compatible with the mapping store
                if (upgradeHelper.RequiredDBVersion < upgradeHelper.DBVersion)
                {
                    // Called from ConnectionChecked inside MainFormLoad's try block, so this lands
                    // in that catch: the error text is shown, then the store dialog and the login
                    // follow.
                    throw new InvalidOperationException("The selected Mapping store is not compatible with this version of Mapping Assistant. You need to use Mapping Assistant version " +
                                                        upgradeHelper.DBVersion); 
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when nothing is open, or when the open panel passes validation and has been
        /// removed and disposed. Returns false, and keeps the panel, when validation fails.
        /// </summary>
        private bool CloseCurrentCentralPanel()
        {
            if (_currentCentralPanel != null)
            {
                if (ValidateChildren(ValidationConstraints.Enabled))
                {
                    panel1.Controls.Clear();
                    _currentCentralPanel.Dispose();
                    _currentCentralPanel = null;
                    closeToolStripButton.Visible = false;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private void CloseToolStripButtonClick(object sender, EventArgs e)
        {
            if (CloseCurrentCentralPanel())
            {
                StatusBarText = "Ready";
                // Invoke runs the delegate synchronously on the UI thread, so the store checks run
                // again now that the central area is empty.
                Invoke(_wizardDelegate);
            }
        }

        /// <summary>
        /// A cancelled login exits the application and returns false. After a successful one, the
        /// menu follows the user type: administrators get "Users" plus the structure and store
        /// connection items, while others get "My Details" and have those items hidden.
        /// </summary>
        private bool DoLogin()
        {
            Login login = new Login();
            if (login.ShowDialog() != DialogResult.OK)
            {
                Application.Exit();
                Close();
                return false;
            }
            // Language data is reloaded only after login.
            LanguageHelper.LanguageSelectorReloadData(this);

            if (SecuritySystem.UserType == UserTypes.Administrator)
            {
                usersToolStripMenuItem1.Text = "Users";
            }
            else
            {
                usersToolStripMenuItem1.Text = "My Details";
            }

            structureToolStripMenuItem.Visible = SecuritySystem.UserType == UserTypes.Administrator;
            mappingStoreConnectionToolStripMenuItem.Visible = SecuritySystem.UserType == UserTypes.Administrator;
            toolStripSeparator2.Visible = SecuritySystem.UserType == UserTypes.Administrator;
            return true;
        }

        private void ExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            // ValidationConstraints.None validates every child control, not only enabled ones,
            // before the exit. The language prompt comes from OnClosing, which the exit raises:
            // asked here too, it came twice.
            if (ValidateChildren(ValidationConstraints.None))
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// The designer never puts closeToolStripButton on toolStrip1; this adds it together with a
        /// new language selector, aligned to the right. It is only called from ConnectionChecked.
        /// </summary>
        private void InitLanguageControl()
        {
            languageSelector1 = new org.ralralor.ma.gui.userControls.LanguageSelector();

            toolStrip1.Items.AddRange(new ToolStripItem[] { closeToolStripButton, languageSelector1 });
            // languageSelector1
            this.languageSelector1.Alignment = ToolStripItemAlignment.Right;
            this.languageSelector1.BackColor = System.Drawing.Color.Transparent;
            this.languageSelector1.Name = "languageSelector1";
            this.languageSelector1.Size = new System.Drawing.Size(127, 27);
            this.languageSelector1.Text = "languageSelector1";
            // Mono sizes the top tool strip panel to its first row only: room is made for this strip.
            toolStripContainer1.TopToolStripPanel.MinimumSize = new Size(0, toolStrip1.Bottom);

            // Repaints so the toolbar change shows at once.
            Refresh();
        }

        /// <summary>
        /// Startup entry point. It runs the store connection dialog when this is a first run or no
        /// connection string exists, then tests the store on a background worker behind the modal
        /// splash and continues in ConnectionChecked.
        /// </summary>
        private void MainFormLoad(object sender, EventArgs e)
        {
            // With AutoValidate disabled, focus changes never trigger validation; validation
            // happens only where ValidateChildren is called explicitly.
            AutoValidate = AutoValidate.Disable;
            StatusBarText = "Checking if there is a Mapping Store.";
            bool hasConnectionString = MappingStoreDbManager.HasConnectionString();

            if (Settings.Default.firstRun || !hasConnectionString)
            {
                StatusBarText = "First run detected. Running Mapping Store";
                if (!FirstRun())
                {
                    Application.Exit();
                    return;
                }

                StatusBarText = "Connection to MA Store established.";
            }

            try
            {
                // do this thing asynchronously
                checkDatabaseConnectionWrk.RunWorkerAsync();
                // The splash is recreated only if the field has been set to null; otherwise the
                // instance created with the form is reused.
                if (_splashDialog == null)
                {
                    _splashDialog = new SplashDialog();
                }
               // The modal loop keeps the UI responsive and delivers the worker's completion on
               // the UI thread, where the handler closes the splash and lets this call return.
               _splashDialog.ShowDialog();
               ConnectionChecked(_connectionCheck);
            }
            catch (Exception exception)
            {
                // Reached by exceptions from RunWorkerAsync, from the splash or from
                // ConnectionChecked, such as the version exception in CheckUpgrade.
                Ralralor.Ma.Helpers.LogHelper.Write(exception);
                StatusBarText += "Failure";
                MessageBox.Show("Could not connect to Mapping Store. Received the following error message while trying to connect to it :\r\n" + exception.Message, "Mapping Store connection error",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // This path goes to the store dialog and the login only; it does not run the
                // upgrade check, the language selector or the wizard chain.
                if (!FirstRun())
                {
                    Application.Exit();
                    return;
                }
                if (!DoLogin())
                {
                    return;
                }
                StatusBarText = "Connection to MA Store established.";
            }
        }

        /// <summary>
        /// Keeps a single hosted control at the panel size minus its margin, by the same rule as
        /// OpenCentralPanel, and skips the layout pass when the size already matches.
        /// </summary>
        private void MainFormResize(object sender, EventArgs e)
        {
            if (panel1.Controls.Count == 1)
            {
                int marginOffset = panel1.Controls[0].Margin.All;
                int panelHeight = panel1.Size.Height;
                int panelWidth = panel1.Size.Width;
                var panelSize = new Size(panelWidth - marginOffset, panelHeight - marginOffset);
                if (panel1.Controls[0].Size != panelSize)
                {
                    SuspendLayout();
                    panel1.SuspendLayout();

                    panel1.Controls[0].Size = panelSize;

                    panel1.ResumeLayout(false);
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Switches stores at runtime: it validates the children, shows the store dialog and, on
        /// OK, closes the current panel and repeats the roles import and login steps before running
        /// the wizard chain. No upgrade check runs on this path.
        /// </summary>
        private void MappingStoreConnectionToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (ValidateChildren(ValidationConstraints.Enabled))
            {
                var mappingStoreDialog2 = new MaStoreConnectionDialog();
                if (mappingStoreDialog2.ShowDialog() == DialogResult.OK)
                {
                    // Its result is ignored; the children were validated just before.
                    CloseCurrentCentralPanel();
                    // The connection held by MappingStoreDbManager is reset after a different
                    // store has been chosen.
                    MappingStoreDbManager.Connection = null;
                    // Cleared so that RunWizardDefault starts from its first step again.
                    _cancelWizard = false;
                    Focus();
                    ImportRoles();
                    if (!DoLogin())
                    {
                        return;
                    }
                    RunWizardDefault();
                }
            }
        }

        private void ProgressBarTimerTick(object sender, EventArgs e)
        {
            // Reads Value, adds 1 and writes it back through the setter, so reaching 100 hides and
            // resets the bar.
            StatusProgressBar++;
        }

        private void RefreshTimerTick(object sender, EventArgs e)
        {
            // Repaints the whole form while StartProgressBarWithRefresh keeps the container
            // disabled.
            Refresh();
        }

        /// <summary>
        /// Runs the store checks in the fixed order dataflows, connections, datasets, mapping sets.
        /// Each step runs only if the previous one left _cancelWizard false and opened no panel.
        /// Example: 2 dataflows and 0 connections, and the user answers Yes; the Connections panel
        /// opens and the dataset and mapping set steps are skipped.
        /// </summary>
        private void RunWizardDefault()
        {
            if (!_cancelWizard && (_currentCentralPanel == null))
            {
                CheckDataflows();
            }
            if (!_cancelWizard && (_currentCentralPanel == null))
            {
                CheckConnections();
            }
            if (!_cancelWizard && (_currentCentralPanel == null))
            {
                CheckDatasets();
            }
            if (!_cancelWizard && (_currentCentralPanel == null))
            {
                CheckMappingSets();
            }
        }

        /// <summary>
        /// Shared Click handler for the File menu items: it finds the clicked item by comparing
        /// sender to each field, builds the matching panel and hosts it. The container is disabled
        /// and a wait cursor shown while the panel is built.
        /// </summary>
        private void SelectCentralPanel(object sender, EventArgs e)
        {
            if (ValidateChildren())
            {
                UserControl newCentralPanel = null;

                StatusBarText = "Loading ... ";
                Cursor = Cursors.WaitCursor;
                toolStripContainer1.Enabled = false;
                if (sender.Equals(usersToolStripMenuItem1))
                {
                    // Non-administrators get the MyDetails dialog instead of a panel, so the
                    // current panel stays open.
                    if (SecuritySystem.UserType == UserTypes.Administrator)
                    {
                        StatusBarText = StatusBarText + "Users panel";
                        newCentralPanel = new UsersUC(this);
                    }
                    else
                    {
                        var dialog = new MyDetails();
                        dialog.ShowDialog();
                    }
                }
                else if (sender.Equals(connectionsToolStripMenuItem))
                {
                    StatusBarText = StatusBarText + "Connections panel";
                    newCentralPanel = new ConnectionsUC(this);
                }
                else if (sender.Equals(datasetToolStripMenuItem))
                {
                    StatusBarText = StatusBarText + "Datasets panel";
                    newCentralPanel = new DataSetTreeUC(this);
                }
                else if (sender.Equals(mappingSetsToolStripMenuItem))
                {
                    StatusBarText = StatusBarText + "Mapping sets panel";
                    newCentralPanel = new MappingSetUC(this);
                }
                else if (sender.Equals(structureToolStripMenuItem))
                {
                    StatusBarText = StatusBarText + "Structure panel";
                    newCentralPanel = new structurePanel(this);
                }
                else if (sender.Equals(sDMXArtefactsToolStripMenuItem))
                {
                }
                else if (sender.Equals(categorySchemesToolStripMenuItem))
                {
                    // The info object is built from the SDMX structure type; its plural name is
                    // added to the status text, and the same ArtefactsUC serves all six artefact
                    // kinds.
                    var artefactUC = new ArtefactUCInfo(SdmxStructureEnumType.CategoryScheme);
                    StatusBarText = StatusBarText + artefactUC.ArtefactPluralName;
                    newCentralPanel = new ArtefactsUC(this, artefactUC);
                }
                else if (sender.Equals(codelistsToolStripMenuItem))
                {
                    var artefactUC = new ArtefactUCInfo(SdmxStructureEnumType.CodeList);
                    StatusBarText = StatusBarText + artefactUC.ArtefactPluralName;
                    newCentralPanel = new ArtefactsUC(this, artefactUC);
                }
                else if (sender.Equals(dataflowsToolStripMenuItem))
                {
                    var artefactUC = new ArtefactUCInfo(SdmxStructureEnumType.Dataflow);
                    StatusBarText = StatusBarText + artefactUC.ArtefactPluralName;
                    newCentralPanel = new ArtefactsUC(this, artefactUC);
                }
                else if (sender.Equals(dSDsToolStripMenuItem))
                {
                    var artefactUC = new ArtefactUCInfo(SdmxStructureEnumType.Dsd);
                    StatusBarText = StatusBarText + artefactUC.ArtefactPluralName;
                    newCentralPanel = new ArtefactsUC(this, artefactUC);
                }
                else if (sender.Equals(conceptSchemesToolStripMenuItem))
                {
                    var artefactUC = new ArtefactUCInfo(SdmxStructureEnumType.ConceptScheme);
                    StatusBarText = StatusBarText + artefactUC.ArtefactPluralName;
                    newCentralPanel = new ArtefactsUC(this, artefactUC);
                }
                else if (sender.Equals(hierarchicalCodelistsToolStripMenuItem))
                {
                    var artefactUC = new ArtefactUCInfo(SdmxStructureEnumType.HierarchicalCodelist);
                    StatusBarText = StatusBarText + artefactUC.ArtefactPluralName;
                    newCentralPanel = new ArtefactsUC(this, artefactUC);
                }
                else if (sender.Equals(settingsToolStripMenuItem))
                {
                    StatusBarText = StatusBarText + "Settings";
                    // Unlike the other panels, SettingsUC is built without a reference to this
                    // form.
                    newCentralPanel = new SettingsUC();
                }
                else
                {
                    MessageBox.Show("Unimplemented Functionality.", "Unimplemented Functionality", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                }
                // The value stays null for the My Details dialog, the SDMX Artefacts parent item
                // and unmatched senders; the current panel is then kept.
                if (newCentralPanel != null)
                {
                    OpenCentralPanel(newCentralPanel);
                }
                toolStripContainer1.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on the worker thread. It opens and closes the store through MappingStoreDbManager,
        /// and a missing connection object becomes an exception that RunWorkerCompleted receives as
        /// e.Error.
        /// </summary>
        private void TestDatabaseConnection()
        {
                IDbConnection conn = null;
                try
                {
                    conn = MappingStoreDbManager.Connection;
                    System.Threading.Thread.Sleep(250);
                    if (conn != null)
                    {
                        MappingStoreDbManager.Open();
                    
                        MappingStoreDbManager.Close();
                        // This write to _cancelWizard happens on the worker thread, not the UI
                        // thread.
                        _cancelWizard = false;
                    }
                    else
                    {
                        throw new ApplicationException("Database connection cannot be created.");
                    }
                }
                finally
                {
                    if (conn != null)
                    {
                        // Runs on success and on failure, whenever a connection object was
                        // obtained.
                        conn.Close();
                    }
                }
        }
    }
}

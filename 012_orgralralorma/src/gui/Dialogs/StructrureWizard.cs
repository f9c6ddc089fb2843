/*
 * Lets the user pick up to three SDMX-ML structure files (category schemes, DSDs and dataflows),
 * previews the artefacts in each file in a grid, and imports the chosen files into the mapping
 * store on a background worker. Each path text box re-parses its file as soon as its text changes,
 * and the grid row counts then decide the Next and Finish buttons and which files get imported.
 * When the form loads, a second worker reads how many category schemes and DSDs the store already
 * holds, which lets setButtonsState allow skipping a step while its path is empty. The import
 * passes a three-slot path array to its worker. The worker reports a text message and then a
 * status for each slot, and the completion handler either shows the import summary or works out
 * from the results grid which file failed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net;
using org.ralralor.ma.Controller;
using org.ralralor.ma.CustomException;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Properties;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using System.ComponentModel;
using System.Collections.Generic;
using Ralralor.Sri.MappingStore.Store.Model;
using Org.Sdmxsource.Sdmx.Api.Model;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Manager.Parse;
using Org.Sdmxsource.Util;
using Org.Sdmxsource.Util.Io;

namespace org.ralralor.ma.gui.Dialogs {
    /// <summary>
    /// Adds three load pages to the pages of WizardTemplate; firstTabPage and resultsTabPage belong
    /// to the template.
    /// </summary>
    public class StructrureWizard : WizardTemplate {
        private static readonly ILog _log = LogManager.GetLogger(typeof (StructrureWizard));
        /// <summary>
        /// Reads the store counts away from the UI thread; it is started from the Load handler, not
        /// the constructor.
        /// </summary>
        private readonly BackgroundWorker getCurrentStructureCountWorker;
        private readonly FileSystemController _fileSystemController = new FileSystemController();
        /// <summary>
        /// A single parser instance serves all three text-changed handlers through GetSdmxObjects.
        /// </summary>
        private readonly IStructureParsingManager _structureParsing = new Org.Sdmxsource.Sdmx.Structureparser.Manager.Parsing.StructureParsingManager();
        /// <summary>
        /// Indexed like the import slots (0 category scheme, 1 DSD, 2 dataflow); used only to name
        /// a skipped slot in the results grid.
        /// </summary>
        private readonly string[] tabNames = new[]{"Category scheme", "DSD", "Dataflow"};
        /// <summary>
        /// Stays zero until the count worker finishes, and also if it fails, so until then an empty
        /// path cannot be used to skip the category scheme step.
        /// </summary>
        private int _categorySchemeInMaStore;
        private int _dsdInMaStore;
        private IContainer components;
        private TabPage loadCategorySchemetabPage;
        private Label label1;
        private Button browseCategorySchemeButton;
        private TextBox categorySchemeTextBox;
        private Label label2;
        private OpenFileDialog openSdmxFileDialog;
        private TabPage loadDsdTabPage;
        private Button browseDsdButton;
        private TextBox dsdTextBox;
        private Label label3;
        private Label label4;
        private TabPage loadDataflowTabPage;
        private Button browseDataflowButton;
        private TextBox dataflowTextBox;
        private Label label5;
        private Label label7;
        private GroupBox groupBox1;
        private DataGridView categorySchemeDataGridView;
        private DataGridViewTextBoxColumn categorySchemeNameColumn;
        private DataGridViewTextBoxColumn categorySchemeIDColumn;
        private DataGridViewTextBoxColumn categorySchemeVersionColumn;
        private DataGridViewTextBoxColumn categorySchemeAgencyColumn;
        private GroupBox groupBox2;
        private DataGridView dsdDataGridView;
        private DataGridViewTextBoxColumn dsdNameColumn;
        private DataGridViewTextBoxColumn dsdIdColumn;
        private DataGridViewTextBoxColumn dsdVersionColumn;
        private DataGridViewTextBoxColumn dsdAgencyColumn;
        private GroupBox groupBox3;
        private DataGridView dataflowDataGridView;
        private DataGridViewTextBoxColumn dataflowNameColumn;
        private DataGridViewTextBoxColumn dataflowIdColumn;
        private DataGridViewTextBoxColumn dataflowVersionColumn;
        private DataGridViewTextBoxColumn dataflowAgencyColumn;
        /// <summary>
        /// Created in InitializeComponent with WorkerReportsProgress set, which the ReportProgress
        /// calls in its DoWork handler need.
        /// </summary>
        private BackgroundWorker importBackgroundWorker;

        /// <summary>
        /// Hooks the count worker to Load so the store query starts only once the form is loading,
        /// after the template tabs have been hidden.
        /// </summary>
        public StructrureWizard() {
            InitializeComponent();
            Text = "Import SDMX-ML Structure wizard";
            hideRemoveTabs();
            this.getCurrentStructureCountWorker = new BackgroundWorker();
            this.getCurrentStructureCountWorker.DoWork += this.getCurrentStructureCountWorker_DoWork;
            this.getCurrentStructureCountWorker.RunWorkerCompleted += this.getCurrentStructureCountWorker_RunWorkerCompleted;
            this.Load += this.StructrureWizard_Load;
        }

        /// <summary>
        /// Works in two stages: the first press switches to the results page (re-adding it if it
        /// was removed) and starts the import, and the second press, possible only after a
        /// successful import re-enables Finish, closes with OK.
        /// </summary>
        protected override void HandleFinish(int tabIndex) {
            TabPage resultsPage = resultsTabPage;
            if (!mastoreTabControl.SelectedTab.Equals(resultsPage)) {
                nextButton.Enabled = false;
                finishButton.Enabled = false;
                if (resultsPage != null && !mastoreTabControl.TabPages.Contains(resultsPage)) {
                    mastoreTabControl.TabPages.Add(resultsPage);
                }
                mastoreTabControl.SelectedTab = resultsPage;
                importToMappingStore();
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A slot gets a path only if that step's grid has rows, meaning the file parsed and held
        /// artefacts; other slots stay null and are reported as skipped. Example: category grid
        /// with 2 rows, empty DSD grid and dataflow grid with 1 row gives {csPath, null, dfPath}.
        /// The results grid is cleared first so that its row indices match slot indices in the
        /// progress handler.
        /// </summary>
        protected void importToMappingStore() {
            resultsdataGridView.Rows.Clear();
            string[] files = new string[3];
            if(categorySchemeDataGridView.Rows.Count > 0)
                files[0] = categorySchemeTextBox.Text;
            if(dsdDataGridView.Rows.Count>0)
                files[1] = dsdTextBox.Text;
            if(dataflowDataGridView.Rows.Count>0)
                files[2] = dataflowTextBox.Text;
            startProgressBar();
            this.importBackgroundWorker.RunWorkerAsync(files);            
        }

        /// <summary>
        /// Maps wizard indices 1 to 3 onto the load pages; any other index adds nothing. The
        /// Contains check keeps a revisited page from being added twice.
        /// </summary>
        protected override void loadTab(int tabIndex) {
            TabPage tabPage = null;
            finishButton.Enabled = false;
            switch (tabIndex) {
                case 1:
                    tabPage = loadCategorySchemetabPage;
                    break;
                case 2:
                    tabPage = loadDsdTabPage;
                    break;
                case 3:
                    tabPage = loadDataflowTabPage;
                    break;
            }

            if (tabPage != null && !mastoreTabControl.TabPages.Contains(tabPage)) {
                mastoreTabControl.TabPages.Add(tabPage);
            }
        }

        /// <summary>
        /// Index 4, one past the dataflow page, starts the import; every other index does nothing
        /// here.
        /// </summary>
        protected override void nextTab(int tabIndex) {
            if (tabIndex == 4) {
                importToMappingStore();
            }
        }

        /// <summary>
        /// On a load page, Next is allowed when that step's file produced rows, or when the store
        /// already holds artefacts of that kind and the path box is empty. Finish is allowed once
        /// the current or any earlier step has rows. The dataflow page never enables Next because
        /// it is the last load page.
        /// </summary>
        protected override void setButtonsState() {
            TabPage page = mastoreTabControl.SelectedTab;
            backButton.Enabled = true;
            if (page.Equals(loadCategorySchemetabPage)) {
                nextButton.Enabled = (categorySchemeDataGridView.Rows.Count > 0 || (_categorySchemeInMaStore > 0 && string.IsNullOrEmpty(categorySchemeTextBox.Text)));
                finishButton.Enabled = (categorySchemeDataGridView.Rows.Count > 0 );
                return;
            }
            if (page.Equals(loadDsdTabPage)) {
                nextButton.Enabled = (dsdDataGridView.Rows.Count > 0 || (_dsdInMaStore > 0 && string.IsNullOrEmpty(dsdTextBox.Text)));
                finishButton.Enabled = (dsdDataGridView.Rows.Count > 0 || categorySchemeDataGridView.Rows.Count > 0);
                return;
            }
            if (page.Equals(loadDataflowTabPage)) {
                nextButton.Enabled = false;
                finishButton.Enabled = (dataflowDataGridView.Rows.Count > 0 || dsdDataGridView.Rows.Count > 0 || categorySchemeDataGridView.Rows.Count > 0);
                return;
            }
            if (page.Equals(firstTabPage)) {
                backButton.Enabled = false;
                finishButton.Enabled = false;
                nextButton.Enabled = true;
                return;
            }
            if (page.Equals(resultsTabPage)) {
                backButton.Enabled = false;
                nextButton.Enabled = false;
                finishButton.Enabled = false;
            }
        }

        /// <summary>
        /// The Browse handlers only set the text; the parsing and grid filling happen in the
        /// TextChanged handler that the new text triggers.
        /// </summary>
        private void browseCategorySchemeButton_Click(object sender, EventArgs e) {
            fileToTextBox(categorySchemeTextBox);
        }

        private void browseDataflowButton_Click(object sender, EventArgs e) {
            fileToTextBox(dataflowTextBox);
        }

        private void browseDsdButton_Click(object sender, EventArgs e) {
            fileToTextBox(dsdTextBox);
        }

        /// <summary>
        /// Runs on the UI thread at every text change, so typing a path reparses at each keystroke
        /// once the text names an existing file. The grid is cleared and both buttons are disabled
        /// first, so a failed or partial file never leaves stale rows to be imported.
        /// </summary>
        private void categorySchemeTextBox_TextChanged(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            nextButton.Enabled = false;
            finishButton.Enabled = false;
            categorySchemeDataGridView.Rows.Clear();
            TextBox textBox = (TextBox)sender;
            if (checkTextBoxFile(textBox)) {
                string fileName = textBox.Text;
                try
                {
                    ISet<ICategorySchemeObject> categorySchemeObjects = this.GetSdmxObjects(fileName).CategorySchemes;
                    if (ObjectUtil.ValidCollection(categorySchemeObjects)) {
                        // Adds that many empty rows up front and fills them by position, with i as
                        // the row index because a set has no index of its own.
                        categorySchemeDataGridView.Rows.Add(categorySchemeObjects.Count);
                        var i = 0;
                        foreach(ICategorySchemeObject categorySchemeObject in categorySchemeObjects) {
                            categorySchemeDataGridView[0, i].Value = categorySchemeObject.Name;
                            categorySchemeDataGridView[1, i].Value = categorySchemeObject.Id;
                            categorySchemeDataGridView[2, i].Value = categorySchemeObject.Version;
                            categorySchemeDataGridView[3, i].Value = categorySchemeObject.AgencyId;
                            var tooltipText = categorySchemeObject.Description;
                            if (!string.IsNullOrEmpty(tooltipText)) {
                                // The description becomes the tooltip of the ID cell, and only
                                // when it is non-empty.
                                categorySchemeDataGridView[1, i].ToolTipText = tooltipText;
                            }
                            i++;
                        }
                        nextButton.Enabled = true;
                        finishButton.Enabled = true;
                    } else {
                        // Here the grid stays empty, so the step counts as having no usable file.
                        MessageBox.Show("No Category Schemes found in " + fileName + ". Please select another file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    // A parse failure is logged and shown, and the grid stays empty, so Next and
                    // Finish remain as set at the top of the handler.
                    _log.Error("While parsing a category scheme ", ex);
                    MessageBox.Show("Could not open " + fileName + ". The error was: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// An empty string returns false without touching the file system; File.Exists returns
        /// false, rather than throwing, for paths that are missing or malformed.
        /// </summary>
        private bool checkTextBoxFile(TextBox fileTextBox) {
            return (fileTextBox.Text != string.Empty) && File.Exists(fileTextBox.Text);
        }

        /// <summary>
        /// Finish stays available when earlier steps have rows, so clearing or failing this file
        /// does not block importing them. Next stays disabled on this last page.
        /// </summary>
        private void dataflowTextBox_TextChanged(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            nextButton.Enabled = false;
            TextBox textBox = (TextBox)sender;
            dataflowDataGridView.Rows.Clear();
            finishButton.Enabled = (dsdDataGridView.Rows.Count > 0 || categorySchemeDataGridView.Rows.Count > 0);
            if (checkTextBoxFile(textBox)) {
                string fileName = textBox.Text;
                try {

                    ISet<IDataflowObject> dataflowObjects = this.GetSdmxObjects(fileName).Dataflows;
                    if (ObjectUtil.ValidCollection(dataflowObjects)) {
                        dataflowDataGridView.Rows.Add(dataflowObjects.Count);
                        var i = 0;
                        foreach (IDataflowObject dataflowObject in dataflowObjects) {
                            dataflowDataGridView[0, i].Value = dataflowObject.Name;
                            dataflowDataGridView[1, i].Value = dataflowObject.Id;
                            dataflowDataGridView[2, i].Value = dataflowObject.Version;
                            dataflowDataGridView[3, i].Value = dataflowObject.AgencyId;
                            var tooltipText = dataflowObject.Description;
                            if (!string.IsNullOrEmpty(tooltipText)) {
                                dataflowDataGridView[1, i].ToolTipText = tooltipText;
                            }
                            i++;
                        }
                        finishButton.Enabled = true;
                    } else {
                        MessageBox.Show("No Data Structure Definitions found in " + fileName + ". Please select another file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex) {
                    _log.Error("While parsing a Dataflow " + fileName, ex);
                    MessageBox.Show("Could not open " + fileName + ". The error was: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Finish depends only on the category scheme grid until this file parses, as the DSD grid
        /// was just cleared.
        /// </summary>
        private void dsdTextBox_TextChanged(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            nextButton.Enabled = false;
            TextBox textBox = (TextBox)sender;
            dsdDataGridView.Rows.Clear();
            finishButton.Enabled = (categorySchemeDataGridView.Rows.Count > 0);

            if (checkTextBoxFile(textBox)) {
                string fileName = textBox.Text;
                try {
                    ISet<IDataStructureObject> dataStructureObjects = this.GetSdmxObjects(fileName).DataStructures;                            
                    if (ObjectUtil.ValidCollection(dataStructureObjects)) {
                        dsdDataGridView.Rows.Add(dataStructureObjects.Count);
                        var i = 0;
                        foreach (IDataStructureObject dataStructureObject in dataStructureObjects) {
                            dsdDataGridView[0, i].Value = dataStructureObject.Name;
                            dsdDataGridView[1, i].Value = dataStructureObject.Id;
                            dsdDataGridView[2, i].Value = dataStructureObject.Version;
                            dsdDataGridView[3, i].Value = dataStructureObject.AgencyId;
                            var tooltipText = dataStructureObject.Description;
                            if (!string.IsNullOrEmpty(tooltipText)) {
                                dsdDataGridView[1, i].ToolTipText = tooltipText;
                            }
                            i++;
                        }                        
                        nextButton.Enabled = true;
                        finishButton.Enabled = true;
                    } else {
                        MessageBox.Show("No Data Structure Definitions found in " + fileName + ". Please select another file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex) {
                    _log.Error("While parsing a DSD " + fileName, ex);
                    MessageBox.Show("Could not open " + fileName + ". The error was: " + ex.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// A cancelled dialog leaves the text box, and therefore the grid, unchanged.
        /// </summary>
        private void fileToTextBox(TextBox fileTextBox) {
            if (openSdmxFileDialog.ShowDialog() == DialogResult.OK) {
                fileTextBox.Text = openSdmxFileDialog.FileName;
            }
        }

        /// <summary>
        /// Runs on the worker thread and writes the two count fields that setButtonsState later
        /// reads on the UI thread.
        /// </summary>
        private void getCurrentStructureCount() {
            CATEGORY_SCHEMETableAdapter categorySchemeAdapter = new CATEGORY_SCHEMETableAdapter();
            this._categorySchemeInMaStore = categorySchemeAdapter.GetCount();
            DSDTableAdapter dsdAdapter = new DSDTableAdapter();
            this._dsdInMaStore = dsdAdapter.GetCount();
        }

        private void getCurrentStructureCountWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.getCurrentStructureCount();
        }

        /// <summary>
        /// On failure both counts keep their earlier values (zero at start), so store-backed
        /// skipping stays unavailable; the progress bar stops in both cases.
        /// </summary>
        private void getCurrentStructureCountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.stopProgressBar();
            if (e.Error != null)
            {
                _log.Error("Error while getting current structure count.", e.Error);
                MessageBox.Show("An error occured while trying to get the number of category schemes and DSD.\nThe error was :\n" + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses the whole file on every call, with no caching, so each text change does a full
        /// parse.
        /// </summary>
        private ISdmxObjects GetSdmxObjects(string fileName) {
            IStructureWorkspace structureWorkspace;
            using (var readableDataLocation = new FileReadableDataLocation(fileName)) {
                structureWorkspace = this._structureParsing.ParseStructures(readableDataLocation);
            }

            var returnDetails = structureWorkspace.GetStructureObjects(false);
            return returnDetails;
        }

        /// <summary>
        /// The counter i lives outside the loop so the catch block can report the slot that failed.
        /// Each slot sends two reports using the slot index as the percentage: a string, which adds
        /// a row, then a bool or exception, which fills that row's status. The first exception
        /// stops the loop, so later slots are never attempted, and the result becomes the exception
        /// instead of the status list.
        /// </summary>
        private void importBackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            string[] files = e.Argument as string[];
            if (files == null) {
                return;
            }
            int i = 0;
            // Without a worker to report through, the handler ends with no result.
            BackgroundWorker worker = sender as BackgroundWorker;
            if(worker == null)
                return;
            try {
                List<ArtefactImportStatus> status = new List<ArtefactImportStatus>();
                for (; i < files.Length; i++) {
                    string file = files[i];
                    if (!string.IsNullOrEmpty(file)) {
                        worker.ReportProgress(i, "Importing " + file+"  to Mapping Store");
                        status.AddRange(_fileSystemController.ImportStructure(file));
                        worker.ReportProgress(i, true);
                    } else {
                        worker.ReportProgress(i, "Skipping " + tabNames[i] + "  to Mapping Store");
                        worker.ReportProgress(i, false);
                    }
                }
                e.Result = status;
            }
            catch (Exception exception) {
                e.Result = exception;
                worker.ReportProgress(i, exception);
            }
        }

        /// <summary>
        /// Runs on the UI thread. ProgressPercentage is used as a row index, not a percentage,
        /// which works only because rows are appended in slot order to a grid cleared before the
        /// import.
        /// </summary>
        private void importBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            if (e.UserState != null) {
                string state = e.UserState as string;
                if (state != null) {
                    resultsdataGridView.Rows.Add(state, "Please wait");
                    return;
                } 
                if (e.UserState is bool) {
                    bool b = (bool) e.UserState;
                    resultsdataGridView[1, e.ProgressPercentage].Value = b ? "OK" : "Skipped";
                    return;
                }
                Exception exception = e.UserState as Exception;
                if (exception != null) {
                    _log.Error(exception.Message, exception);
                    resultsdataGridView[1, e.ProgressPercentage].Value = exception.Message;
                }
            }
        }

        /// <summary>
        /// A valid status list marks success: Finish is re-enabled for the second stage of
        /// HandleFinish, Back is locked, and the summary, the dataflow prompt and the language
        /// selector reload follow.
        /// </summary>
        private void importBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            finishButton.Enabled = false;
            nextButton.Enabled = false;
            IList<ArtefactImportStatus> result = e.Result as IList<ArtefactImportStatus>;
            if (ObjectUtil.ValidCollection(result))
            {
                finishButton.Enabled = true;
                backButton.Enabled = false;
                ImportMessageHelper.ShowImportMessage(result);
                DataflowDialog.AskToCreateDataflows(result);
                LanguageHelper.LanguageSelectorReloadData(this);
            }
            else if (e.Result is Exception)
            {

                // A failure in slot k leaves k+1 rows in the results grid, so the row count picks
                // the failing file. Example: a DSD import that throws leaves rows 0 and 1, a count
                // of 2, which selects dsdTextBox. Any other count keeps the category scheme box.
                TextBox box = categorySchemeTextBox;
                switch (resultsdataGridView.Rows.Count)
                {
                    case 1:
                        box = this.categorySchemeTextBox;
                        break;
                    case 2:
                        box = this.dsdTextBox;
                        break;
                    case 3:
                        box = this.dataflowTextBox;
                        break;
                }

                Exception ex = e.Result as Exception;
                // A dataflow failure gets a message pointing at a possibly missing DSD or
                // category; the other slots get the plain message.
                string errMsg = string.Format(box.Equals(this.dataflowTextBox)
                    ? "Could not import one or more dataflows from {0}. Possibly a DSD or a Category are missing.  The error was: {1}" : "Could not import {0}. The error was: {1}",
                    box.Text, ex.Message);
                _log.Error(errMsg, ex);
                MessageBox.Show(errMsg, Resources.ImportErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                nextButton.Enabled = false;
            }
            // Runs after every outcome, so the progress bar started by importToMappingStore always
            // stops.
            stopProgressBar();
        }

        /// <summary>
        /// The progress bar started here runs until the count worker completes.
        /// </summary>
        private void StructrureWizard_Load(object sender, EventArgs e) {
            finishButton.Enabled = false;
            finishButton.Visible = true;
            startProgressBar();
            this.getCurrentStructureCountWorker.RunWorkerAsync();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each SetChildIndex(…, 0) call moves a page to the front, and
        /// firstTabPage is moved last, so the final order is first, category scheme, DSD, dataflow,
        /// results.
        /// </summary>
        private void InitializeComponent() {
            this.loadCategorySchemetabPage = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.categorySchemeDataGridView = new System.Windows.Forms.DataGridView();
            this.categorySchemeNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.categorySchemeIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.categorySchemeVersionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.categorySchemeAgencyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.browseCategorySchemeButton = new System.Windows.Forms.Button();
            this.categorySchemeTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.openSdmxFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.loadDsdTabPage = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dsdDataGridView = new System.Windows.Forms.DataGridView();
            this.dsdNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsdIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsdVersionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsdAgencyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.browseDsdButton = new System.Windows.Forms.Button();
            this.dsdTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.loadDataflowTabPage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataflowDataGridView = new System.Windows.Forms.DataGridView();
            this.dataflowNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataflowIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataflowVersionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataflowAgencyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.browseDataflowButton = new System.Windows.Forms.Button();
            this.dataflowTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.importBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.firstTabPage.SuspendLayout();
            this.mastoreTabControl.SuspendLayout();
            this.loadCategorySchemetabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.categorySchemeDataGridView)).BeginInit();
            this.loadDsdTabPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsdDataGridView)).BeginInit();
            this.loadDataflowTabPage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataflowDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // firstTabPage
            // 
            this.firstTabPage.Size = new System.Drawing.Size(547, 266);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 19);
            this.label6.Size = new System.Drawing.Size(225, 24);
            this.label6.Text = "SDMX Structure wizard";
            // 
            // mastoreTabControl
            // 
            this.mastoreTabControl.Controls.Add(this.loadCategorySchemetabPage);
            this.mastoreTabControl.Controls.Add(this.loadDsdTabPage);
            this.mastoreTabControl.Controls.Add(this.loadDataflowTabPage);
            this.mastoreTabControl.Size = new System.Drawing.Size(555, 292);
            this.mastoreTabControl.Controls.SetChildIndex(this.resultsTabPage, 0);
            this.mastoreTabControl.Controls.SetChildIndex(this.loadDataflowTabPage, 0);
            this.mastoreTabControl.Controls.SetChildIndex(this.loadDsdTabPage, 0);
            this.mastoreTabControl.Controls.SetChildIndex(this.loadCategorySchemetabPage, 0);
            this.mastoreTabControl.Controls.SetChildIndex(this.firstTabPage, 0);
            // 
            // loadCategorySchemetabPage
            // 
            this.loadCategorySchemetabPage.Controls.Add(this.groupBox1);
            this.loadCategorySchemetabPage.Controls.Add(this.browseCategorySchemeButton);
            this.loadCategorySchemetabPage.Controls.Add(this.categorySchemeTextBox);
            this.loadCategorySchemetabPage.Controls.Add(this.label2);
            this.loadCategorySchemetabPage.Controls.Add(this.label1);
            this.loadCategorySchemetabPage.Location = new System.Drawing.Point(4, 22);
            this.loadCategorySchemetabPage.Name = "loadCategorySchemetabPage";
            this.loadCategorySchemetabPage.Padding = new System.Windows.Forms.Padding(3);
            this.loadCategorySchemetabPage.Size = new System.Drawing.Size(539, 266);
            this.loadCategorySchemetabPage.TabIndex = 1;
            this.loadCategorySchemetabPage.Text = "Load Category scheme";
            this.loadCategorySchemetabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.categorySchemeDataGridView);
            this.groupBox1.Location = new System.Drawing.Point(18, 108);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(517, 141);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Category Schemes in selected file";
            // 
            // categorySchemeDataGridView
            // 
            this.categorySchemeDataGridView.AllowUserToAddRows = false;
            this.categorySchemeDataGridView.AllowUserToDeleteRows = false;
            this.categorySchemeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.categorySchemeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.categorySchemeDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.categorySchemeNameColumn,
            this.categorySchemeIDColumn,
            this.categorySchemeVersionColumn,
            this.categorySchemeAgencyColumn});
            this.categorySchemeDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categorySchemeDataGridView.Location = new System.Drawing.Point(3, 16);
            this.categorySchemeDataGridView.Name = "categorySchemeDataGridView";
            this.categorySchemeDataGridView.ReadOnly = true;
            this.categorySchemeDataGridView.RowHeadersVisible = false;
            this.categorySchemeDataGridView.Size = new System.Drawing.Size(511, 122);
            this.categorySchemeDataGridView.TabIndex = 0;
            this.categorySchemeDataGridView.TabStop = false;
            // 
            // categorySchemeNameColumn
            // 
            this.categorySchemeNameColumn.HeaderText = "Name";
            this.categorySchemeNameColumn.Name = "categorySchemeNameColumn";
            this.categorySchemeNameColumn.ReadOnly = true;
            // 
            // categorySchemeIDColumn
            // 
            this.categorySchemeIDColumn.FillWeight = 80F;
            this.categorySchemeIDColumn.HeaderText = "ID";
            this.categorySchemeIDColumn.Name = "categorySchemeIDColumn";
            this.categorySchemeIDColumn.ReadOnly = true;
            // 
            // categorySchemeVersionColumn
            // 
            this.categorySchemeVersionColumn.FillWeight = 20F;
            this.categorySchemeVersionColumn.HeaderText = "Version";
            this.categorySchemeVersionColumn.Name = "categorySchemeVersionColumn";
            this.categorySchemeVersionColumn.ReadOnly = true;
            // 
            // categorySchemeAgencyColumn
            // 
            this.categorySchemeAgencyColumn.FillWeight = 30F;
            this.categorySchemeAgencyColumn.HeaderText = "Agency";
            this.categorySchemeAgencyColumn.Name = "categorySchemeAgencyColumn";
            this.categorySchemeAgencyColumn.ReadOnly = true;
            // 
            // browseCategorySchemeButton
            // 
            this.browseCategorySchemeButton.Location = new System.Drawing.Point(444, 51);
            this.browseCategorySchemeButton.Name = "browseCategorySchemeButton";
            this.browseCategorySchemeButton.Size = new System.Drawing.Size(65, 25);
            this.browseCategorySchemeButton.TabIndex = 1;
            this.browseCategorySchemeButton.Text = "Browse";
            this.browseCategorySchemeButton.UseVisualStyleBackColor = true;
            this.browseCategorySchemeButton.Click += new System.EventHandler(this.browseCategorySchemeButton_Click);
            // 
            // categorySchemeTextBox
            // 
            this.categorySchemeTextBox.Location = new System.Drawing.Point(161, 57);
            this.categorySchemeTextBox.Name = "categorySchemeTextBox";
            this.categorySchemeTextBox.Size = new System.Drawing.Size(255, 20);
            this.categorySchemeTextBox.TabIndex = 0;
            this.categorySchemeTextBox.TextChanged += new System.EventHandler(this.categorySchemeTextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "SDMX-ML Structure file";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(530, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Step 1. Import a SDMX-ML structure file with a Category Scheme";
            // 
            // openSdmxFileDialog
            // 
            this.openSdmxFileDialog.FileName = "CATEGORY_SCHEME_RALRALOR_DATAFLOW.xml";
            this.openSdmxFileDialog.Filter = "SDMX-ML|*.xml";
            this.openSdmxFileDialog.Title = "Select a SDMX-ML file";
            // 
            // loadDsdTabPage
            // 
            this.loadDsdTabPage.Controls.Add(this.groupBox2);
            this.loadDsdTabPage.Controls.Add(this.browseDsdButton);
            this.loadDsdTabPage.Controls.Add(this.dsdTextBox);
            this.loadDsdTabPage.Controls.Add(this.label3);
            this.loadDsdTabPage.Controls.Add(this.label4);
            this.loadDsdTabPage.Location = new System.Drawing.Point(4, 22);
            this.loadDsdTabPage.Name = "loadDsdTabPage";
            this.loadDsdTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.loadDsdTabPage.Size = new System.Drawing.Size(539, 266);
            this.loadDsdTabPage.TabIndex = 2;
            this.loadDsdTabPage.Text = "Load a DSD";
            this.loadDsdTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dsdDataGridView);
            this.groupBox2.Location = new System.Drawing.Point(12, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(517, 164);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "DSD in selected file";
            // 
            // dsdDataGridView
            // 
            this.dsdDataGridView.AllowUserToAddRows = false;
            this.dsdDataGridView.AllowUserToDeleteRows = false;
            this.dsdDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dsdDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dsdDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dsdNameColumn,
            this.dsdIdColumn,
            this.dsdVersionColumn,
            this.dsdAgencyColumn});
            this.dsdDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dsdDataGridView.Location = new System.Drawing.Point(3, 16);
            this.dsdDataGridView.Name = "dsdDataGridView";
            this.dsdDataGridView.ReadOnly = true;
            this.dsdDataGridView.RowHeadersVisible = false;
            this.dsdDataGridView.Size = new System.Drawing.Size(511, 145);
            this.dsdDataGridView.TabIndex = 0;
            this.dsdDataGridView.TabStop = false;
            // 
            // dsdNameColumn
            // 
            this.dsdNameColumn.HeaderText = "Name";
            this.dsdNameColumn.Name = "dsdNameColumn";
            this.dsdNameColumn.ReadOnly = true;
            // 
            // dsdIdColumn
            // 
            this.dsdIdColumn.FillWeight = 80F;
            this.dsdIdColumn.HeaderText = "ID";
            this.dsdIdColumn.Name = "dsdIdColumn";
            this.dsdIdColumn.ReadOnly = true;
            // 
            // dsdVersionColumn
            // 
            this.dsdVersionColumn.FillWeight = 20F;
            this.dsdVersionColumn.HeaderText = "Version";
            this.dsdVersionColumn.Name = "dsdVersionColumn";
            this.dsdVersionColumn.ReadOnly = true;
            // 
            // dsdAgencyColumn
            // 
            this.dsdAgencyColumn.FillWeight = 30F;
            this.dsdAgencyColumn.HeaderText = "Agency";
            this.dsdAgencyColumn.Name = "dsdAgencyColumn";
            this.dsdAgencyColumn.ReadOnly = true;
            // 
            // browseDsdButton
            // 
            this.browseDsdButton.Location = new System.Drawing.Point(436, 55);
            this.browseDsdButton.Name = "browseDsdButton";
            this.browseDsdButton.Size = new System.Drawing.Size(65, 25);
            this.browseDsdButton.TabIndex = 1;
            this.browseDsdButton.Text = "Browse";
            this.browseDsdButton.UseVisualStyleBackColor = true;
            this.browseDsdButton.Click += new System.EventHandler(this.browseDsdButton_Click);
            // 
            // dsdTextBox
            // 
            this.dsdTextBox.Location = new System.Drawing.Point(153, 61);
            this.dsdTextBox.Name = "dsdTextBox";
            this.dsdTextBox.Size = new System.Drawing.Size(255, 20);
            this.dsdTextBox.TabIndex = 0;
            this.dsdTextBox.TextChanged += new System.EventHandler(this.dsdTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "SDMX-ML Structure file";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(411, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "Step 2. Import a SDMX-ML structure file with DSD";
            // 
            // loadDataflowTabPage
            // 
            this.loadDataflowTabPage.Controls.Add(this.groupBox3);
            this.loadDataflowTabPage.Controls.Add(this.browseDataflowButton);
            this.loadDataflowTabPage.Controls.Add(this.dataflowTextBox);
            this.loadDataflowTabPage.Controls.Add(this.label5);
            this.loadDataflowTabPage.Controls.Add(this.label7);
            this.loadDataflowTabPage.Location = new System.Drawing.Point(4, 22);
            this.loadDataflowTabPage.Name = "loadDataflowTabPage";
            this.loadDataflowTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.loadDataflowTabPage.Size = new System.Drawing.Size(539, 266);
            this.loadDataflowTabPage.TabIndex = 3;
            this.loadDataflowTabPage.Text = "tabPage1";
            this.loadDataflowTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataflowDataGridView);
            this.groupBox3.Location = new System.Drawing.Point(9, 96);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(517, 164);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dataflows in selected file";
            // 
            // dataflowDataGridView
            // 
            this.dataflowDataGridView.AllowUserToAddRows = false;
            this.dataflowDataGridView.AllowUserToDeleteRows = false;
            this.dataflowDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataflowDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataflowDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataflowNameColumn,
            this.dataflowIdColumn,
            this.dataflowVersionColumn,
            this.dataflowAgencyColumn});
            this.dataflowDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataflowDataGridView.Location = new System.Drawing.Point(3, 16);
            this.dataflowDataGridView.Name = "dataflowDataGridView";
            this.dataflowDataGridView.ReadOnly = true;
            this.dataflowDataGridView.RowHeadersVisible = false;
            this.dataflowDataGridView.Size = new System.Drawing.Size(511, 145);
            this.dataflowDataGridView.TabIndex = 0;
            this.dataflowDataGridView.TabStop = false;
            // 
            // dataflowNameColumn
            // 
            this.dataflowNameColumn.HeaderText = "Name";
            this.dataflowNameColumn.Name = "dataflowNameColumn";
            this.dataflowNameColumn.ReadOnly = true;
            // 
            // dataflowIdColumn
            // 
            this.dataflowIdColumn.FillWeight = 80F;
            this.dataflowIdColumn.HeaderText = "ID";
            this.dataflowIdColumn.Name = "dataflowIdColumn";
            this.dataflowIdColumn.ReadOnly = true;
            // 
            // dataflowVersionColumn
            // 
            this.dataflowVersionColumn.FillWeight = 20F;
            this.dataflowVersionColumn.HeaderText = "Version";
            this.dataflowVersionColumn.Name = "dataflowVersionColumn";
            this.dataflowVersionColumn.ReadOnly = true;
            // 
            // dataflowAgencyColumn
            // 
            this.dataflowAgencyColumn.FillWeight = 30F;
            this.dataflowAgencyColumn.HeaderText = "Agency";
            this.dataflowAgencyColumn.Name = "dataflowAgencyColumn";
            this.dataflowAgencyColumn.ReadOnly = true;
            // 
            // browseDataflowButton
            // 
            this.browseDataflowButton.Location = new System.Drawing.Point(433, 55);
            this.browseDataflowButton.Name = "browseDataflowButton";
            this.browseDataflowButton.Size = new System.Drawing.Size(65, 25);
            this.browseDataflowButton.TabIndex = 1;
            this.browseDataflowButton.Text = "Browse";
            this.browseDataflowButton.UseVisualStyleBackColor = true;
            this.browseDataflowButton.Click += new System.EventHandler(this.browseDataflowButton_Click);
            // 
            // dataflowTextBox
            // 
            this.dataflowTextBox.Location = new System.Drawing.Point(150, 61);
            this.dataflowTextBox.Name = "dataflowTextBox";
            this.dataflowTextBox.Size = new System.Drawing.Size(255, 20);
            this.dataflowTextBox.TabIndex = 0;
            this.dataflowTextBox.TextChanged += new System.EventHandler(this.dataflowTextBox_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(118, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "SDMX-ML Structure file";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(3, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(444, 20);
            this.label7.TabIndex = 8;
            this.label7.Text = "Step 3. Import a SDMX-ML structure file with Dataflow";
            // 
            // importBackgroundWorker
            // 
            this.importBackgroundWorker.WorkerReportsProgress = true;
            this.importBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.importBackgroundWorker_DoWork);
            this.importBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.importBackgroundWorker_RunWorkerCompleted);
            this.importBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.importBackgroundWorker_ProgressChanged);
            // 
            // StructrureWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(555, 331);
            this.Name = "StructrureWizard";
            this.firstTabPage.ResumeLayout(false);
            this.firstTabPage.PerformLayout();
            this.mastoreTabControl.ResumeLayout(false);
            this.loadCategorySchemetabPage.ResumeLayout(false);
            this.loadCategorySchemetabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.categorySchemeDataGridView)).EndInit();
            this.loadDsdTabPage.ResumeLayout(false);
            this.loadDsdTabPage.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsdDataGridView)).EndInit();
            this.loadDataflowTabPage.ResumeLayout(false);
            this.loadDataflowTabPage.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataflowDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

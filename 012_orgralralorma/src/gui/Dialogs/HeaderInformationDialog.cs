/*
 * A dialog for editing the header of one dataflow: a test flag, transmission name, senders,
 * receivers, dataset agency and source, all kept in DataTables loaded from and saved back to the
 * mapping store through table adapters. Loading starts in the Load handler: fillFromMastore
 * unbinds the grids, disables the window and starts a background worker. The worker either reloads
 * this dataflow's header or copies another dataflow's header into the same tables, and its
 * completion handler rebinds the grids and fills the controls. Saving runs the other way:
 * validateFormValues, then fillFromGui moves control values into the tables, and a second worker
 * writes the header, its strings and its parties in one transaction. A form with every field empty
 * deletes the header instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Ui;
using log4net;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.store;
using org.ralralor.ma.store.maTableAdapters;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
using org.ralralor.ma.Properties;

namespace org.ralralor.ma.gui.Dialogs {
    public partial class HeaderInformationDialog : BaseFormWithIcon
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof (HeaderInformationDialog));
        /// <summary>
        /// Used only by saveButton_Click, to delete the header when the form is empty.
        /// </summary>
        private readonly HeaderInformationDialogManager _manager;

        /// <summary>
        /// Keeps -1 when only the private constructor runs. The load worker ignores ids of zero or
        /// less, so no header is read for such a value.
        /// </summary>
        private readonly long dataflowId;
        /// <summary>
        /// Row 0 is the header of this dataflow. Load fills it only if a header exists; fillFromGui
        /// and copyFromOtherDataflow add the row when it is missing, so the save worker can rely on
        /// it.
        /// </summary>
        private readonly DataTable headerTable;
        private readonly DataTable receiverTable;
        private readonly DataTable senderTable;
        /// <summary>
        /// Holds the "Source" localised string row of the header. copyFromOtherDataflow declares a
        /// local with the same name, so there the field must be reached as this.source.
        /// </summary>
        private readonly DataTable source;
        private readonly DataTable transmissionName;
        /// <summary>
        /// Set only by retrieveFromMSDB, when the dataflow list contains this dataflow's DF_ID;
        /// fillDataflowInfo does nothing while it is null.
        /// </summary>
        private MaStoreDataSet.DataflowSetRow dataflowRow;
        /// <summary>
        /// Replaced by a new table on each retrieveFromMSDB call. The combo box binds only the
        /// first one (see initComboBox).
        /// </summary>
        private MaStoreDataSet.DataflowSetDataTable dataflows;

        /// <summary>
        /// Saving is allowed only when SecuritySystem.CanAccess allows this dataflow. The other
        /// buttons stay enabled, so a user without access can still view and edit the form but
        /// cannot store it.
        /// </summary>
        public HeaderInformationDialog(long dataflowId)
            : this()
        {
            // Overrides the -1 set by the chained private constructor. A readonly field may be
            // assigned in both constructors.
            this.dataflowId = dataflowId;
            saveButton.Enabled = SecuritySystem.CanAccess(dataflowId, ProtectedEntity.DataFlow);
        }

        /// <summary>
        /// Builds the controls and creates empty tables. The adapters fill them later, so their
        /// columns come from those fills.
        /// </summary>
        private HeaderInformationDialog()
        {
            InitializeComponent();
            // Without this, binding a table would add a grid column for each table column, next to
            // the designer columns mapped by DataPropertyName.
            senderDataGridView.AutoGenerateColumns = false;
            receiverdataGridView.AutoGenerateColumns = false;
            dataflowId = -1;
            headerTable = new DataTable();
            senderTable = new DataTable();
            receiverTable = new DataTable();
            transmissionName = new DataTable();
            source = new DataTable();
            _manager = new HeaderInformationDialogManager();
        }

        private void addReceiverButton_Click(object sender, EventArgs e)
        {
            // The new row is empty, so its ID is DBNull. validateFormValues rejects it until an
            // organisation id is typed.
            receiverTable.Rows.Add(receiverTable.NewRow());
        }

        private void addSenderButton_Click(object sender, EventArgs e)
        {
            senderTable.Rows.Add(senderTable.NewRow());
        }

        private void addUpdateHLSTable(DataTable hlsTable, long header_id, string type, object text)
        {
            if (Convert.IsDBNull(text))
            {
                // A null literal binds to the more specific string overload, so DBNull is stored
                // as a null TEXT.
                addUpdateHLSTable(hlsTable, header_id, type, null);
                return;
            }
            addUpdateHLSTable(hlsTable, header_id, type, text);
        }

        /// <summary>
        /// Only row 0 is ever used. When it exists, just TEXT changes and its TYPE and HEADER_ID
        /// stay as loaded. Otherwise a new "en" row is added with the given header_id, which is -1
        /// for a header not yet stored. The save worker writes the real id over it.
        /// </summary>
        private void addUpdateHLSTable(DataTable hlsTable, long header_id, string type, string text)
        {
            if (hlsTable.Rows.Count > 0)
            {
                hlsTable.Rows[0]["TEXT"] = text;
            }
            else
            {
                DataRow addNew = hlsTable.NewRow();
                addNew["TYPE"] = type;
                addNew["HEADER_ID"] = header_id;
                addNew["LANGUAGE"] = "en";
                addNew["TEXT"] = text;
                hlsTable.Rows.Add(addNew);
            }
        }

        private bool allDeleted(DataTable dataTable)
        {
            // Returns true for an empty table. The loop stops at the first row that is not
            // Deleted; for example, rows [Deleted, Added] give false after two steps.
            bool result = true;
            for (var i = 0; i < dataTable.Rows.Count && result; i++)
            {
                result = dataTable.Rows[i].RowState == DataRowState.Deleted;
            }

            return result;
        }

        /// <summary>
        /// Returns true only if every non-deleted row has an ID that is a non-empty string and a
        /// valid XML NMTOKEN. EncodeNmToken escapes characters a name token cannot hold, so any
        /// change means the id is invalid: "ORG 1" encodes its space as "_x0020_" and fails, while
        /// "ORG-1" passes. DBNull ids fail. An empty table passes.
        /// </summary>
        private bool checkPartyId(DataTable partySet)
        {
            bool result = true;
            for (var i = 0; i < partySet.Rows.Count && result; i++)
            {
                // Deleted rows are skipped; reading the current value of a deleted row's field
                // would throw.
                if (partySet.Rows[i].RowState != DataRowState.Deleted)
                {
                    object orgId = partySet.Rows[i]["ID"];

                    if (isNotEmptyString(orgId))
                    {
                        string org = (string)orgId;
                        string encodedValue = XmlConvert.EncodeNmToken(org);
                        result = encodedValue.Equals(org);
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            // Only the controls and the two party tables are cleared. headerTable,
            // transmissionName and source keep their rows; fillFromGui overwrites them from the
            // emptied controls at save, or IsEmpty now holds and the header is deleted.
            if (MessageBox.Show("Are you sure you want to clear the existing header information ?", "Clear header information", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                testCheckBox.Checked = false;
                transmissionNameTextBox.Clear();
                // DataTable.Clear drops the rows outright instead of marking them Deleted.
                // saveParty deletes every stored party of the header anyway, so nothing stays
                // behind.
                senderTable.Clear();
                receiverTable.Clear();
                datasetAgencyIDTextBox.Clear();
                sourceTextBox.Clear();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void copyButton_Clicked(object sender, EventArgs e)
        {
            // SelectedValue is the row's DF_ID through the ValueMember set in initComboBox. The
            // type test guards against the moment before binding, when the value is not a long.
            if (selectDataflowComboBox.SelectedIndex > -1 && selectDataflowComboBox.ComboBox.SelectedValue is long)
            {
                // The worker compares this id with dataflowId: another dataflow is copied, while
                // choosing this dataflow reloads its own stored header.
                fillFromMastore((long)selectDataflowComboBox.ComboBox.SelectedValue);
            }
        }

        /// <summary>
        /// Loads another dataflow's header settings into this dialog's tables while keeping this
        /// dataflow's header identity. Returns false, changing nothing, when that dataflow has no
        /// header.
        /// </summary>
        private bool copyFromOtherDataflow(long dataflow)
        {
            var result = false;
            // This header's own id, or -1 if none is stored yet. The copied strings are keyed to
            // it, not to the other dataflow's header.
            long header_id = -1;
            if (headerTable.Rows.Count > 0 && !Convert.IsDBNull(headerTable.Rows[0]["HEADER_ID"]))
            {
                header_id = (long)headerTable.Rows[0]["HEADER_ID"];
            }

            var adapter = new HEADERTableAdapter();
            var source = new DataTable();
            adapter.ClearBeforeFill = true;
            adapter.FillByDataflow(source, dataflow);
            if (source.Rows.Count > 0)
            {
                var tmptrans = new DataTable();
                var tmpsource = new DataTable();
                result = true;
                var hlsAdapter = new HEADER_LOCALISED_STRINGTableAdapter { ClearBeforeFill = true };
                hlsAdapter.FillByHeader(tmptrans, (long)source.Rows[0]["HEADER_ID"], "Name");
                hlsAdapter.FillByHeader(tmpsource, (long)source.Rows[0]["HEADER_ID"], "Source");
                var partyAdapter = new PARTYTableAdapter { ClearBeforeFill = true };
                // ClearBeforeFill replaces the current parties with the other header's. The rows
                // arrive Unchanged, and saveParty still stores Unchanged rows, so they are written
                // under this header on save.
                partyAdapter.FillByHeader(senderTable, (long)source.Rows[0]["HEADER_ID"], true);
                partyAdapter.FillByHeader(receiverTable, (long)source.Rows[0]["HEADER_ID"], false);
                if (headerTable.Rows.Count > 0)
                {
                    headerTable.Rows[0]["TEST"] = source.Rows[0]["TEST"];
                    headerTable.Rows[0]["DATASET_AGENCY"] = source.Rows[0]["DATASET_AGENCY"];
                }
                else
                {
                    // No header row yet: one is created for this dataflow (DF_ID = dataflowId) so
                    // that the save worker finds row 0.
                    DataRow dr = headerTable.NewRow();
                    dr["TEST"] = source.Rows[0]["TEST"];
                    dr["DATASET_AGENCY"] = source.Rows[0]["DATASET_AGENCY"];
                    dr["DF_ID"] = dataflowId;
                    headerTable.Rows.Add(dr);
                }

                if (tmptrans.Rows.Count > 0)
                {
                    // Only an existing text is copied. If the other header has no name, the
                    // current transmissionName row stays as it was.
                    addUpdateHLSTable(transmissionName, header_id, "Name", (string)tmptrans.Rows[0]["TEXT"]);
                }

                if (tmpsource.Rows.Count > 0)
                {
                    addUpdateHLSTable(this.source, header_id, "Source", (string)tmpsource.Rows[0]["TEXT"]);
                }
            }

            return result;
        }

        private void fillDataflowInfo()
        {
            // Runs only while the ID box is still empty, so the window title and the read-only
            // fields keep the first dataflow loaded even after copying from another one.
            if (dataflowRow != null && dataflowIdTextBox.Text.Length==0)
            {
                dataflowIdTextBox.Text = dataflowRow.ID;
                dataflowVersionTextBox.Text = dataflowRow.VERSION;
                dataflowAgencyTextBox.Text = dataflowRow.AGENCY;
                Text = string.Format("Dataflow {0} header information", dataflowRow.ID);
            }
        }

        /// <summary>
        /// Moves control values into the tables right before the save worker starts. The worker
        /// runs on another thread and must not read the controls. Afterwards headerTable,
        /// transmissionName and source each have a row 0, which the worker indexes directly.
        /// </summary>
        private void fillFromGui()
        {
            // Stays -1 for a header not yet stored; the worker replaces it on the string rows
            // after inserting the header.
            long header_id = -1;

            if (headerTable.Rows.Count > 0)
            {
                if (!Convert.IsDBNull(headerTable.Rows[0]["HEADER_ID"]))
                {
                    header_id = (long)headerTable.Rows[0]["HEADER_ID"];
                }
                headerTable.Rows[0]["TEST"] = testCheckBox.Checked;
                headerTable.Rows[0]["DATASET_AGENCY"] = datasetAgencyIDTextBox.Text;
            }
            else
            {
                new HEADERTableAdapter();
                DataRow dr = headerTable.NewRow();
                dr["TEST"] = testCheckBox.Checked;
                dr["DATASET_AGENCY"] = datasetAgencyIDTextBox.Text;
                dr["DF_ID"] = dataflowId;
                headerTable.Rows.Add(dr);
            }

            addUpdateHLSTable(transmissionName, header_id, "Name", transmissionNameTextBox.Text);
            addUpdateHLSTable(source, header_id, "Source", sourceTextBox.Text);
        }

        /// <summary>
        /// The grids are unbound before the worker fills senderTable and receiverTable, so that no
        /// bound control reacts to those changes off the UI thread. The completion handler binds
        /// them again. startStatusBar disables the whole window, so no second RunWorkerAsync can be
        /// started while this one is busy.
        /// </summary>
        private void fillFromMastore(long dataflow_id)
        {
            startStatusBar("Retrieving data from Mapping Store. Please wait...");
            senderDataGridView.DataSource = null;
            receiverdataGridView.DataSource = null;
            retrieveFromMappingStoreBackgroundWorker.RunWorkerAsync(dataflow_id);
        }

        private void HeaderInformationDialog_Load(object sender, EventArgs e)
        {
            fillFromMastore(dataflowId);
        }

        private void initComboBox()
        {
            // Binds only once, to the first table that retrieveFromMSDB loaded. If the first load
            // was skipped because of a non-positive id, dataflows is still null and the combo box
            // stays unbound.
            if (selectDataflowComboBox.ComboBox.DataSource == null)
            {
                selectDataflowComboBox.ComboBox.DataSource = dataflows;
                selectDataflowComboBox.ComboBox.ValueMember = "DF_ID";
                selectDataflowComboBox.ComboBox.DisplayMember = "ID";
            }
        }

        /// <summary>
        /// True only when every control is blank. With AllowUserToAddRows off, the grid counts hold
        /// no placeholder row, so a count of 0 means no party is shown.
        /// </summary>
        private bool IsEmpty()
        {
            return !testCheckBox.Checked
                   && transmissionNameTextBox.TextLength == 0
                   && senderDataGridView.RowCount == 0
                   && receiverdataGridView.RowCount == 0
                   && datasetAgencyIDTextBox.TextLength == 0
                   && sourceTextBox.TextLength == 0;
        }

        /// <summary>
        /// False for null, DBNull, non-string values and "".
        /// </summary>
        private bool isNotEmptyString(object obj)
        {
            string str = obj as string;
            return !string.IsNullOrEmpty(str);
        }

        private void removeReceiverButton_Click(object sender, EventArgs e)
        {
            removeSelectedRows(receiverdataGridView);
        }

        private void removeSelectedRows(DataGridView dg)
        {
            // The noun is picked by comparing grid references; any grid other than the sender grid
            // is called receiver(s).
            string message = "Are you sure you want to remove this {0}";
            if (dg == senderDataGridView)
            {
                message = string.Format(message, "sender(s)");
            }
            else
            {
                message = string.Format(message, "receiver(s)");
            }

            if (MessageBox.Show(message, "Remove", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The distinct owning rows of the selected cells are collected first. Removing
                // rows while walking SelectedCells would change that collection. Selecting three
                // cells in one row removes that row once. With nothing selected, the question is
                // still asked and nothing is removed.
                var rows = new System.Collections.Generic.List<DataGridViewRow>();
                for (var i = 0; i < dg.SelectedCells.Count; i++)
                {
                    if (!rows.Contains(dg.SelectedCells[i].OwningRow))
                    {
                        rows.Add(dg.SelectedCells[i].OwningRow);
                    }
                }

                foreach (DataGridViewRow row in rows)
                {
                    dg.Rows.Remove(row);
                }
            }
        }

        private void removeSenderButton_Click(object sender, EventArgs e)
        {
            removeSelectedRows(senderDataGridView);
        }

        private void retrieveFromMappingStoreBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Stays false for a missing or non-positive id. The completion handler then reports
            // that the dataflow has no header information.
            e.Result = false;
            if (e.Argument is long && (long)e.Argument > 0)
            {
                var df = (long)e.Argument;
                if (df != dataflowId)
                {
                    // Runs on the worker thread and writes the shared tables; the UI reads them
                    // only in the completion handler.
                    e.Result = copyFromOtherDataflow(df);
                }
                else
                {
                    e.Result = retrieveFromMSDB(df);
                }
            }
        }

        private void retrieveFromMappingStoreBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. The window is enabled and the grids rebound even after an
            // error, so the user can still close or retry.
            stopStatusBar("Ready");
            if (e.Error == null)
            {
                senderDataGridView.DataSource = senderTable;
                receiverdataGridView.DataSource = receiverTable;
                initComboBox();
                fillDataflowInfo();
                if (e.Result is bool)
                {
                    try
                    {
                        // True means headerTable has a row 0: retrieveFromMSDB returns true only
                        // when it found one, and copyFromOtherDataflow adds one when missing.
                        if (((bool)e.Result))
                        {
                            object test = headerTable.Rows[0]["TEST"];
                            if (!Convert.IsDBNull(test))
                            {
                                // Controls are set only for values that are present. A DBNull test
                                // flag or non-string text leaves the control unchanged, so after a
                                // copy any field the other header lacks keeps its current value.
                                testCheckBox.Checked = Convert.ToBoolean(test);
                            }

                            if (transmissionName.Rows.Count > 0 && transmissionName.Rows[0]["TEXT"] is string)
                            {
                                transmissionNameTextBox.Text = (string)transmissionName.Rows[0]["TEXT"];
                            }

                            if (source.Rows.Count > 0 && source.Rows[0]["TEXT"] is string)
                            {
                                sourceTextBox.Text = (string)source.Rows[0]["TEXT"];
                            }

                            if (headerTable.Rows[0]["DATASET_AGENCY"] is string)
                            {
                                datasetAgencyIDTextBox.Text = (string)headerTable.Rows[0]["DATASET_AGENCY"];
                            }
                        }
                        else
                        {
                            // Also reached when the id was not positive or a copied dataflow had
                            // no header.
                            statusText.Text = "This dataflow doesn't have any header information.";
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors while filling the controls are only logged; the form stays open
                        // with whatever was already set.
                        _log.Error(Resources.ErrorMappingStore, exc);
                    }
                }
            }
            else
            {
                _log.Error(Resources.ErrorMappingStore, e.Error);

                var exc = e.Error;
                statusText.Text = Resources.ErrorTitle;
                MessageBox.Show("An error occurred while retrieving data from Mapping Store. The error was :\n" + exc.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads this dataflow's header, its Name and Source strings, its senders and receivers,
        /// and the full dataflow list. Returns true only if a header row was found.
        /// </summary>
        private bool retrieveFromMSDB(long dataflow)
        {
            bool result = false;

            var head = new HEADERTableAdapter { ClearBeforeFill = true };
            head.FillByDataflow(headerTable, dataflow);
            long header_id = -1;
            // Without a header, header_id stays -1. The string and party tables are still cleared
            // and queried with -1, so no rows from an earlier load remain.
            if (headerTable.Rows.Count > 0)
            {
                header_id = (long)headerTable.Rows[0]["HEADER_ID"];
                result = true;
            }

            var hlsAdapter = new HEADER_LOCALISED_STRINGTableAdapter { ClearBeforeFill = true };
            hlsAdapter.FillByHeader(transmissionName, header_id, "Name");
            hlsAdapter.FillByHeader(source, header_id, "Source");
            var par = new PARTYTableAdapter { ClearBeforeFill = true };
            par.FillByHeader(senderTable, header_id, true);
            par.FillByHeader(receiverTable, header_id, false);

            var dataflowsAdapter = new DataflowSetTableAdapter();
            dataflows = new MaStoreDataSet.DataflowSetDataTable();
            dataflowsAdapter.FillAll(this.dataflows);
            // DataTable.Select with a filter such as "DF_ID=42"; the first match becomes
            // dataflowRow.
            var rows = this.dataflows.Select("DF_ID=" + dataflow);
            if (rows.Length > 0)
            {
                dataflowRow = (MaStoreDataSet.DataflowSetRow)rows[0];
            }

            return result;
        }

        /// <summary>
        /// Writes the header, then the Name and Source strings, then both party sets, within one
        /// transaction. Any exception rolls everything back and is rethrown, so the completion
        /// handler sees it in e.Error.
        /// </summary>
        private void saveBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MaGuiDataAdapterFactory.BeginTransaction();
            var adapter = new HEADERTableAdapter();
            var hlsAdapter = new HEADER_LOCALISED_STRINGTableAdapter();
            try
            {
                adapter.Update(headerTable);
                // Read only after Update; a row added by fillFromGui carries no HEADER_ID of its
                // own before that. Both string rows get this id, replacing the -1 that fillFromGui
                // may have set.
                long header_id = (long)headerTable.Rows[0]["HEADER_ID"];
                transmissionName.Rows[0]["HEADER_ID"] = header_id;
                source.Rows[0]["HEADER_ID"] = header_id;

                if (!isNotEmptyString(transmissionName.Rows[0]["TEXT"]))
                {
                    // An empty text means the string must go. Delete marks a stored row for
                    // removal by Update. A row only added in this session is dropped from the
                    // table at once, so Update writes nothing for it.
                    transmissionName.Rows[0].Delete();
                }

                hlsAdapter.Update(transmissionName);

                if (!isNotEmptyString(source.Rows[0]["TEXT"]))
                {
                    source.Rows[0].Delete();
                }

                hlsAdapter.Update(source);
                // Each call rewrites all parties of one type for the header; see saveParty.
                saveParty(senderTable, header_id, "Sender");
                saveParty(receiverTable, header_id, "Receiver");
                MaGuiDataAdapterFactory.CommitTransaction();
            }
            catch (Exception ex)
            {
                MaGuiDataAdapterFactory.RollbackTransaction();
                LogHelper.Write(ex);
                throw;
            }
        }

        private void saveBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Success closes the dialog with OK.
                stopStatusBar("Saved");
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                stopStatusBar("Error while saving." + e.Error.Message);
                MessageBox.Show("An error occurred while saving. The error message was :\n" + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // An empty form is saved by deleting the whole header through the manager instead of
            // storing empty rows. This runs on the UI thread and closes the dialog at once.
            if (IsEmpty())
            {
                try
                {
                 this._manager.DeleteByDataflowId(dataflowId);
                 stopStatusBar("Saved");
                 DialogResult = DialogResult.OK;
                 Close();
                    return;
                }
                catch (Exception ex)
                {
                    _log.Error("Cannot delete Header", ex);
                    MessageBox.Show("An error occurred while saving. The error message was :\n" + ex.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            // At least one sender is required, and every listed party needs a valid organisation
            // id (see checkPartyId).
            if (validateFormValues())
            {
                startStatusBar(@"Saving...Please wait");
                // Control values are copied before the worker starts, because the worker reads
                // only the tables.
                fillFromGui();
                saveBackgroundWorker.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("There must be at least one sender and all Senders/Receivers must have an Organisation ID.", "Validation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores one party type by delete-and-reinsert. All stored strings, contacts and parties
        /// of this type under the header are deleted first, then every Unchanged, Added or Modified
        /// row is inserted again with new keys. Rows shown unedited are therefore written too, and
        /// Deleted rows are skipped simply by not being written back.
        /// </summary>
        private void saveParty(DataTable partySet, long header_id, string type)
        {
            var hlsAdapter = new HEADER_LOCALISED_STRINGTableAdapter();
            var partyAdapter = new PARTYTableAdapter();
            var contactAdapter = new CONTACTTableAdapter();
            var contactDetailAdapter = new CONTACT_DETAILTableAdapter();
            // The strings and contacts that belong to the parties are deleted before the parties
            // themselves.
            hlsAdapter.DeletePartyByHeaderId(header_id, type);
            contactAdapter.DeleteContactByHeaderId(header_id, type);
            partyAdapter.DeleteByHeader(header_id, type);
            var partySetM = new DataTable();
            // Filled with key -1 to get the adapters' column layout; each table is cleared before
            // it is used for a new party.
            partyAdapter.FillByPK(partySetM, -1);
            var hlsm = new DataTable();
            hlsAdapter.FillByPK(hlsm, -1);
            var contacts = new DataTable();
            contactAdapter.FillByPK(contacts, -1);
            var contactDetail = new DataTable();
            contactDetailAdapter.FillByPK(contactDetail, -1);
            for (var i = 0; i < partySet.Rows.Count; i++)
            {
                if (partySet.Rows[i].RowState != DataRowState.Unchanged
                    && partySet.Rows[i].RowState != DataRowState.Added
                    && partySet.Rows[i].RowState != DataRowState.Modified)
                {
                    continue;
                }

                partySetM.Clear();
                DataRow dr = partySetM.NewRow();
                dr["ID"] = partySet.Rows[i]["ID"];
                dr["HEADER_ID"] = header_id;
                dr["TYPE"] = type;
                partySetM.Rows.Add(dr);
                partyAdapter.Update(partySetM);
                // The party id is read after Update, like HEADER_ID in the save worker, and links
                // the name string and the contact to this party.
                long party_id = (long)dr["PARTY_ID"];
                hlsm.Clear();
                if (isNotEmptyString(partySet.Rows[i]["PNAME"]))
                {
                    DataRow drh = hlsm.NewRow();
                    drh["TYPE"] = "Name";
                    drh["PARTY_ID"] = party_id;
                    drh["LANGUAGE"] = "en";
                    drh["TEXT"] = partySet.Rows[i]["PNAME"];
                    hlsm.Rows.Add(drh);
                }

                contacts.Clear();
                // A contact row is created only if at least one contact field is filled. With only
                // PNAME set, only the party and its name string are written, in the else branch.
                if (isNotEmptyString(partySet.Rows[i]["CNAME"]) || isNotEmptyString(partySet.Rows[i]["DEPARTMENT"])
                    || isNotEmptyString(partySet.Rows[i]["Role"]) || isNotEmptyString(partySet.Rows[i]["EMAIL"]))
                {
                    DataRow drCon = contacts.NewRow();
                    drCon["PARTY_ID"] = party_id;
                    contacts.Rows.Add(drCon);
                    contactAdapter.Update(contacts);
                    long contactId = (long)drCon["CONTACT_ID"];
                    if (isNotEmptyString(partySet.Rows[i]["CNAME"]))
                    {
                        DataRow drh = hlsm.NewRow();
                        drh["TYPE"] = "Name";
                        drh["CONTACT_ID"] = contactId;
                        drh["LANGUAGE"] = "en";
                        drh["TEXT"] = partySet.Rows[i]["CNAME"];
                        hlsm.Rows.Add(drh);
                    }

                    if (isNotEmptyString(partySet.Rows[i]["DEPARTMENT"]))
                    {
                        DataRow drh = hlsm.NewRow();
                        drh["TYPE"] = "Department";
                        drh["CONTACT_ID"] = contactId;
                        drh["LANGUAGE"] = "en";
                        drh["TEXT"] = partySet.Rows[i]["DEPARTMENT"];
                        hlsm.Rows.Add(drh);
                    }

                    if (isNotEmptyString(partySet.Rows[i]["Role"]))
                    {
                        DataRow drh = hlsm.NewRow();
                        drh["TYPE"] = "Role";
                        drh["CONTACT_ID"] = contactId;
                        drh["LANGUAGE"] = "en";
                        drh["TEXT"] = partySet.Rows[i]["Role"];
                        hlsm.Rows.Add(drh);
                    }
                    // hlsm also holds the party's own Name row, if one was added, so it is stored
                    // together with the contact strings.
                    hlsAdapter.Update(hlsm);

                    // An email is stored as a contact detail of type "Email", not as a localised
                    // string. For example, a party with PNAME "X" and only EMAIL set gets a party
                    // row, a Name string, an empty contact and one detail row.
                    if (isNotEmptyString(partySet.Rows[i]["EMAIL"]))
                    {
                        contactDetail.Clear();
                        DataRow drConDetail = contactDetail.NewRow();
                        drConDetail["CONTACT_ID"] = contactId;
                        drConDetail["TYPE"] = "Email";
                        drConDetail["VALUE"] = partySet.Rows[i]["EMAIL"];
                        contactDetail.Rows.Add(drConDetail);
                        contactDetailAdapter.Update(contactDetail);
                    }

                }
                else
                {
                    hlsAdapter.Update(hlsm);
                }
            }
        }

        /// <summary>
        /// Disabling the container blocks the toolbar, the grids and the Save and Close buttons
        /// while a worker runs.
        /// </summary>
        private void startStatusBar(string message)
        {
            toolStripContainer1.Enabled = false;
            statusText.Text = message;
            statusProgressBar.Visible = true;
        }

        private void stopStatusBar(string message)
        {
            statusText.Text = message;
            statusProgressBar.Visible = false;
            toolStripContainer1.Enabled = true;
        }

        private bool validateFormValues()
        {
            bool result = false;
            // Rows in the table that are all marked Deleted count as no sender. An empty or
            // all-deleted receiver table passes.
            if (senderTable.Rows.Count > 0 && !allDeleted(senderTable))
            {
                result = checkPartyId(senderTable);
                if (result && receiverTable.Rows.Count > 0)
                {
                    result = checkPartyId(receiverTable);
                }
            }

            return result;
        }
    }
}

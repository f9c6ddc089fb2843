/*
 * Tests mapping sets, mappings, transcodings, production flags and header data on dataflow
 * TEST:DF_TEST. The constructor imports the structures if DF_TEST is absent and records the
 * dataflow's current mapping set. It builds the OBS table, connection, dataset and its eight
 * columns only while no dataset named after Ddb exists, so that data outlives a run. Tests add
 * mapping sets with ids starting "MS" through NewMappingSet and Map, which write rows directly,
 * and then go through services, managers and dialogs. Dispose points the dataflow back at its
 * recorded mapping set and deletes every "MS%" set.
 */
namespace Ralralor.Ma.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using org.ralralor.ma.Builder;
    using org.ralralor.ma.Controller;
    using org.ralralor.ma.gui;
    using org.ralralor.ma.gui.Dialogs;
    using org.ralralor.ma.gui.userControls.mappingSet;
    using org.ralralor.ma.gui.userControls.mappingSet.transcoding;
    using org.ralralor.ma.gui.userControls.mappingSet.util;
    using org.ralralor.ma.gui.userControls.structure.Tree;
    using org.ralralor.ma.Helper;
    using org.ralralor.ma.helpers;
    using org.ralralor.ma.Manager;
    using org.ralralor.ma.Repository.Impl;
    using org.ralralor.ma.Services.Impl;
    using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
    using Org.Sdmxsource.Sdmx.Api.Constants;
    using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
    using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
    using Ralralor.Ma.Helpers;
    using Ralralor.Ma.Model;
    using Ralralor.Ma.Transcoding.Manager;
    using Ralralor.Sdmxsource.Extension.Constant;
    using Ralralor.Sri.MappingStore.Store.Extension;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;
    using Xunit;

    /// <summary>
    /// Mapping sets, mappings, transcodings, special mappings, production flags and headers, on TEST:DF_TEST
    /// and a DDB table OBS. Mappings are stored as MappingUC saves them; the rest goes through the classes the
    /// dialogs call. Each test's mapping sets are removed afterwards and the dataflow gets its own back.
    /// </summary>
    [Collection("Store")]
    public class MappingTests : IDisposable
    {
        /// <summary>
        /// Serves as the DDB name and also as the NAME of the DB_CONNECTION and DATASET rows.
        /// </summary>
        private const string Ddb = "ma_mapping_test";

        /// <summary>
        /// The select-list order matches the order in which the DATASET_COLUMN rows are inserted.
        /// </summary>
        private const string Query = "select FREQ_C, AREA, YEAR_C, PERIOD_C, VAL, STATUS, UPD, LAST_UPD from OBS";

        private readonly Database _db;

        /// <summary>
        /// The dataflow's MAP_SET_ID before any test changed it; it is null when there was none.
        /// </summary>
        private readonly long? _previous;

        public MappingTests(StoreFixture store)
        {
            this._db = store.Database;
            Assert.NotNull(MappingStoreDbManager.Connection); // registers the store with the table adapters, as the login does
            // The structures are imported only once per store; later runs find DF_TEST already
            // present.
            if (this.Scalar("SELECT COUNT(*) FROM ARTEFACT WHERE ID = 'DF_TEST'") == 0)
            {
                // A path relative to the test binaries' directory.
                new FileSystemController().ImportStructure(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data/structures.xml"));
            }

            // Read before the early return, so Dispose can restore the value on every run.
            this._previous = this._db.ExecuteScalar<long?>("SELECT MAP_SET_ID FROM DATAFLOW WHERE DF_ID = @df", new { df = this.Dataflow });
            // If the dataset exists, everything below was built by an earlier construction and is
            // skipped.
            if (this.Scalar("SELECT COUNT(*) FROM DATASET WHERE NAME = @Ddb", new { Ddb }) > 0)
            {
                return;
            }

            new PluginManager().GetInstance<RolesImporter>().Write();
            string ddb = StoreFixture.CreateDatabase(Ddb);
            using (var connection = new MySqlConnection(ddb))
            {
                connection.Open();
                // Three rows: an annual row for 2020 without a period, and two QQ rows for 2021
                // with Q1 and Q2. Their STATUS and UPD codes feed the later tests.
                new MySqlCommand(
                    "CREATE TABLE OBS (FREQ_C VARCHAR(2), AREA VARCHAR(3), YEAR_C VARCHAR(4), PERIOD_C VARCHAR(2), VAL DOUBLE, STATUS VARCHAR(1), UPD VARCHAR(1), LAST_UPD DATETIME);"
                    + " INSERT INTO OBS VALUES ('Y','BEL','2020',NULL,1.5,'A','N','2021-03-01'), ('QQ','BEL','2021','Q1',2.5,'A','R','2021-04-01'), ('QQ','EUR','2021','Q2',3.5,'E','D','2021-07-01')",
                    connection).ExecuteNonQuery();
            }

            // Stored with type SqlServer, so the program reads the DDB through that provider.
            long connectionId = this.Scalar("INSERT INTO DB_CONNECTION (NAME, DB_TYPE, DB_NAME, ADO_CONNECTION_STRING, USER_ID) VALUES (@Ddb, 'SqlServer', @Ddb, @connectionString, 1); SELECT LAST_INSERT_ID()", new { Ddb, connectionString = ddb });
            long dataset = this.Scalar("INSERT INTO DATASET (NAME, QUERY, CONNECTION_ID, USER_ID) VALUES (@Ddb, @Query, @connectionId, 1); SELECT LAST_INSERT_ID()", new { Ddb, Query, connectionId });
            foreach (var column in new[] { "FREQ_C", "AREA", "YEAR_C", "PERIOD_C", "VAL", "STATUS", "UPD", "LAST_UPD" })
            {
                // Scalar is used for plain inserts too; the trailing SELECT gives it a value to
                // convert.
                this.Scalar("INSERT INTO DATASET_COLUMN (NAME, DS_ID) VALUES (@column, @dataset); SELECT LAST_INSERT_ID()", new { column, dataset });
            }
        }

        /// <summary>
        /// Looked up afresh on each access; DATAFLOW.DF_ID is the dataflow's ART_ID.
        /// </summary>
        private long Dataflow
        {
            get { return this.Scalar("SELECT ART_ID FROM ARTEFACT A INNER JOIN DATAFLOW D ON D.DF_ID = A.ART_ID WHERE A.AGENCY = 'TEST' AND A.ID = 'DF_TEST'"); }
        }

        public void Dispose()
        {
            // The trailing SELECT 0 gives Scalar a result.
            this.Scalar("UPDATE DATAFLOW SET MAP_SET_ID = @previous WHERE DF_ID = @df; DELETE FROM MAPPING_SET WHERE ID LIKE 'MS%'; SELECT 0", new { previous = this._previous, df = this.Dataflow });
        }

        [Fact]
        public void MappingSetGoesIntoProductionOnlyWhenCompleteThenOutAndIsRemoved()
        {
            long set = this.NewMappingSet("MSPROD");
            // Only FREQ and REF_AREA are mapped, so validation must list the rest as missing.
            this.Map(set, "FREQ", "FREQ_C");
            this.Map(set, "REF_AREA", "AREA");
            var service = new MappingService(new MappingRepository());
            long dsd = this.Scalar("SELECT DSD_ID FROM DATAFLOW WHERE DF_ID = @df", new { df = this.Dataflow });
            string message;
            Assert.False(service.AreMappingsValid(dsd, set, out message));
            Assert.Contains("Dimensions : TIME_PERIOD", message);
            Assert.Contains("Primary Measure: OBS_VALUE was not mapped", message);
            Assert.Contains("Mandatory Attributes : OBS_STATUS", message);
            // TITLE is not reported as missing.
            Assert.DoesNotContain("TITLE", message);

            // 1-N needs a transcoding; a constant does not.
            long time = this.Map(set, "TIME_PERIOD", "YEAR_C", "PERIOD_C");
            this.Map(set, "OBS_VALUE", "VAL");
            // "=A" maps OBS_STATUS to the constant A with no column.
            this.Map(set, "OBS_STATUS", "=A");
            Assert.False(service.AreMappingsValid(dsd, set, out message));
            Assert.StartsWith("N-1 or 1-N mapping without transcoding found for components :", message);
            Assert.Contains("TIME_PERIOD", message);
            // A bare TRANSCODING row for the time mapping is enough to pass validation.
            this.Scalar("INSERT INTO TRANSCODING (MAP_ID) VALUES (@time); SELECT LAST_INSERT_ID()", new { time });
            Assert.True(service.AreMappingsValid(dsd, set, out message), message);

            // The flags are DATAFLOW columns, which the dataflow read from the store shows as annotations.
            Assert.Contains(CustomAnnotationType.NotProduction, this.DataflowAnnotations());
            service.SetDataflowInProduction(this.Dataflow);
            Assert.Equal(1L, this.Scalar("SELECT PRODUCTION FROM DATAFLOW WHERE DF_ID = @df", new { df = this.Dataflow }));
            Assert.Empty(this.DataflowAnnotations());
            service.RemoveDataflowFromProduction(this.Dataflow);
            service.SetDataflowExternalUsage(this.Dataflow);
            // After leaving production and being set to external usage, the dataflow shows these
            // two annotations.
            Assert.Equal(new[] { CustomAnnotationType.Production, CustomAnnotationType.InUsage }, this.DataflowAnnotations());
            service.SetDataflowInUsage(this.Dataflow);
            // The sum is 0 only when both PRODUCTION and EXTERNAL_USAGE are 0.
            Assert.Equal(0L, this.Scalar("SELECT PRODUCTION + EXTERNAL_USAGE FROM DATAFLOW WHERE DF_ID = @df", new { df = this.Dataflow }));

            // Remove Mapping Set: the dataflow lets go of it first, its mappings go with it.
            new DATAFLOWTableAdapter().MappingSet_SetNull(set, this.Dataflow);
            new MAPPING_SETTableAdapter().DeleteByPK(set);
            Assert.Equal(0L, this.Scalar("SELECT COUNT(*) FROM COMPONENT_MAPPING WHERE MAP_SET_ID = @set", new { set }));
            Assert.Equal(0L, this.Scalar("SELECT COUNT(*) FROM DATAFLOW WHERE MAP_SET_ID IS NOT NULL AND DF_ID = @df", new { df = this.Dataflow }));
        }

        [Fact]
        public void CodedTranscodingRulesAndScriptsAreWrittenChangedAndDeleted()
        {
            long map = this.Map(this.NewMappingSet("MSCODED"), "FREQ", "FREQ_C");
            var settings = new MappingStoreConnectionManager().MappingStoreConnectionStringSettings;
            // The info's table has one column per mapped column ("Column FREQ_C") and one per
            // component ("Component FREQ").
            var info = new NewTranscodingManager(settings).Run(map);
            long codelist = this.Scalar("SELECT CL_ID FROM COMPONENT C INNER JOIN DATAFLOW D ON D.DSD_ID = C.DSD_ID WHERE D.DF_ID = @df AND C.ID = 'FREQ'", new { df = this.Dataflow });
            foreach (var rule in new[] { "Y=A", "QQ=Q" })
            {
                var row = info.TranscodingDataTable.NewRow();
                row["Column FREQ_C"] = rule.Split('=')[0];
                // The component cell holds the LCD_ID of the DSD code in FREQ's code list, not the
                // code text.
                row["Component FREQ"] = this.Scalar("SELECT D.LCD_ID FROM DSD_CODE D INNER JOIN ITEM I ON I.ITEM_ID = D.LCD_ID WHERE D.CL_ID = @codelist AND I.ID = @code", new { codelist, code = rule.Split('=')[1] });
                info.TranscodingDataTable.Rows.Add(row);
            }

            info.ScriptCollection.Add(new TranscodingScript(-1, "freq", "$Column_FREQ_C == \"Y\" ? \"A\" : \"Q\""));
            new SaveRulesManager(settings).Save(info);
            // Rules come back as local=DSD code, sorted ordinally, so "QQ=Q" comes before "Y=A".
            Assert.Equal(new[] { "QQ=Q", "Y=A" }, this.Rules(map));
            Assert.Equal(1L, this.Scalar("SELECT COUNT(*) FROM TRANSCODING_SCRIPT S INNER JOIN TRANSCODING T ON T.TR_ID = S.TR_ID WHERE T.MAP_ID = @map", new { map }));

            // Reopened: a rule and the script removed, the local code of the rule goes too.
            info = new ExistingTranscodingManager(settings).Run(map);
            Assert.Equal(2, info.TranscodingDataTable.Rows.Count);
            // Delete marks the row, and Save then removes that rule.
            info.TranscodingDataTable.Select("[Column FREQ_C] = 'QQ'").Single().Delete();
            info.ScriptCollection.Single().Status = RecordStatus.Deleted;
            new SaveRulesManager(settings).Save(info);
            Assert.Equal(new[] { "Y=A" }, this.Rules(map));
            Assert.Equal(0L, this.Scalar("SELECT COUNT(*) FROM TRANSCODING_SCRIPT S INNER JOIN TRANSCODING T ON T.TR_ID = S.TR_ID WHERE T.MAP_ID = @map", new { map }));
            // The local code QQ is removed together with its rule.
            Assert.Equal(0L, this.Scalar("SELECT COUNT(*) FROM LOCAL_CODE L INNER JOIN ITEM I ON I.ITEM_ID = L.LCD_ID WHERE I.ID = 'QQ'"));

            // Clear transcoding: the transcoding itself is deleted.
            new DeleteTranscodingManager(settings).Save(new ExistingTranscodingManager(settings).Run(map));
            Assert.Equal(0L, this.Scalar("SELECT COUNT(*) FROM TRANSCODING WHERE MAP_ID = @map", new { map }));
        }

        [Fact]
        public void CodedTranscodingDialogImportsCodesMatchesSynchronisesAndImportsRules()
        {
            long map = this.Map(this.NewMappingSet("MSMATCH"), "FREQ", "FREQ_C");
            // Fills the typed tables the transcoding dialog is built from: the dataset, the
            // connections, and the dataset and DSD components.
            var set = new org.ralralor.ma.MaStoreDataSet();
            new DATASETTableAdapter().FillByName(set.DATASET, Ddb);
            new DB_CONNECTIONTableAdapter().Fill(set.DB_CONNECTION);
            new NewMappingDatasetComponentsSetTableAdapter().FillByDatasetId(set.NewMappingDatasetComponentsSet, set.DATASET[0].DS_ID);
            new NewMappingDsdComponentsSetTableAdapter().FillByDsdId(set.NewMappingDsdComponentsSet, this.Scalar("SELECT DSD_ID FROM DATAFLOW WHERE DF_ID = @df", new { df = this.Dataflow }));
            var item = new MappingItemVO { Map_id = map };
            item.Components.Add("FREQ");
            item.Columns.Add("FREQ_C");
            // Temporary file reused for both CSV imports and deleted after the dialog closes.
            string csv = Path.GetTempFileName();
            LanguageHelper.SetCurrentLanguage(null, "en"); // code names in English, as the language selector sets it
            // The dataflow argument is null here; the DATASET row and its connection let the view
            // read codes from the DDB.
            using (var dialog = new TranscodingDialog(set.NewMappingDatasetComponentsSet, set.NewMappingDsdComponentsSet, item, null, set.DATASET[0], set.DB_CONNECTION.FindByCONNECTION_ID(set.DATASET[0].CONNECTION_ID)))
            using (var view = new CodedComponentTranscodingUC(dialog) { Dock = DockStyle.Fill })
            using (var form = new Form { Controls = { view }, Size = new System.Drawing.Size(900, 600) })
            {
                form.Show();
                // Semicolon-separated, with a header line naming the grid columns.
                File.WriteAllText(csv, "Column FREQ_C;Description FREQ_C\nA;Annual\nQ.;Quarterly\nY;Yearly\n");
                view.importCodes(csv);
                view.populateGui();

                // Code match: A as it is, Q. without its dot; Y is no code. Description match ranks every code by
                // its name, the blank "(none)" entry of the code list too.
                Assert.Equal(2, view.autoMatch("FREQ_C", "FREQ"));
                var codes = (org.ralralor.ma.MaStoreDataSet.CodeSetDataTable)((DataGridViewComboBoxColumn)view.getDataGridView().Columns["Component FREQ"]).DataSource;
                // Sorted by Jaccard distance to "Quarter"; the closest code must be Q.
                Assert.Equal("Q", codes.OrderBy(code => StringCompare.GetJaccardDistance("Quarter", code.TEXT)).First().ID);

                // Synchronise adds the DDB's codes not listed yet; unassigned codes give no rule.
                view.Sync();
                // Sync adds QQ from OBS. Y was already listed, and the blank row sorts first.
                Assert.Equal(new[] { string.Empty, "A", "Q.", "QQ", "Y" }, view.TableInfo.TranscodingDataTable.Rows.Cast<DataRow>().Select(row => (string)row["Column FREQ_C"]).OrderBy(code => code, StringComparer.Ordinal)); // the blank rule: the grid's new row on Mono

                // A local code typed in the grid's last row and ended with Enter makes a rule once it has its code.
                var grid = view.getDataGridView();
                // Column 0 of the grid's last row.
                var cell = grid.GetCellDisplayRectangle(0, grid.Rows.Count - 1, false);
                var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
                // DataGridView's mouse handlers are protected, so reflection calls them to click
                // the cell.
                foreach (var mouse in new[] { "OnMouseDown", "OnMouseUp" })
                {
                    typeof(DataGridView).GetMethod(mouse, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
                }

                grid.BeginEdit(true);
                grid.EditingControl.Text = "55";
                grid.NotifyCurrentCellDirty(true);
                // Enter passed to the grid's key processing ends the edit, and the typed row
                // appears in TranscodingDataTable.
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Enter) });
                // The blank entry of the code list has a null ID, so nulls are removed before
                // Single looks for A.
                view.TableInfo.TranscodingDataTable.Select("[Column FREQ_C] = '55'").Single()["Component FREQ"] = codes.Where(code => !code.IsIDNull()).Single(code => code.ID == "A").LCD_ID;
                view.save();
                // Y and QQ still have no code, so they give no rule.
                Assert.Equal(new[] { "55=A", "A=A", "Q.=Q" }, this.Rules(map));

                // Rules from CSV as exported replace them; a code not in the code list leaves its rule out.
                File.WriteAllText(csv, "\"Column FREQ_C\";\"Component FREQ\"\n\"Y\";\"A\"\n\"QQ\";\"Q\"\n\"Z\";\"X\"\n");
                view.importRules(csv);
                view.save();
                // The imported rules replace the earlier ones entirely.
                Assert.Equal(new[] { "QQ=Q", "Y=A" }, this.Rules(map));
            }

            File.Delete(csv);

            // A constant mapping, opened with access, shows its value only: neither Save nor Enable.
            var userType = SecuritySystem.UserType;
            // The dialog below is opened as an administrator; the saved user type is put back
            // afterwards.
            SecuritySystem.UserType = UserTypes.Administrator;
            new DATAFLOWTableAdapter().FillById(set.DATAFLOW, this.Dataflow);
            var constant = new MappingItemVO { Constant = "A" };
            constant.Components.Add("FREQ");
            // A constant mapping with the dataflow row but without a dataset or connection.
            using (var dialog = new TranscodingDialog(set.NewMappingDatasetComponentsSet, set.NewMappingDsdComponentsSet, constant, set.DATAFLOW[0], null, null))
            {
                dialog.Show();
                Assert.False(((Button)dialog.Controls.Find("saveButton", true).Single()).Visible);
                // The enable button is a private field, so reflection reads it.
                Assert.False(((ToolStripButton)typeof(TranscodingDialog).GetField("enableToolStripButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Visible);
            }

            SecuritySystem.UserType = userType;
        }

        [Fact]
        public void ExternalUsageIsOfferedOnTheToolbarForADataflowWithoutMappingSets()
        {
            // With no mapping set, external usage should be offered for the dataflow.
            this.Scalar("UPDATE DATAFLOW SET MAP_SET_ID = NULL WHERE DF_ID = @df; SELECT 0", new { df = this.Dataflow });
            var userType = SecuritySystem.UserType;
            SecuritySystem.UserType = UserTypes.Administrator;
            using (var form = new MainForm())
            {
                var panel = new MappingSetUC(form);
                form.OpenCentralPanel(panel);
                var categoryTree = (CategoryTree)typeof(MappingSetTreeUC).GetField("categoryTree1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel.MappingSetTreeUC);
                // The tree builds asynchronously. The loop pumps messages and waits up to 100 ×
                // 100 ms, stopping as soon as the node for this dataflow appears.
                categoryTree.BeginBuildTreeAsync("en");
                TreeNode dataflow = null;
                for (int wait = 0; wait < 100 && dataflow == null; wait++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    dataflow = categoryTree.Nodes.Cast<TreeNode>().SelectMany(Descendants).FirstOrDefault(node => (node.Tag as NodeTag)?.SystemId == this.Dataflow);
                }

                // A left click on the dataflow, as the tree reports it.
                typeof(CategoryTree).GetMethod("OnNodeClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(categoryTree, new object[] { new CategoryTreeNodeClickEventArgs { Button = MouseButtons.Left, Node = dataflow, NodeTag = (NodeTag)dataflow.Tag } });
                // A private field, read by reflection after the simulated click.
                var button = (ToolStripButton)typeof(MappingSetTreeUC).GetField("btnSetExternalUsage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel.MappingSetTreeUC);
                Assert.True(button.Enabled);
                Assert.Equal("Set External Usage", button.Text);

                // A new mapping set under it is opened as a click on its node would: usage and production go off.
                StartupJobTests.Answering(
                    () => StartupJobTests.Call(panel.MappingSetTreeUC, "newMappingSetToolStripMenuItem_Click", null, EventArgs.Empty),
                    box =>
                    {
                        // Fills the id of the dialog opened by the menu handler and confirms it.
                        box.Controls.Find("idTextBox", true).Single().Text = "MSNEW";
                        ((Button)box.Controls.Find("okButton", true).Single()).PerformClick();
                    });
                Assert.Equal("MSNEW", categoryTree.SelectedNode.Text);
                // Once the new mapping set is selected, external usage is no longer offered.
                Assert.False(button.Enabled);
            }

            SecuritySystem.UserType = userType;
        }

        [Fact]
        public void ScriptsComputeComponentCodesFromColumnValues()
        {
            using (var evaluator = new TranscodingScriptEvaluator())
            {
                // Names containing spaces are written in scripts with underscores, as in
                // $Column_FREQ_C.
                evaluator.Setup(new List<string> { "Component FREQ" }, new List<string> { "Column FREQ_C" });
                evaluator.Script = "$Column_FREQ_C == \"Y\" ? \"A\" : \"Q\"";
                // A null result from TestScript means the script passed.
                Assert.Null(evaluator.TestScript());
                var rules = new DataTable();
                rules.Columns.Add("Column FREQ_C");
                rules.Columns.Add("Component FREQ");
                rules.Rows.Add("Y", null);
                rules.Rows.Add("QQ", null);
                // The script runs once per row and fills the component cell: Y gives A and QQ
                // gives Q.
                Assert.Equal(new[] { "A", "Q" }, evaluator.Evaluate(rules).Rows.Cast<DataRow>().Select(row => row["Component FREQ"]));

                evaluator.Script = "$Column_FREQ_C ==";
                // An incomplete expression gives a non-null message.
                Assert.NotNull(evaluator.TestScript());
                evaluator.Setup(new List<string> { "Component A", "Component B" }, new List<string> { "Column X" });
                evaluator.Script = "$Component_A = $Column_X;";
                // The message names $Component_B, which the script leaves unassigned.
                Assert.Contains("$Component_B", evaluator.TestScript());
            }
        }

        [Fact]
        public void TimeTranscodingHasRulesPerFrequencyWithTheStoredPeriodCodes()
        {
            var annual = TimeFormat.GetTimeFormatFromCodeId("A");
            var quarterly = TimeFormat.GetTimeFormatFromCodeId("Q");
            // For each time format, a map from stored period code to system id.
            var periods = new SdmxCodeMapRetriever(this._db).BuildSdmxCodeIdToSysIdMap();
            Assert.Equal(new[] { "Q1", "Q2", "Q3", "Q4" }, periods[quarterly.EnumType].Keys.OrderBy(code => code));
            // Frequency S has two period codes.
            Assert.Equal(2, periods[TimeFormat.GetTimeFormatFromCodeId("S").EnumType].Count);

            long map = this.Map(this.NewMappingSet("MSTIME"), "TIME_PERIOD", "YEAR_C", "PERIOD_C");
            var info = this.TimeTranscoding(map);
            Assert.False(info.Enabled);
            info.Enabled = true;
            // Enabled with no frequency enabled, the save is refused as NonEditable.
            Assert.Equal(ValidationState.NonEditable, info.Save().State);
            info.EnableFrequency(annual);
            info.GetTranscoding(annual).YearColumn = "YEAR_C";
            info.EnableFrequency(quarterly);
            var quarter = info.GetTranscoding(quarterly);
            quarter.YearColumn = "YEAR_C";
            quarter.PeriodColumn = "PERIOD_C";
            quarter.PeriodLen = -1;
            // Each stored quarter code is mapped to itself, Q3 and Q4 included.
            foreach (var code in periods[quarterly.EnumType].Keys)
            {
                quarter.SetPeriodMapping(code, code);
            }

            // Q3 and Q4 are not in the DDB: saved, with a warning.
            Assert.Equal(ValidationState.Warn, info.Save().State);
            // One TIME_TRANSCODING row per enabled frequency.
            Assert.Equal(new[] { "A", "Q" }, this._db.Query("SELECT FREQ FROM TIME_TRANSCODING T INNER JOIN TRANSCODING R ON R.TR_ID = T.TR_ID WHERE R.MAP_ID = @map ORDER BY FREQ", new { map }).Select(row => (string)row.FREQ));
            // Only the period mappings become rules; the annual frequency uses just a year column.
            Assert.Equal(new[] { "Q1=Q1", "Q2=Q2", "Q3=Q3", "Q4=Q4" }, this.Rules(map));

            // Reloaded from the store, so the assertions check what was saved.
            info = this.TimeTranscoding(map);
            Assert.True(info.Enabled && info.IsEnabledFrequency(annual) && info.IsEnabledFrequency(quarterly));
            Assert.Equal("PERIOD_C", info.GetTranscoding(quarterly).PeriodColumn);
            Assert.Equal("Q3", info.GetTranscoding(quarterly).PeriodMapping["Q3"]);
            info.Enabled = false;
            info.Save();
            // Disabling and saving deletes the transcoding.
            Assert.Equal(0L, this.Scalar("SELECT COUNT(*) FROM TRANSCODING WHERE MAP_ID = @map", new { map }));
        }

        [Fact]
        public void LastUpdatedUpdatedStatusAndHeaderAreStoredAndCleared()
        {
            this.NewMappingSet("MSSPECIAL");
            long dataset = this.Scalar("SELECT DS_ID FROM DATASET WHERE NAME = @Ddb", new { Ddb });
            // Returns each column's name with its COL_ID, the form SaveDatasetColumn takes.
            Func<string, Tuple<string, long>> column = name => Tuple.Create(name, this.Scalar("SELECT COL_ID FROM DATASET_COLUMN WHERE DS_ID = @dataset AND NAME = @name", new { dataset, name }));
            var executor = new DatabaseExecutor();
            executor.SaveConstantValue("2021-03-01 10:00:00Z", "MSSPECIAL", "LAST_UP");
            Assert.Equal("2021-03-01 10:00:00Z", executor.GetMapIdAndConstant("MSSPECIAL", "LAST_UP").Item2);
            executor.SaveDatasetColumn(column("LAST_UPD"), "MSSPECIAL", dataset, "LAST_UP");
            // Mapping a column replaces the constant, so the constant is now empty.
            Assert.Equal(string.Empty, executor.GetMapIdAndConstant("MSSPECIAL", "LAST_UP").Item2);
            Assert.Equal("LAST_UPD", executor.GetColumnNameAndId(executor.GetMapIdAndConstant("MSSPECIAL", "LAST_UP").Item1, dataset).Item1);
            executor.SaveOff("MSSPECIAL", "LAST_UP");
            // SaveOff removes the mapping, and the lookup then returns null.
            Assert.Null(executor.GetMapIdAndConstant("MSSPECIAL", "LAST_UP"));

            // Updated Status: the column's codes become rules to the update-status codes.
            executor.SaveDatasetColumn(column("UPD"), "MSSPECIAL", dataset, "UP_STATUS");
            // Maps each update-status name to the column's code. The rules come out as local
            // code=DSD code, for example "D=Delete".
            new CreateTranscodingAndSave().Run(column("UPD"), "MSSPECIAL", new Dictionary<string, string> { { "Append", "N" }, { "Replace", "R" }, { "Delete", "D" } });
            long map = (long)executor.GetMapIdAndConstant("MSSPECIAL", "UP_STATUS").Item1;
            Assert.Equal(new[] { "D=Delete", "N=Append", "R=Replace" }, this.Rules(map));

            // Header information cleared: header, parties, contacts and their texts.
            long header = this.Scalar("INSERT INTO HEADER (TEST, DF_ID) VALUES (1, @df); SELECT LAST_INSERT_ID()", new { df = this.Dataflow });
            long party = this.Scalar("INSERT INTO PARTY (ID, HEADER_ID, TYPE) VALUES ('S1', @header, 'Sender'); SELECT LAST_INSERT_ID()", new { header });
            this.Scalar("INSERT INTO HEADER_LOCALISED_STRING (TYPE, HEADER_ID, PARTY_ID, TEXT, LANGUAGE) VALUES ('Name', @header, NULL, 'T', 'en'), ('Name', NULL, @party, 'S', 'en'); SELECT 0", new { header, party });
            new HeaderInformationDialogManager().DeleteByDataflowId(this.Dataflow);
            // Both counts must be zero: no header left for the dataflow and neither text.
            Assert.Equal(0L, this.Scalar("SELECT (SELECT COUNT(*) FROM HEADER WHERE DF_ID = @df) + (SELECT COUNT(*) FROM HEADER_LOCALISED_STRING WHERE TEXT IN ('T', 'S'))", new { df = this.Dataflow }));
        }

        private static IEnumerable<TreeNode> Descendants(TreeNode node)
        {
            // Pre-order: the node itself first, then its subtrees, recursively.
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Descendants));
        }

        private long Scalar(string sql, object param = null)
        {
            // Convert accepts whatever numeric type the query returns and turns a null object into
            // 0.
            return Convert.ToInt64(this._db.ExecuteScalar<object>(sql, param));
        }

        /// <summary>A new mapping set of the dataflow over the dataset, as MappingUC saves one.</summary>
        private long NewMappingSet(string id)
        {
            // The set points to the dataset found by name. LAST_INSERT_ID returns the new id.
            long set = this.Scalar("INSERT INTO MAPPING_SET (ID, DS_ID, USER_ID) SELECT @id, DS_ID, 1 FROM DATASET WHERE NAME = @Ddb; SELECT LAST_INSERT_ID()", new { id, Ddb });
            // The dataflow holds one MAP_SET_ID, so each new set replaces the one before.
            this.Scalar("UPDATE DATAFLOW SET MAP_SET_ID = @set WHERE DF_ID = @df; SELECT 0", new { set, df = this.Dataflow });
            return set;
        }

        /// <summary>Maps a component to columns, or to the constant X given as "=X", as MappingUC saves it.</summary>
        private long Map(long set, string component, params string[] columns)
        {
            // Only a first entry beginning with "=" counts as a constant; X is what follows the
            // "=".
            string constant = columns[0].StartsWith("=", StringComparison.Ordinal) ? columns[0].Substring(1) : null;
            long map = this.Scalar("INSERT INTO COMPONENT_MAPPING (MAP_SET_ID, TYPE, CONSTANT) VALUES (@set, 'A', @constant); SELECT LAST_INSERT_ID()", new { set, constant });
            // Looks up the component by ID within the dataflow's DSD.
            this.Scalar("INSERT INTO COM_COL_MAPPING_COMPONENT SELECT @map, COMP_ID FROM COMPONENT C INNER JOIN DATAFLOW D ON D.DSD_ID = C.DSD_ID WHERE D.DF_ID = @df AND C.ID = @component; SELECT 0", new { map, df = this.Dataflow, component });
            // A constant mapping gets no column rows.
            foreach (var name in constant == null ? columns : new string[0])
            {
                this.Scalar("INSERT INTO COM_COL_MAPPING_COLUMN SELECT @map, COL_ID FROM DATASET_COLUMN C INNER JOIN DATASET D ON D.DS_ID = C.DS_ID WHERE D.NAME = @Ddb AND C.NAME = @name; SELECT 0", new { map, Ddb, name });
            }

            return map;
        }

        /// <summary>The rules of a mapping's transcoding as local code=DSD code, sorted.</summary>
        private IEnumerable<string> Rules(long map)
        {
            // Joins each rule to its local code and its DSD code item. The result is sorted
            // ordinally so tests can compare exact arrays.
            return this._db.Query(
                "SELECT L.ID AS LOCAL, S.ID AS SDMX FROM TRANSCODING T INNER JOIN TRANSCODING_RULE R ON R.TR_ID = T.TR_ID"
                + " INNER JOIN TRANSCODING_RULE_LOCAL_CODE RL ON RL.TR_RULE_ID = R.TR_RULE_ID INNER JOIN ITEM L ON L.ITEM_ID = RL.LCD_ID"
                + " INNER JOIN TRANSCODING_RULE_DSD_CODE RD ON RD.TR_RULE_ID = R.TR_RULE_ID INNER JOIN ITEM S ON S.ITEM_ID = RD.CD_ID WHERE T.MAP_ID = @map",
                new { map }).Select(row => (string)row.LOCAL + "=" + (string)row.SDMX).OrderBy(rule => rule, StringComparer.Ordinal).ToList();
        }

        private CustomAnnotationType[] DataflowAnnotations()
        {
            // Reads TEST:DF_TEST version 1.0 back from the store through the plugin manager.
            var dataflow = new PluginManager().GetInstance<ISdmxMutableObjectRetrievalManager>().GetMutableDataflowObjects(new MaintainableRefObjectImpl("TEST", "DF_TEST", "1.0"), false, false).Single();
            // Annotations that map to None are dropped, so only flag annotations are compared.
            return dataflow.Annotations.Select(annotation => annotation.FromAnnotation()).Where(type => type != CustomAnnotationType.None).ToArray();
        }

        /// <summary>The time transcoding of a mapping, loaded with the DDB's codes, as MappingUC opens it.</summary>
        private TimeTranscodingInfo TimeTranscoding(long map)
        {
            var item = new MappingItemVO { Map_id = map };
            item.Components.Add("TIME_PERIOD");
            item.Columns.AddRange(new[] { "YEAR_C", "PERIOD_C" });
            // An unsaved connection row that carries only what the controller needs: name, type
            // and the stored ADO string.
            var connection = new org.ralralor.ma.MaStoreDataSet().DB_CONNECTION.NewDB_CONNECTIONRow();
            connection.NAME = Ddb;
            connection.DB_TYPE = "SqlServer";
            connection.ADO_CONNECTION_STRING = this._db.ExecuteScalar<string>("SELECT ADO_CONNECTION_STRING FROM DB_CONNECTION WHERE NAME = @Ddb", new { Ddb });
            var controller = new DdbProviderManager().GetInstance("SqlServer").GetLocalDatabaseController(new DdbDatabaseBuilder().Build(connection));
            var info = new TimeTranscodingInfo(item, controller, Query, true);
            // Load reads the stored time transcoding, if there is one, into the info.
            info.Load();
            return info;
        }
    }
}

/*
 * Exercises the mapping store's structure handling against the shared fixture database. It covers
 * importing SDMX structure files, reading schemes, DSDs and codelists back, editing and
 * reorganising categories and dataflows, checking dependency reports before removal, and driving
 * the structure panel and dataflow dialogs. xUnit builds a new instance for each test, so the
 * constructor re-imports both data files before every test, and artefacts an earlier test deleted
 * come back. The private helpers create UT artefacts through the dialog managers, wrap dependency
 * lookups in a rolled-back transaction and query the store directly by artefact or item ID.
 */
namespace Ralralor.Ma.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using org.ralralor.ma.Controller;
    using org.ralralor.ma.Extension;
    using org.ralralor.ma.gui;
    using org.ralralor.ma.gui.Dialogs;
    using org.ralralor.ma.gui.userControls.structure;
    using org.ralralor.ma.gui.userControls.structure.Tree;
    using org.ralralor.ma.Manager;
    using org.ralralor.ma.Model;
    using org.ralralor.ma.Properties;
    using org.ralralor.ma.store.maTableAdapters;
    using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
    using Org.Sdmxsource.Sdmx.Api.Constants;
    using Org.Sdmxsource.Sdmx.Api.Exception;
    using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
    using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
    using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
    using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
    using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.CategoryScheme;
    using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.MetadataStructure;
    using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
    using Ralralor.Sri.MappingStore.Store.Extension;
    using Ralralor.Sri.MappingStore.Store.Model;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;
    using Xunit;

    /// <summary>
    /// Structures (File > Manage Categories and Structures, File > SDMX Artefacts) through the managers the
    /// structure panel, its dialogs and the artefact lists call. Each test makes and removes its own scheme.
    /// </summary>
    [Collection("Store")]
    public class StructureTests
    {
        /// <summary>
        /// Four levels up from the test output directory to the data folder that holds
        /// structures.xml and final-dsd.xml, so this depends on the build output layout.
        /// </summary>
        private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data/");

        /// <summary>
        /// Used for direct SQL checks through ExecuteScalar and Query, next to what the managers
        /// report.
        /// </summary>
        private readonly Database _db;

        public StructureTests(StoreFixture store)
        {
            // Read once per instance, because the fixture's property asks a new
            // MappingStoreConnectionManager for the database on each read.
            this._db = store.Database;
            Assert.NotNull(MappingStoreDbManager.Connection); // registers the store with the table adapters, as the login does
            // Re-importing restores DSD_FINAL after the tests that delete it; artefacts already
            // stored only produce a warning status and annotation updates, as the first test
            // checks.
            new FileSystemController().ImportStructure(Data + "structures.xml");
            new FileSystemController().ImportStructure(Data + "final-dsd.xml");
        }

        [Fact]
        public void ImportSavesEachArtefactReportsWhatTheStoreHoldsAndRefusesANonSdmxFile()
        {
            // Deleting DSD_FINAL first turns the next import into a fresh insert, so its single
            // status reads Success rather than the warning that stored artefacts get.
            new StructurePanelManager().DeleteDsd(new MaintainableRefObjectImpl("TEST", "DSD_FINAL", "1.0"));
            var saved = Assert.Single(new FileSystemController().ImportStructure(Data + "final-dsd.xml"));
            Assert.Equal(ImportMessageStatus.Success, saved.ImportMessage.Status);
            // The returned key equals DSD_ID joined to ARTEFACT on ART_ID, so the DSD row shares
            // its ARTEFACT row's id.
            Assert.Equal(saved.PrimaryKeyValue, this._db.ExecuteScalar<long>("SELECT DSD_ID FROM DSD D INNER JOIN ARTEFACT A ON A.ART_ID = D.DSD_ID WHERE A.ID = 'DSD_FINAL'"));

            var again = new FileSystemController().ImportStructure(Data + "structures.xml");
            // The constructor already stored everything in structures.xml, so all seven statuses
            // are warnings, and the dataflow's message says only annotations changed.
            Assert.Equal(7, again.Count);
            Assert.All(again, s => Assert.Equal(ImportMessageStatus.Warning, s.ImportMessage.Status));
            Assert.Contains(again, s => s.ImportMessage.Message == "urn:sdmx:org.sdmx.infomodel.datastructure.Dataflow=TEST:DF_TEST(1.0) is already in the mapping store; only its annotations were updated.");

            // A well-formed XML file whose root is not an SDMX structure element: the import
            // throws SdmxException and names the root element it found.
            string note = Path.GetTempFileName();
            File.WriteAllText(note, "<?xml version=\"1.0\"?><note><to>someone</to></note>");
            Assert.Equal("The file is not an SDMX-ML 2.1 structure message: its root element is note", Assert.Throws<SdmxException>(() => new FileSystemController().ImportStructure(note)).Message);
            File.Delete(note);
        }

        [Fact]
        public void BrowseShowsTheTreeTheDsdsWithTheirComponentsAndTheCodesWithNamesPerLanguage()
        {
            // Rebuilds the category scheme from the store as a mutable SDMX object; in CS_THEMES,
            // ECO has exactly one child, GDP.
            var retrieval = new PluginManager().GetInstance<StructureRetrievalManager>();
            var scheme = retrieval.GetStructure<ICategorySchemeMutableObject>(new MaintainableRefObjectImpl("TEST", "CS_THEMES", "1.0"));
            Assert.Equal("GDP", scheme.Items.Single(c => c.Id == "ECO").Items.Single().Id);
            // The empty reference returns categorisations beyond one maintainable, including
            // DF_TEST's; the category reference's full id joins parent and child with a dot, as in
            // ECO.GDP.
            var categorisations = new PluginManager().GetInstance<ISdmxMutableObjectRetrievalManager>().GetMutableCategorisationObjects(new MaintainableRefObjectImpl(), false, false);
            Assert.Equal("ECO.GDP", categorisations.Single(c => c.StructureReference.MaintainableId == "DF_TEST").CategoryReference.FullId);

            var dsd = retrieval.GetStructure<IDataStructureMutableObject>(new MaintainableRefObjectImpl("TEST", "DSD_TEST", "1.0"));
            // Dimensions come back in DSD order, with TIME_PERIOD last and flagged as the time
            // dimension.
            Assert.Equal(new[] { "FREQ", "REF_AREA", "TIME_PERIOD" }, dsd.Dimensions.Select(d => d.Id));
            Assert.True(dsd.Dimensions[2].TimeDimension);
            Assert.Equal(new[] { "OBS_STATUS", "TITLE" }, dsd.Attributes.Select(a => a.Id));
            Assert.Equal("OBS_VALUE", dsd.PrimaryMeasure.Id);
            var codelist = retrieval.GetStructure<ICodelistMutableObject>(new MaintainableRefObjectImpl("TEST", "CL_FREQ", "1.0"));
            Assert.Equal(new[] { "A", "Q" }, codelist.Items.Select(c => c.Id));
            Assert.Equal(new[] { "en Frequency", "fr Fréquence" }, codelist.Names.Select(n => n.Locale + " " + n.Value));

            // The panel's grids: DSDs, and the components of the selected one through the data set's relation.
            dynamic set = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSet(); // dynamic: its typed tables need DataSetExtensions
            // ComponentSet has to be filled too, because the relation used below only finds child
            // rows that are loaded in the same data set.
            new DSDSetTableAdapter().Fill(set.DSDSet);
            new ComponentSetTableAdapter().Fill(set.ComponentSet);
            // Assigning the dynamic value to a DataTable makes the calls below bind statically, so
            // LINQ extension methods such as Single can be used on the results.
            DataTable dsds = set.DSDSet;
            // Follows the data set relation FK_DSDSet_ComponentSet from the DSD_TEST row to its
            // component rows, as the panel does for the selected DSD.
            var components = dsds.Select("ID = 'DSD_TEST'").Single().GetChildRows("FK_DSDSet_ComponentSet");
            // The TYPE column gives the time dimension its own value, TimeDimension, with
            // dimensions first, then attributes, then the primary measure.
            Assert.Equal(new[] { "Dimension", "Dimension", "TimeDimension", "Attribute", "Attribute", "PrimaryMeasure" }, components.Select(r => r["TYPE"]));
            // At this point DSD_FINAL is the only final DSD stored; DSD_OTHER exists only inside
            // WithOtherFinalDsd.
            Assert.Equal(new object[] { "DSD_FINAL" }, dsds.Select("IS_FINAL = 1").Select(r => r["ID"]));
        }

        [Fact]
        public void AdminAddsASchemeACategoryAndADataflowOnAFinalDsdAndEditsThem()
        {
            var scheme = NewScheme("UT_EDIT");
            // IsUnique is false once the scheme is saved: the agency, id and version are already
            // taken.
            Assert.False(new CategorySchemeDialogManager().IsUnique(new MaintainableRefObjectImpl("UT", "UT_EDIT", "1.0")));
            var category = NewCategory(scheme, "UT_CAT");
            // A bare category holding only the id and new texts; UpdateCategoryText finds the row
            // through SysId and writes these texts to it.
            var categoryObject = new CategoryMutableCore { Id = "UT_CAT" };
            categoryObject.AddName("en", "Renamed");
            categoryObject.AddDescription("en", "Described");
            new CategoryDialogManager().UpdateCategoryText(new CategoryVo { SysId = category.SystemId, MutableObject = categoryObject });
            // Texts sorts TYPE descending, so the Name row comes before the Description row.
            Assert.Equal(new[] { "Name Renamed", "Description Described" }, this.Texts("ITEM_ID", category.SystemId));

            var dataflow = NewDataflow(category, "UT_DF_EDIT");
            // The dataflow was saved with ParentCategorySysId, so a categorisation to that
            // category exists and GetCategories returns it.
            Assert.False(new DataflowDialogManager().IsUnique(new MaintainableRefObjectImpl("UT", "UT_DF_EDIT", "1.0")));
            Assert.Equal(new[] { category.SystemId }, new CategorisationManager(this._db).GetCategories(dataflow.SystemId));
            // The tag keeps the saved mutable dataflow; its names are cleared so that Edited is
            // the only one left.
            var dataflowObject = (IDataflowMutableObject)dataflow.SdmxObject;
            dataflowObject.Names.Clear();
            dataflowObject.AddName("en", "Edited");
            // After Update with true, ARTEFACT holds IS_FINAL 1 for the dataflow, even though it
            // was built non-final.
            new DataflowDialogManager().Update(new DataflowVo { SysId = dataflow.SystemId, MutableObject = dataflowObject }, true);
            Assert.Equal(new[] { "Name Edited" }, this.Texts("ART_ID", dataflow.SystemId));
            Assert.Equal(1, this._db.ExecuteScalar<int>("SELECT IS_FINAL FROM ARTEFACT WHERE ART_ID = @id", new { id = dataflow.SystemId }));
            // Removal runs in the order the panel needs: dataflow, category, then scheme.
            this.Remove(dataflow, category, scheme);
        }

        [Fact]
        public void AdminAttachesMovesAndReordersInTheCategoryTree()
        {
            var scheme = NewScheme("UT_ORG");
            // Two sibling categories directly under the scheme; the dataflow starts under a.
            NodeTag a = NewCategory(scheme, "UT_A"), b = NewCategory(scheme, "UT_B");
            var dataflow = NewDataflow(a, "UT_DF_ORG");
            var categorisations = new CategorisationManager(this._db);

            // Attach... with both categories ticked, then with only the second: the first categorisation goes.
            new StructurePanelManager().MoveCategorisation(new List<NodeTag> { a, b }, categorisations.GetCategories(dataflow.SystemId), dataflow);
            // With both categories ticked, a categorisation to b is added next to a's; the ids are
            // sorted because the return order is not fixed.
            Assert.Equal(new[] { a.SystemId, b.SystemId }, categorisations.GetCategories(dataflow.SystemId).OrderBy(id => id));
            new StructurePanelManager().MoveCategorisation(new List<NodeTag> { b }, categorisations.GetCategories(dataflow.SystemId), dataflow);
            // With only b ticked, the categorisation to a is removed and only b remains.
            Assert.Equal(new[] { b.SystemId }, categorisations.GetCategories(dataflow.SystemId));

            // Drag and drop: Move back to the first category, Change Position of the categories, Move Under.
            new StructurePanelManager().AddDataFlowUnderCategory(b.SystemId, dataflow, a, scheme, true);
            // With b as the first argument and true, the dataflow's categorisation to b is
            // replaced by one to a.
            Assert.Equal(new[] { a.SystemId }, categorisations.GetCategories(dataflow.SystemId));
            // Maps a category sys id to its position. Each position is stored as the title of an
            // Order annotation, read back below as a string: b gets "0", a gets "1".
            categorisations.ChangeCategoryOrdersInDB(new Dictionary<long, long> { { b.SystemId, 0 }, { a.SystemId, 1 } });
            var order = "SELECT A.TITLE FROM ANNOTATION A INNER JOIN ITEM_ANNOTATION L ON L.ANN_ID = A.ANN_ID WHERE A.TYPE = 'Order' AND L.ITEM_ID = @id";
            Assert.Equal("1", this._db.ExecuteScalar<string>(order, new { id = a.SystemId }));
            Assert.Equal("0", this._db.ExecuteScalar<string>(order, new { id = b.SystemId }));
            // Arguments are the category to move, its scheme and the new parent; afterwards b's
            // PARENT_CAT_ID is a.
            categorisations.MoveCategoryUnderCategory(b.SystemId, scheme.SystemId, a.SystemId);
            Assert.Equal(a.SystemId, this._db.ExecuteScalar<long>("SELECT PARENT_CAT_ID FROM CATEGORY WHERE CAT_ID = @id", new { id = b.SystemId }));
            var tree = new PluginManager().GetInstance<StructureRetrievalManager>().GetStructure<ICategorySchemeMutableObject>(new MaintainableRefObjectImpl("UT", "UT_ORG", "1.0"));
            // The retrieved tree now has one top category, a, whose only child is UT_B.
            Assert.Equal("UT_B", tree.Items.Single().Items.Single().Id);

            // Dropped on another scheme, the category follows in the SDMX objects too.
            var other = NewScheme("UT_ORG2");
            // Runs MaintainStructureTree's MoveCategoryNode through the StartupJobTests helper,
            // with a tree node tagged b, the tag b, and the other scheme as the drop target.
            StartupJobTests.Call(typeof(MaintainStructureTree), "MoveCategoryNode", new TreeNode { Tag = b }, b, other);
            // The target tag's SDMX object now lists UT_B as its only item.
            Assert.Equal("UT_B", ((ICategorySchemeMutableObject)other.SdmxObject).Items.Single().Id);
            new StructurePanelManager().DeleteCategoryScheme(other.SystemId, this._db);

            // b is removed separately because Remove deletes a single category and first asserts
            // that nothing depends on it.
            new StructurePanelManager().DeleteCategory(b.SystemId, this._db);
            this.Remove(dataflow, a, scheme);
        }

        [Fact]
        public void RemovalIsRefusedWhileSomethingDependsOnItAndShowsTheDependencies()
        {
            // SysId looks up ARTEFACT.ID and Category looks up ITEM.ID, so these ids must be
            // unique in the store.
            long themes = this.SysId("CS_THEMES"), eco = this.Category("ECO"), dsd = this.SysId("DSD_TEST");
            // A scheme's dependencies list each category as "ID : x" under Categories; empty
            // strings are dropped and the rest sorted.
            Assert.Equal(new[] { "ID : ECO", "ID : GDP", "ID : POP" }, Dependencies(new CATEGORY_SCHEMETableAdapter(), themes)["Categories"].Where(s => s != string.Empty).OrderBy(s => s));
            // the panel asks for a category's dependencies outside a transaction
            var categories = new CATEGORYTableAdapter();
            // InitialiseDependencies comes before GetDependencies here too, in the same order the
            // Dependencies helper uses.
            categories.InitialiseDependencies();
            // ECO's only dependent is its child GDP.
            Assert.Equal(new[] { "ID : GDP" }, categories.GetDependencies(eco)["Categories"]);
            // A dependent dataflow is listed as three "KEY : value" lines, in the order id,
            // version, agency.
            Assert.Equal(new[] { "ID : DF_TEST", "VERSION : 1.0", "AGENCY : TEST" }, Dependencies(new CATEGORYTableAdapter(), this.Category("GDP"))["Dataflow"]);
            Assert.Equal(new[] { "ID : DF_TEST", "VERSION : 1.0", "AGENCY : TEST" }, Dependencies(new DSDTableAdapter(), dsd)["Dataflow"]);

            var scheme = NewScheme("UT_DEL");
            NodeTag first = NewCategory(scheme, "UT_D1"), second = NewCategory(scheme, "UT_D2");
            var dataflow = NewDataflow(first, "UT_DF_DEL");
            // A HEADER row pointing at the dataflow is reported under the Header key.
            this._db.Query("INSERT INTO HEADER (DF_ID, DATASET_AGENCY) VALUES (@id, 'UT')", new { id = dataflow.SystemId }).ToList();
            Assert.Equal(new[] { "Header" }, Dependencies(new DATAFLOWTableAdapter(), dataflow.SystemId).Keys);
            // The UT dataflow references DSD_FINAL, so the DSD reports Dataflow as its only
            // dependency key.
            Assert.Equal(new[] { "Dataflow" }, Dependencies(new DSDTableAdapter(), this.SysId("DSD_FINAL")).Keys);
            this._db.Query("DELETE FROM HEADER WHERE DF_ID = @id", new { id = dataflow.SystemId }).ToList();
            // Once the header row is gone, nothing is reported for the dataflow: its
            // categorisation does not count as a dependency.
            Assert.Empty(Dependencies(new DATAFLOWTableAdapter(), dataflow.SystemId));

            // A dataflow under two categories: No removes only this categorisation.
            var manager = new StructurePanelManager();
            // With -1 and false, a second categorisation to second is added while the one to first
            // stays.
            manager.AddDataFlowUnderCategory(-1, dataflow, second, scheme, false);
            // HasMultipleReferences is true while the dataflow is under more than one category.
            Assert.True(manager.HasMultipleReferences(dataflow.SystemId));
            // Removes only the categorisation to second; the dataflow and its link to first stay,
            // as the next lines show.
            manager.DeleteCategorisation(second.SystemId, dataflow.SystemId, this._db);
            Assert.False(manager.HasMultipleReferences(dataflow.SystemId));
            Assert.Equal(new[] { "Dataflow" }, Dependencies(new CATEGORYTableAdapter(), first.SystemId).Keys);

            // A null scheme makes Remove stop after the category, because the scheme still holds
            // second.
            this.Remove(dataflow, first, null);
            Assert.Equal(new[] { "Categories" }, Dependencies(new CATEGORY_SCHEMETableAdapter(), scheme.SystemId).Keys);
            this.Remove(null, second, scheme);
            // A count of 0 shows that both the scheme and the dataflow have left ARTEFACT.
            Assert.Equal(0L, this._db.ExecuteScalar<long>("SELECT COUNT(*) FROM ARTEFACT WHERE ID IN ('UT_DEL', 'UT_DF_DEL')"));

            // A DSD nothing uses goes with the concept schemes and codelists only it used.
            Assert.Empty(Dependencies(new DSDTableAdapter(), this.SysId("DSD_FINAL")));
            manager.DeleteDsd(new MaintainableRefObjectImpl("TEST", "DSD_FINAL", "1.0"));
            // Of the three ids only CL_FREQ and CS_TEST remain after the DSD is deleted; ORDER BY
            // ID fixes their order.
            Assert.Equal(new[] { "CL_FREQ", "CS_TEST" }, this._db.Query("SELECT ID FROM ARTEFACT WHERE ID IN ('DSD_FINAL', 'CS_TEST', 'CL_FREQ') ORDER BY ID").Select(r => (string)r.ID));
        }

        [Fact]
        public void SdmxArtefactListsShowWhatTheStoreHoldsWithDetails()
        {
            // Each value completes "INNER JOIN ... = A.ART_ID" with the table that holds that
            // artefact type and its key column.
            var lists = new Dictionary<SdmxStructureEnumType, string>
            {
                { SdmxStructureEnumType.CategoryScheme, "CATEGORY_SCHEME X ON X.CAT_SCH_ID" }, { SdmxStructureEnumType.CodeList, "CODELIST X ON X.CL_ID" },
                { SdmxStructureEnumType.ConceptScheme, "CONCEPT_SCHEME X ON X.CON_SCH_ID" }, { SdmxStructureEnumType.Dataflow, "DATAFLOW X ON X.DF_ID" },
                { SdmxStructureEnumType.Dsd, "DSD X ON X.DSD_ID" }, { SdmxStructureEnumType.HierarchicalCodelist, "HCL X ON X.HCL_ID" }
            };
            foreach (var list in lists)
            {
                // Load fills Maintainables with the artefacts of this one type.
                var info = new ArtefactUCInfo(list.Key);
                info.Load();
                var stored = this._db.Query("SELECT A.ID FROM ARTEFACT A INNER JOIN " + list.Value + " = A.ART_ID").Select(r => (string)r.ID);
                // Both id lists are sorted, so only their contents and counts are compared, not
                // their order.
                Assert.Equal(stored.OrderBy(id => id), info.Maintainables.Select(m => m.Id).OrderBy(id => id));
            }

            var codelists = new ArtefactUCInfo(SdmxStructureEnumType.CodeList);
            codelists.Load();
            // The property categories come back in a fixed order, and the index lookups below
            // depend on it: 1 is Maintainable information, 2 is Names.
            var details = codelists.GetMaintainableProperties(codelists.Maintainables.Single(m => m.Id == "CL_FREQ"));
            Assert.Equal(new[] { "Identification", "Maintainable information", "Names", "Descriptions" }, details.Select(c => c.Name));
            Assert.Equal("Frequency", details[2].Values.Single(v => v.Key == "en").Value);
            // Is Final is given as the string "True", not as a bool.
            Assert.Equal("True", details[1].Values.Single(v => v.Key == "Is Final").Value);
        }

        [Fact]
        public void CodelistPaneShowsTheCodesOfTheCodelistOfTheClickedComponent()
        {
            // The current context is saved and restored at the end, because the form needs a
            // WindowsForms context for the background worker.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext()); // the panel loads on a background worker
            using (var form = new MainForm())
            {
                var panel = new structurePanel(form);
                form.OpenCentralPanel(panel);
                // Polls up to 200 times, 50 ms apart (about ten seconds), pumping messages so the
                // worker's completion can bind the grid; it stops as soon as a DataSource is set.
                for (int i = 0; i < 200 && Field<DataGridView>(panel, "dsdGridVIew").DataSource == null; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }

                // Find returns the row index of DSD_TEST, and setting Position selects that row as
                // a click would.
                var dsds = Field<BindingSource>(panel, "dSDSetBindingSource");
                dsds.Position = dsds.Find("ID", "DSD_TEST");
                // Calls the panel's private handler by reflection, passing a codelist sys id as a
                // long.
                var show = typeof(structurePanel).GetMethod("showCodelistSelected", BindingFlags.NonPublic | BindingFlags.Instance);
                show.Invoke(panel, new object[] { this.SysId("CL_AREA") });
                // The code grid now lists CL_AREA's codes, BE and EU.
                Assert.Equal(new[] { "BE", "EU" }, Field<BindingSource>(panel, "codeSetBindingSource").Cast<DataRowView>().Select(r => r["ID"]));
                show.Invoke(panel, new object[] { -1L }); // a component without a codelist
                // -1 matches no codelist, so the code list is emptied.
                Assert.Empty(Field<BindingSource>(panel, "codeSetBindingSource"));
            }

            // Restores the context saved above.
            SynchronizationContext.SetSynchronizationContext(context);
        }

        [Fact]
        public void EditDataflowDialogShowsTheDsdTheDataflowUses()
        {
            // The helper supplies DSD_OTHER and removes UT_DF_DSD and DSD_OTHER once the test
            // ends.
            this.WithOtherFinalDsd("UT_DF_DSD", statuses =>
            {
                var dataflow = new DataflowMutableCore { Id = "UT_DF_DSD", AgencyId = "UT", Version = "1.0", FinalStructure = TertiaryBool.ParseBoolean(false) };
                dataflow.DataStructureRef = new StructureReferenceImpl("TEST", "DSD_OTHER", "1.0", SdmxStructureEnumType.Dsd);
                dataflow.AddName("en", "UT_DF_DSD");
                var set = new org.ralralor.ma.MaStoreDataSet();
                new DSDSetTableAdapter().Fill(set.DSDSet);
                // The saved dataflow is passed to the dialog together with all DSD rows; the combo
                // box must select the DSD the dataflow references.
                using (var dialog = new DataflowDialog { DsdTable = set.DSDSet, DataflowSetRow = new DataflowDialogManager().Save(new DataflowVo { MutableObject = dataflow }) })
                {
                    // Find with true also searches nested controls for the combo box.
                    Assert.Equal("DSD_OTHER", ((DataRow)((ComboBox)dialog.Controls.Find("dsdComboBox", true).Single()).SelectedItem)["ID"]);
                }
            });
        }

        [Fact]
        public void ImportAsksForADataflowOnEachFinalDsdNoDataflowUsesUnlessTheSettingSaysNever()
        {
            // Saved and restored at the end, because the test changes a user setting.
            bool before = Settings.Default.AskInsertDataflowForDsd;
            this.WithOtherFinalDsd("UT_DF_ASK", statuses =>
            {
                // Counts the yes/no questions shown: the first is answered Yes, later ones No.
                int asked = 0;
                // Runs AskToCreateDataflows on the statuses from importing DSD_OTHER; Answering
                // handles each form the call opens.
                Func<bool, object> import = ask =>
                {
                    Settings.Default.AskInsertDataflowForDsd = ask;
                    return StartupJobTests.Answering(
                        () => { DataflowDialog.AskToCreateDataflows(statuses); return null; },
                        box =>
                        {
                            // A form without a result that is not a DataflowDialog is the question
                            // box.
                            if (box.DialogResult == DialogResult.None && !(box is DataflowDialog))
                            {
                                box.DialogResult = asked++ == 0 ? DialogResult.Yes : DialogResult.No;
                            }
                            else if (box.DialogResult == DialogResult.None)
                            {
                                // The DataflowDialog opened after a Yes: it is filled in with an
                                // id and a name, then saved.
                                box.Controls.Find("idTextBox", true).Single().Text = "UT_DF_ASK";
                                box.Controls.Find("nameTextBox", true).Single().Text = "Asked";
                                ((Button)box.Controls.Find("saveButton", true).Single()).PerformClick();
                            }
                        });
                };
                import(false);
                // With the setting off, no question is shown at all.
                Assert.Equal(0, asked);
                import(true);
                // After the Yes, UT_DF_ASK is stored with DSD_OTHER as its DSD.
                Assert.Equal(this.SysId("DSD_OTHER"), this._db.ExecuteScalar<long>("SELECT DSD_ID FROM DATAFLOW WHERE DF_ID = @id", new { id = this.SysId("UT_DF_ASK") }));
                import(true); // now a dataflow uses it
                // The count stays 1: a question on the third import would have raised it to 2.
                Assert.Equal(1, asked);
            });
            // Puts the user setting back.
            Settings.Default.AskInsertDataflowForDsd = before;
        }

        private static Dictionary<string, List<string>> Dependencies(MaGuiDataAdapter adapter, long sysId)
        {
            // Called before the transaction starts. GetDependencies then runs inside it, and the
            // finally block rolls it back even when the lookup throws.
            adapter.InitialiseDependencies();
            MaGuiDataAdapterFactory.BeginTransaction();
            try
            {
                return adapter.GetDependencies(sysId);
            }
            finally
            {
                MaGuiDataAdapterFactory.RollbackTransaction();
            }
        }

        private static NodeTag NewScheme(string id)
        {
            // A non-final UT scheme; Save returns a tag carrying the new SystemId.
            var scheme = new CategorySchemeMutableCore { Id = id, AgencyId = "UT", Version = "1.0" };
            scheme.AddName("en", id);
            return new CategorySchemeDialogManager().Save(scheme);
        }

        private static NodeTag NewCategory(NodeTag scheme, string id)
        {
            var category = new CategoryMutableCore { Id = id };
            category.AddName("en", id);
            // Parent is set afterwards so GetRoot on the category tag reaches the scheme, which
            // NewDataflow relies on.
            var tag = new CategoryDialogManager().Save(new CategoryVo { CategorySchemeSysId = scheme.SystemId, MutableObject = category });
            tag.Parent = scheme;
            return tag;
        }

        private static NodeTag NewDataflow(NodeTag category, string id)
        {
            // Every UT dataflow references DSD_FINAL, which is why DSD_FINAL reports a Dataflow
            // dependency while one exists.
            var dataflow = new DataflowMutableCore { Id = id, AgencyId = "UT", Version = "1.0", FinalStructure = TertiaryBool.ParseBoolean(false) };
            dataflow.DataStructureRef = new StructureReferenceImpl("TEST", "DSD_FINAL", "1.0", SdmxStructureEnumType.Dsd);
            dataflow.AddName("en", id);
            // CategoryId is the category's SDMX id, while the scheme and parent are given by sys
            // id; saving with these creates the categorisation.
            var dataflowVo = new DataflowVo { CategoryId = category.Id, CategorySchemeSysId = category.GetRoot().SystemId, ParentCategorySysId = category.SystemId, MutableObject = dataflow };
            var tag = new DataflowDialogManager().Save(dataflowVo);
            tag.Parent = category;
            return tag;
        }

        /// <summary>Removes as the panel does once nothing blocks: the dataflow, the category, then the scheme.</summary>
        private void Remove(NodeTag dataflow, NodeTag category, NodeTag scheme)
        {
            var manager = new StructurePanelManager();
            if (dataflow != null)
            {
                manager.DeleteDataflow(dataflow.SystemId, this._db);
            }

            // Fails here if a categorisation or child category still points at the category.
            Assert.Empty(Dependencies(new CATEGORYTableAdapter(), category.SystemId));
            manager.DeleteCategory(category.SystemId, this._db);
            if (scheme != null)
            {
                Assert.Empty(Dependencies(new CATEGORY_SCHEMETableAdapter(), scheme.SystemId));
                manager.DeleteCategoryScheme(scheme.SystemId, this._db);
            }

            // Runs once the dataflow, category and scheme deletions are done.
            DeleteUnusedItemsHelper.DeleteUnusedItems();
        }

        /// <summary>
        /// Imports DSD_OTHER, a second final DSD (final-dsd.xml under another id), runs <paramref name="test"/>
        /// with its import statuses, then removes it and the dataflow <paramref name="dataflowId"/> on it.
        /// </summary>
        private void WithOtherFinalDsd(string dataflowId, Action<IList<ArtefactImportStatus>> test)
        {
            string file = Path.GetTempFileName();
            // Every occurrence of DSD_FINAL in the text becomes DSD_OTHER, giving a second final
            // DSD with the same components.
            File.WriteAllText(file, File.ReadAllText(Data + "final-dsd.xml").Replace("DSD_FINAL", "DSD_OTHER"));
            try
            {
                test(new FileSystemController().ImportStructure(file));
            }
            finally
            {
                File.Delete(file);
                // The dataflow is deleted before the DSD it references, since a DSD with a
                // dependent dataflow reports it as a dependency.
                new StructurePanelManager().DeleteDataflow(this.SysId(dataflowId), this._db);
                new StructurePanelManager().DeleteDsd(new MaintainableRefObjectImpl("TEST", "DSD_OTHER", "1.0"));
            }
        }

        private static T Field<T>(object target, string name)
        {
            // GetField returns null for a wrong name, so a renamed field shows up here as a
            // NullReferenceException.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private IEnumerable<string> Texts(string key, long sysId)
        {
            // key names the column, ITEM_ID or ART_ID; each row becomes "TYPE TEXT", for example
            // "Name Renamed".
            return this._db.Query("SELECT TYPE, TEXT FROM LOCALISED_STRING WHERE " + key + " = @sysId ORDER BY TYPE DESC", new { sysId }).Select(r => r.TYPE + " " + r.TEXT).Cast<string>();
        }

        private long SysId(string id)
        {
            return this._db.ExecuteScalar<long>("SELECT ART_ID FROM ARTEFACT WHERE ID = @id", new { id });
        }

        private long Category(string id)
        {
            // A category's id lives in ITEM.ID, so CATEGORY is joined to ITEM on CAT_ID.
            return this._db.ExecuteScalar<long>("SELECT C.CAT_ID FROM CATEGORY C INNER JOIN ITEM I ON I.ITEM_ID = C.CAT_ID WHERE I.ID = @id", new { id });
        }
    }
}

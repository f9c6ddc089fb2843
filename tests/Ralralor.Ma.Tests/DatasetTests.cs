/*
 * Runs the dataset features against a real DDB. The constructor rebuilds the country and
 * population tables and the males view over a direct MySQL connection. Each test then drives the
 * program's editors, managers and table adapters, and checks the results with queries on the
 * fixture's store Database. SecuritySystem's static user is switched to the store's admin for
 * every test and put back in Dispose. The Connection helper creates one shared connection row,
 * "dt_ddb", the first time it is needed, and later calls reuse it. Most tests delete the datasets
 * and mapping sets they insert before they end.
 */
namespace Ralralor.Ma.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using org.ralralor.ma.Builder;
    using org.ralralor.ma.Controller;
    using org.ralralor.ma.gui.Dialogs;
    using org.ralralor.ma.gui.userControls.connections;
    using org.ralralor.ma.gui.userControls.dataset;
    using org.ralralor.ma.helpers;
    using org.ralralor.ma.Manager;
    using org.ralralor.ma.store.maTableAdapters;
    using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
    using Ralralor.Ma.DataSet.Manager;
    using Ralralor.Ma.Helpers;
    using Ralralor.Ma.Model;
    using Ralralor.Ma.Model.Interface;
    using Ralralor.Ma.PluginAPI.Manager;
    using Ralralor.Ma.PluginAPI.UI;
    using Ralralor.Ma.Ui.QueryEditors;
    using Ralralor.Ma.Ui.QueryEditors.Custom;
    using Ralralor.Ma.Ui.QueryEditors.Custom.Builder;
    using Ralralor.Ma.Ui.QueryEditors.Manager;
    using Ralralor.Sri.MappingStore.Store.Extension;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;
    using Xunit;
    using MaStoreDataSet = org.ralralor.ma.MaStoreDataSet;

    /// <summary>
    /// DDB connections, datasets, both query editors and local codes, through the program's editors, managers
    /// and adapters, on a small DDB of type SqlServer (MariaDB through the SQL Server stand-in).
    /// </summary>
    [Collection("Store")]
    public class DatasetTests : IDisposable
    {
        /// <summary>
        /// Name of the DDB: StoreFixture.CreateDatabase receives it, and it is the expected DB_NAME
        /// and the Initial Catalog of the stored connections.
        /// </summary>
        private const string Ddb = "ma_dataset_test";

        /// <summary>
        /// Upper-case aliases make the dataset columns COUNTRY, SEX and OBS_VALUE. SaveDataset
        /// stores this query, and the local-code sync reads codes through it.
        /// </summary>
        private const string Query = "select p.country as COUNTRY, p.sex as SEX, p.obs_value as OBS_VALUE from population p";

        /// <summary>
        /// Static, so CreateDatabase runs once for the class. The string is parsed so host, port,
        /// user and password can be entered separately in the connection form.
        /// </summary>
        private static readonly MySqlConnectionStringBuilder Server = new MySqlConnectionStringBuilder(StoreFixture.CreateDatabase(Ddb));

        private readonly Database _db;
        /// <summary>
        /// Field initializers run before the constructor body, so these keep the user that was
        /// active before it is overwritten below.
        /// </summary>
        private readonly long _userId = SecuritySystem.UserID;
        private readonly UserTypes _userType = SecuritySystem.UserType;

        public DatasetTests(StoreFixture store)
        {
            this._db = store.Database;
            // Read before any table adapter is used; the test fails here when the store connection
            // is unavailable.
            Assert.NotNull(MappingStoreDbManager.Connection);
            SecuritySystem.UserType = UserTypes.Administrator;
            // The stored admin's id, so that rows saved by the tests carry a USER_ID that exists
            // in MA_USER.
            SecuritySystem.UserID = this._db.ExecuteScalar<long>("SELECT USER_ID FROM MA_USER WHERE USERNAME = 'admin'");
            // The tables are dropped first so every test starts from the same four population
            // rows. DE has no country row, and the view holds only the two male rows (BE 5, FR
            // 32).
            DdbExecute(
                "DROP TABLE IF EXISTS country, population; CREATE TABLE country (code VARCHAR(3), name VARCHAR(20)); INSERT INTO country VALUES ('BE', 'Belgium'), ('FR', 'France');"
                + " CREATE TABLE population (country VARCHAR(3), sex VARCHAR(1), obs_value INT); INSERT INTO population VALUES ('BE', 'M', 5), ('BE', 'F', 6), ('FR', 'M', 32), ('DE', 'F', 41);"
                + " CREATE OR REPLACE VIEW males AS SELECT country, obs_value FROM population WHERE sex = 'M'");
        }

        /// <summary>
        /// xUnit disposes the class instance after each test, so the next test finds the static
        /// security state as it was.
        /// </summary>
        public void Dispose()
        {
            SecuritySystem.UserID = this._userId;
            SecuritySystem.UserType = this._userType;
        }

        [Fact]
        public void ConnectionSavedFromTheSqlServerFormReachesTheDdbAndIsKeptWhileADatasetUsesIt()
        {
            // Removes a row left by an earlier run, so that the Single lookup below finds exactly
            // one. ToList consumes the returned sequence.
            this._db.Query("DELETE FROM DB_CONNECTION WHERE NAME = 'dt_form'").ToList();
            // The editor is placed in a shown form so that its child controls exist and can be
            // found by name.
            using (var form = new Form())
            {
                var editor = new DdbConnectionEditUC(-1);
                form.Controls.Add(editor);
                form.Show();
                Find<TextBox>(editor, "nameTextBox").Text = "dt_form";
                // Choosing the type is what fills parametersPanel; its first child is cast to
                // IConnectionParameters on the next line.
                Find<ComboBox>(editor, "typeComboBox").SelectedItem = "SqlServer";
                var parameters = (IConnectionParameters)Find<Panel>(editor, "parametersPanel").Controls[0];
                // Data Source takes the "host,port" form. The assertion below expects DB_PORT to
                // hold the port on its own, so the editor must split it out when saving.
                parameters.SetSettings(new Dictionary<string, object>
                {
                    { "Data Source", Server.Server + "," + Server.Port }, { "Initial Catalog", Ddb }, { "User ID", Server.UserID }, { "Password", Server.Password }, { "Integrated Security", false }
                });
                Assert.True(editor.Save());
            }

            var connections = new MaStoreDataSet.DB_CONNECTIONDataTable();
            new DB_CONNECTIONTableAdapter().Fill(connections);
            var row = connections.Single(c => c.NAME == "dt_form");
            // The three stored values are joined into one string, so one comparison checks type,
            // database name and port together.
            Assert.Equal("SqlServer " + Ddb + " " + Server.Port, $"{row["DB_TYPE"]} {row["DB_NAME"]} {row["DB_PORT"]}");
            // A Database built only from the stored row reaches the DDB, which shows the saved row
            // is complete.
            var tables = Provider().GetLocalDatabaseController(new DdbDatabaseBuilder().Build(row)).RetrieveTables();
            // Sorted, so the order in which the provider returns objects does not matter. The view
            // is reported as VIEW and the tables as BASE TABLE.
            Assert.Equal(new[] { "country BASE TABLE", "males VIEW", "population BASE TABLE" }, tables.Rows.Cast<DataRow>().Select(r => r["DATABASE_OBJECT_NAME"] + " " + r["DATABASE_OBJECT"]).OrderBy(n => n));

            // As ConnectionsUC removes it: refused while a dataset uses the connection.
            long dataset = this.SaveDataset("dt_uses", row.CONNECTION_ID, new[] { "COUNTRY" });
            // Exactly one kind of dependency, holding one entry, and that entry names the dataset.
            Assert.Equal("NAME : dt_uses", Assert.Single(Assert.Single(Dependencies(new DB_CONNECTIONTableAdapter(), row.CONNECTION_ID)).Value));
            this._db.Query("DELETE FROM DATASET WHERE DS_ID = @dataset", new { dataset }).ToList();
            Assert.Empty(Dependencies(new DB_CONNECTIONTableAdapter(), row.CONNECTION_ID));
        }

        [Fact]
        public void DatasetTakesTheColumnsOfItsCustomQueryIsClonedAndIsKeptWhileAMappingSetUsesIt()
        {
            // The custom editor reads column names from the DDB through the SqlServer provider.
            var editor = new CustomQueryEditor { DdbDatabase = this.Ddatabase(), DdbProvider = Provider() };
            editor.Query = Query;
            // The keys come in select-list order, and the dataset columns are saved in that same
            // order.
            var columns = editor.GetDatasetColumns().Keys.ToArray();
            Assert.Equal(new[] { "COUNTRY", "SEX", "OBS_VALUE" }, columns);
            long dataset = this.SaveDataset("dt_pop", this.Connection(), columns);

            // The clone takes the name plus "_copy". Columns orders by COL_ID, so an equal array
            // means the column order was copied too.
            var clone = CopyHelpers.DatasetClone(dataset, SecuritySystem.UserID);
            Assert.Equal("dt_pop_copy", clone.NAME);
            Assert.Equal(columns, this.Columns(clone.DS_ID));

            // As DataSetTreeUC.removeDataset: refused while a mapping set uses the dataset.
            this._db.Query("INSERT INTO MAPPING_SET (ID, DS_ID, USER_ID) VALUES ('dt_ms', @dataset, @user)", new { dataset, user = SecuritySystem.UserID }).ToList();
            Assert.Equal("ID : dt_ms", Assert.Single(Assert.Single(Dependencies(new DATASETTableAdapter(), dataset)).Value));
            // Nothing refers to the clone, so it has no dependencies.
            Assert.Empty(Dependencies(new DATASETTableAdapter(), clone.DS_ID));
            // The LIKE pattern removes both the original dataset and "dt_pop_copy".
            this._db.Query("DELETE FROM MAPPING_SET WHERE ID = 'dt_ms'; DELETE FROM DATASET WHERE NAME LIKE 'dt_pop%'").ToList();
        }

        [Fact]
        public void ColumnsOfAQueryMustHaveAnAliasThatIsAValidName()
        {
            var builder = new DbReaderDatasetColumnBuilder(this.Ddatabase());
            // A valid alias may begin with an underscore and contain digits.
            Assert.Equal(new[] { "COUNTRY", "_sex2" }, builder.Build("select country as COUNTRY, sex as _sex2 from population"));
            // These fail in order: a computed column without an alias, a keyword alias, and an
            // alias that starts with a digit.
            foreach (var query in new[] { "select country, obs_value + 1 from population", "select country as `order` from population", "select country as `2nd` from population" })
            {
                // ToList enumerates the result, so the exception surfaces even if Build only
                // validates while it is being enumerated.
                Assert.Throws<DataSetColumnNameException>(() => builder.Build(query).ToList());
            }
        }

        [Fact]
        public void VisualQueryJoinsConstrainsAddsAFixedValueOrdersColumnsAndIsReopenedFromItsMetadata()
        {
            var manager = new MdiQueryEditorManager();
            var controller = Provider().GetLocalDatabaseController(this.Ddatabase());
            IQueryMetadata metadata = manager.CreateQueryMetadata();
            var tables = new SelectTableDialogManager(metadata, controller);
            ITableInstance country = tables.AddTable("country"), population = tables.AddTable("population");
            // Joins country.code to population.country. The DE population row has no matching
            // country, so it drops out of the result.
            manager.CreateColumnMapping(Column(country, "code"), metadata, population, Column(population, "country"));

            var constraints = new AddConstraintManager(controller, metadata, null);
            // GetAvailableCodes reads the distinct values of the column from the DDB; they are
            // sorted here, so their order is not tested.
            IAllowedValues sex = constraints.AddNewConstraint();
            sex.ColumnInstance = constraints.GetColumnInstanceById("sex");
            Assert.Equal(new object[] { "F", "M" }, constraints.GetAvailableCodes(sex.ColumnInstance).OrderBy(c => c));
            sex.Values.Add(new Value { Operator = "=", Val = "M" });
            IAllowedValues code = constraints.AddNewConstraint();
            code.ColumnInstance = constraints.GetColumnInstanceById("code");
            // IN takes a comma-separated list. Both remaining countries pass, so this constraint
            // keeps every joined row.
            code.Values.Add(new Value { Operator = "IN", Val = "BE, FR" });

            // In the fixed-value dialog the first text box takes the column name and the second
            // the value. Clicking its first button adds a UNIT column with the value MIO to
            // population.
            using (var dialog = (Form)manager.GetFixedValueColumnDialog(metadata, population))
            {
                dialog.Show();
                var boxes = dialog.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "UNIT";
                boxes[1].Text = "MIO";
                dialog.Controls.OfType<Button>().First().PerformClick();
            }

            // A clone carries the new order, so the original metadata changes only through
            // ChangeTableColumnOrder. Index -1 puts name ahead of code, as the header below shows.
            IQueryMetadata ordered = metadata.Clone();
            Column(ordered.TableInstances[0], "name").Index = -1;
            manager.ChangeTableColumnOrder(country, ordered.TableInstances[0]);

            // Trace: sex = M leaves BE 5 and FR 32. The join adds Belgium and France, and every
            // row gains UNIT MIO.
            string sql = manager.GetSqlQuery(this.Ddatabase(), metadata);
            Assert.Equal(new[] { "name code country sex obs_value UNIT", "Belgium BE BE M 5 MIO", "France FR FR M 32 MIO" }, this.Rows(sql));
            // Writing the metadata and reading it back must give exactly the same SQL.
            Assert.Equal(sql, manager.GetSqlQuery(this.Ddatabase(), manager.ReadQueryMetadata(manager.WriteQueryMetadata(metadata), controller)));

            // cross joins in a chain keep the table in the middle
            metadata = manager.CreateQueryMetadata();
            tables = new SelectTableDialogManager(metadata, controller);
            ITableInstance first = tables.AddTable("country"), middle = tables.AddTable("population"), last = tables.AddTable("country");
            manager.CreateNewCrossJoinRelation(first, middle, metadata.Constraints, first);
            manager.CreateNewCrossJoinRelation(middle, last, metadata.Constraints, middle);
            // The header line plus 2 countries × 4 population rows × 2 countries gives 17 lines.
            // Both cross joins contributed, so the middle table was kept.
            Assert.Equal(1 + 2 * 4 * 2, this.Rows(manager.GetSqlQuery(this.Ddatabase(), metadata)).Length);
        }

        [Fact]
        public void VisualQueryUnitesTablesWithTheSameColumnsAndMergesColumnsIntoKeyTagAndValue()
        {
            var manager = new MdiQueryEditorManager();
            var controller = Provider().GetLocalDatabaseController(this.Ddatabase());
            IQueryMetadata metadata = manager.CreateQueryMetadata();
            var tables = new SelectTableDialogManager(metadata, controller);
            ITableInstance men = tables.AddTable("population"), women = tables.AddTable("population"), country = tables.AddTable("country");
            var validator = manager.GetRelationValidator(metadata);
            // A union needs matching columns: country has two columns and population has three.
            Assert.False(validator.IsValidUnion(country, men));
            Assert.True(validator.IsValidUnion(women, men));
            manager.CreateNewUnionRelation(women, men, metadata.Constraints, men);
            // After this, country adds no columns to the union result, as the header below shows.
            country.RemoveAllReferences();
            foreach (var table in new[] { men, women })
            {
                // Each instance gets its own filter, so the two sides of the union together cover
                // every row once.
                var constraint = new AllowedValues { ColumnInstance = Column(table, "sex") };
                constraint.Values.Add(new Value { Operator = "=", Val = table == men ? "M" : "F" });
                manager.AddTableConstraints(table, metadata, new[] { constraint });
            }

            // a constraint on a column with no values yet adds no where clause
            metadata.Constraints.Add(new AllowedValues { ColumnInstance = Column(men, "sex") });
            // Neither NL nor LU is in the data, so NOT IN removes nothing. With no join, DE is
            // kept this time.
            var countries = new AllowedValues { ColumnInstance = Column(men, "country") };
            countries.Values.Add(new Value { Operator = "NOT IN", Val = "NL, LU" });
            metadata.Constraints.Add(countries);
            Assert.Equal(new[] { "country sex obs_value", "BE F 6", "BE M 5", "DE F 41", "FR M 32" }, this.Rows(manager.GetSqlQuery(this.Ddatabase(), metadata)));

            // Merging needs a table in no union: two columns of the same type become KEY_TAG and TAG_VALUE rows.
            metadata = manager.CreateQueryMetadata();
            // Fresh metadata, so the population table here takes part in no union.
            var single = new SelectTableDialogManager(metadata, controller).AddTable("population");
            var subForm = manager.GetSubForm(single);
            using (subForm.AsForm)
            {
                // An empty list means no column is held back for being used in a mapping set.
                subForm.ColumnsUsedInMappingSet = new List<string>();
                subForm.ReloadItems();
                subForm.AsForm.Show();
                foreach (ListViewItem item in Find<ListView>(subForm.AsForm, "listView1").Items)
                {
                    // Exactly country and sex are selected; both are VARCHAR columns.
                    item.Selected = item.Text == "country" || item.Text == "sex";
                }

                Assert.True(manager.MergeColumns(subForm, metadata));
            }

            // Each population row becomes two rows, one per merged column. The ordinal sort puts
            // "32" and "41" ahead of "5" and "6".
            Assert.Equal(
                "obs_value KEY_TAG TAG_VALUE|32 country FR|32 sex M|41 country DE|41 sex F|5 country BE|5 sex M|6 country BE|6 sex F",
                string.Join("|", this.Rows(manager.GetSqlQuery(this.Ddatabase(), metadata))));
        }

        [Fact]
        public void VisualEditorShowsItsToolStripsOneUnderAnotherWithinItsWidth()
        {
            var manager = new MdiQueryEditorManager();
            IQueryMetadata metadata = manager.CreateQueryMetadata();
            new SelectTableDialogManager(metadata, Provider().GetLocalDatabaseController(this.Ddatabase())).AddTable("population");
            using (var form = new Form { Width = 600 })
            {
                var editor = new MdiQueryEditorUC { Dock = DockStyle.Fill, DdbDatabase = this.Ddatabase(), DdbProvider = Provider() };
                // The editor is loaded from the metadata in its written form, as it would be when
                // reopened from a stored dataset.
                editor.EditorMetadata = manager.WriteQueryMetadata(metadata);
                form.Controls.Add(editor);
                form.Show();

                // Mono's tool strip rows had put the join strip (union) under the main one, and no strip overflowed.
                var strips = new[] { "mainToolStrip", "relationToolStrip", "tableStrip" }.Select(name => Find<ToolStrip>(editor, name)).ToArray();
                // Each strip starts at or below the bottom of the strip before it.
                Assert.True(strips[0].Bottom <= strips[1].Top && strips[1].Bottom <= strips[2].Top);
                // At a form width of 600, no strip extends past the editor's right edge.
                Assert.All(strips, strip => Assert.True(strip.Right <= editor.Width));
            }

            Application.DoEvents(); // Mono: messages left by the closed editor would end the next dialog at once
        }

        [Fact]
        public void LocalCodesAreRetrievedAndSynchronisedFromTheDdbAndKeptWhileATranscodingUsesThem()
        {
            // Two columns, so the sync below runs on COUNTRY while SEX stays without codes.
            long dataset = this.SaveDataset("dt_codes", this.Connection(), new[] { "COUNTRY", "SEX" });
            long column = this._db.ExecuteScalar<long>("SELECT COL_ID FROM DATASET_COLUMN WHERE DS_ID = @dataset AND NAME = 'COUNTRY'", new { dataset });
            var settings = new MappingStoreConnectionManager().MappingStoreConnectionStringSettings;
            var codes = new LocalCodeManager(settings);
            var columns = new DataSetColumnManager(settings);
            // Kept as a lambda so the same sync can run again after the DDB changes.
            Action sync = () =>
            {
                // As DatasetFromQueryDesignerUC.SyncWorkerOnDoWork.
                var dataSetColumn = new DataSetColumn(column, "COUNTRY");
                var controller = Provider().GetLocalDatabaseController(this.Ddatabase());
                // int.MaxValue leaves no limit on the number of codes read through Query.
                dataSetColumn.Import(controller.GetAvailableCodes(Query, "COUNTRY", int.MaxValue), new LocalCodeValidator("COUNTRY", new List<string>(), 150));
                codes.Sync(dataSetColumn);
            };
            sync();
            // The distinct countries in population.
            Assert.Equal(new[] { "BE", "DE", "FR" }, this.Codes(column));
            Assert.Contains(column, columns.ColumnsWithLocalCodes(dataset).Select(c => c.DatasetColumnId));
            // DE becomes NL. After the second sync DE must be gone and NL present, so the sync
            // replaces codes rather than only adding them.
            DdbExecute("UPDATE population SET country = 'NL' WHERE country = 'DE'");
            sync();
            Assert.Equal(new[] { "BE", "FR", "NL" }, this.Codes(column));

            // Description source, as the Associate description dialog saves it.
            using (var dialog = new SelectDescriptionSource { Controller = Provider().GetLocalDatabaseController(this.Ddatabase()), ColumnId = column, ColumnName = "COUNTRY" })
            {
                dialog.Show();
                // Called after Show so that the table combo is filled from the DDB before an item
                // is selected.
                dialog.FillTables();
                Find<ComboBox>(dialog, "tableComboBox").SelectedItem = "country";
                Find<ComboBox>(dialog, "relatedFieldComboBox").SelectedItem = "code";
                Find<ComboBox>(dialog, "descriptionFieldComboBox").SelectedItem = "name";
                Find<Button>(dialog, "saveButton").PerformClick();
            }

            var source = columns.GetDescriptionSource(column);
            // Table, related field and description field read back in the order they were chosen.
            Assert.Equal("country code name", string.Join(" ", source.DescriptionTableName, source.RelatedFieldName, source.DescriptionFieldName));

            // A transcoding rule on BE: the column counts as transcoded and deleting its codes spares BE.
            Assert.Empty(columns.ColumnsWithTranscoding(dataset));
            // Builds the chain mapping set → component mapping → column → transcoding → rule →
            // BE's local code. Later statements take the newest ids with LAST_INSERT_ID or MAX.
            this._db.Query(
                "INSERT INTO MAPPING_SET (ID, DS_ID, USER_ID) VALUES ('dt_codes_ms', @dataset, @user); INSERT INTO COMPONENT_MAPPING (MAP_SET_ID, TYPE) VALUES (LAST_INSERT_ID(), 'A');"
                + " INSERT INTO COM_COL_MAPPING_COLUMN VALUES (LAST_INSERT_ID(), @column); INSERT INTO TRANSCODING (MAP_ID) SELECT MAX(MAP_ID) FROM COMPONENT_MAPPING;"
                + " INSERT INTO TRANSCODING_RULE (TR_ID) SELECT MAX(TR_ID) FROM TRANSCODING;"
                + " INSERT INTO TRANSCODING_RULE_LOCAL_CODE (TR_RULE_ID, LCD_ID) SELECT MAX(TR_RULE_ID), (SELECT LCD_ID FROM LOCAL_CODE L INNER JOIN ITEM I ON I.ITEM_ID = L.LCD_ID WHERE L.COLUMN_ID = @column AND I.ID = 'BE') FROM TRANSCODING_RULE",
                new { dataset, column, user = SecuritySystem.UserID }).ToList();
            Assert.Contains(column, columns.ColumnsWithTranscoding(dataset).Select(c => c.DatasetColumnId));
            // Clear keeps BE because a transcoding rule uses it.
            codes.Clear(new DataSetColumn(column, "COUNTRY"));
            Assert.Equal(new[] { "BE" }, this.Codes(column));
            // Clearing also resets the column's last retrieval time.
            Assert.Null(this._db.ExecuteScalar<DateTime?>("SELECT LASTRETRIEVAL FROM DATASET_COLUMN WHERE COL_ID = @column", new { column }));
            this._db.Query("DELETE FROM MAPPING_SET WHERE ID = 'dt_codes_ms'; DELETE FROM DATASET WHERE DS_ID = @dataset", new { dataset }).ToList();
        }

        private static IDdbProvider Provider()
        {
            // Each call asks the manager for a fresh provider, by type name.
            return new DdbProviderManager().GetInstance("SqlServer");
        }

        private static T Find<T>(Control parent, string name)
            where T : Control
        {
            // Controls.Find with true searches all descendants. Single fails when the name is
            // missing or occurs more than once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static IColumnInstance Column(ITableInstance table, string name)
        {
            // Single fails if the table has no column of that name or has two.
            return table.ColumnInstances.Single(c => c.Name == name);
        }

        private static Dictionary<string, List<string>> Dependencies(MaGuiDataAdapter adapter, long id)
        {
            // Dependencies are initialised before the transaction opens. The rollback in finally
            // discards any writes made by the lookup, even if it throws.
            adapter.InitialiseDependencies();
            MaGuiDataAdapterFactory.BeginTransaction();
            try
            {
                return adapter.GetDependencies(id);
            }
            finally
            {
                MaGuiDataAdapterFactory.RollbackTransaction();
            }
        }

        private static void DdbExecute(string sql)
        {
            // A new connection for every call. The whole multi-statement string runs as one
            // command.
            using (var connection = new MySqlConnection(Server.ConnectionString))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        /// <summary>The test DDB's connection row, stored as the connection editor stores it.</summary>
        private long Connection()
        {
            // Reuses the row from an earlier test or run. Otherwise it inserts the row and reads
            // the new id from the same command.
            var id = this._db.ExecuteScalar<long?>("SELECT CONNECTION_ID FROM DB_CONNECTION WHERE NAME = 'dt_ddb'");
            return id ?? this._db.ExecuteScalar<long>(
                "INSERT INTO DB_CONNECTION (NAME, DB_TYPE, DB_NAME, ADO_CONNECTION_STRING, USER_ID) VALUES ('dt_ddb', 'SqlServer', @ddb, @ado, @user); SELECT LAST_INSERT_ID()",
                new { ddb = Ddb, ado = Server.ConnectionString, user = SecuritySystem.UserID });
        }

        private Database Ddatabase()
        {
            var connections = new MaStoreDataSet.DB_CONNECTIONDataTable();
            // FillByPK fills at most the one row with this id, which connections[0] then reads.
            new DB_CONNECTIONTableAdapter().FillByPK(connections, this.Connection());
            return new DdbDatabaseBuilder().Build(connections[0]);
        }

        /// <summary>Saves a dataset with its columns as DatasetFromQueryDesignerUC.Save does.</summary>
        private long SaveDataset(string name, long connectionId, IEnumerable<string> columns)
        {
            // The rows are staged in a typed dataset and written with the table adapters, as the
            // designer does.
            var store = new MaStoreDataSet();
            var dataset = store.DATASET.NewDATASETRow();
            dataset.NAME = name;
            dataset.QUERY = Query;
            // Assembly-qualified type name of the editor that opens this dataset.
            dataset.EDITOR_TYPE = "Ralralor.Ma.Ui.QueryEditors.Custom.CustomQueryEditor, Ralralor.Ma.Ui.QueryEditors.Custom";
            // Written through the indexer with the plain long id.
            dataset["CONNECTION_ID"] = connectionId;
            dataset.USER_ID = SecuritySystem.UserID;
            store.DATASET.AddDATASETRow(dataset);
            MaGuiDataAdapterFactory.BeginTransaction();
            new DATASETTableAdapter().Update(store.DATASET);
            foreach (string column in columns)
            {
                var row = store.DATASET_COLUMN.NewDATASET_COLUMNRow();
                row.NAME = column;
                // DS_ID is read after the dataset adapter's Update, so the columns refer to the id
                // the store has just given.
                row.DS_ID = dataset.DS_ID;
                store.DATASET_COLUMN.AddDATASET_COLUMNRow(row);
            }

            new DATASET_COLUMNTableAdapter().Update(store.DATASET_COLUMN);
            // Both updates run inside one adapter-factory transaction that is committed here.
            MaGuiDataAdapterFactory.CommitTransaction();
            return dataset.DS_ID;
        }

        private string[] Columns(long dataset)
        {
            // COL_ID order is insertion order, which lets tests compare column order.
            return this._db.Query("SELECT NAME FROM DATASET_COLUMN WHERE DS_ID = @dataset ORDER BY COL_ID", new { dataset }).Select(r => (string)r.NAME).ToArray();
        }

        private string[] Codes(long column)
        {
            // Codes are sorted by their ID, so results compare independently of storage order.
            return this._db.Query("SELECT I.ID FROM LOCAL_CODE L INNER JOIN ITEM I ON I.ITEM_ID = L.LCD_ID WHERE L.COLUMN_ID = @column ORDER BY I.ID", new { column })
                .Select(r => (string)r.ID).ToArray();
        }

        /// <summary>The header and the rows of a query run on the DDB, values joined by spaces.</summary>
        private string[] Rows(string sql)
        {
            // Opened through the program's Database, so the SQL runs exactly as the provider would
            // send it.
            using (DbConnection connection = this.Ddatabase().CreateConnection())
            {
                connection.Open();
                var table = new DataTable();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    // DataTable.Load keeps the column names of the result, which the header line
                    // uses.
                    table.Load(command.ExecuteReader());
                }

                // Each row's values are joined by spaces. The ordinal sort makes the order fixed:
                // "32 ..." sorts before "5 ...".
                var rows = table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToList();
                rows.Sort(StringComparer.Ordinal);
                // The header line goes first and is not sorted with the rows.
                return new[] { string.Join(" ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) }.Concat(rows).ToArray();
            }
        }
    }
}

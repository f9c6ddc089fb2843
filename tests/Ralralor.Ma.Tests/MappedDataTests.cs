/*
 * Runs a mapped-data retrieval end to end on MySQL. The test builds a small dissemination table,
 * imports the test structures if they are absent, and loads a mapping set from a SQL script. It
 * then queries the dataflow through Retrieve, which writes rows to a temporary binary file and
 * pages them back. Rows flattens the paged rows into strings for the assertions. A finally block
 * deletes the test's mapping set and gives the dataflow its previous one back, so the shared store
 * stays as the other Store tests expect.
 */
namespace Ralralor.Ma.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using MySql.Data.MySqlClient;
    using org.ralralor.ma.Builder;
    using org.ralralor.ma.Controller;
    using org.ralralor.ma.helpers;
    using org.ralralor.ma.Manager;
    using Org.Sdmxsource.Sdmx.Api.Constants;
    using Org.Sdmxsource.Sdmx.Api.Model.Data.Query;
    using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;
    using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Data.Query;
    using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Header;
    using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Base;
    using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
    using Ralralor.Ma.Helpers;
    using Ralralor.Quavevio.DataRetriever;
    using Ralralor.Quavevio.DataRetriever.Model;
    using Ralralor.Quavevio.PagedDataView;
    using Ralralor.Sri.Mapping.Api.Manager;
    using Ralralor.Sri.MappingStore.Store.Extension;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;
    using Ralralor.Sri.TabularWriters.Engine;
    using Xunit;

    /// <summary>
    /// View mapped Data: the classes TranscodedQueryTest joins (query builder, DataRetrieverCore, binary
    /// tabular writer, paged wrapper, coded component validator) on the mapping set of tests/data/mapped-data.sql.
    /// </summary>
    [Collection("Store")]
    public class MappedDataTests
    {
        private const string Ddb = "ma_mapped_data_test";

        private readonly StoreFixture _store;

        public MappedDataTests(StoreFixture store)
        {
            this._store = store;
        }

        [Fact]
        public void MappedDataComeTranscodedConstrainedAndLimitedWithCodesOutsideTheCodelistsMarked()
        {
            using (var ddb = new MySqlConnection(StoreFixture.CreateDatabase(Ddb)))
            {
                ddb.Open();
                // OBS mixes two time layouts: annual rows carry a date in DT, while quarterly rows
                // carry a year in YR and a lowercase quarter in QTR. Local frequency Z has no
                // rule, and area XX is not in REF_AREA's codelist, as the validation below
                // asserts.
                new MySqlCommand(
                    "CREATE TABLE OBS (FREQ_CODE VARCHAR(5), AREA VARCHAR(5), YR VARCHAR(4), QTR VARCHAR(2), DT DATE, VAL DOUBLE, STATUS VARCHAR(1)); INSERT INTO OBS VALUES"
                    + " ('Y','EU',NULL,NULL,'2001-06-30',1.5,'A'), ('Y','XX',NULL,NULL,'2002-01-01',2.5,'E'), ('K','EU','2001','q1',NULL,10,'A'), ('K','BE','2001','q2',NULL,11,'A'), ('K','EU','2002','q4',NULL,12,'P'), ('Z','EU',NULL,NULL,'2001-01-01',99,'A')",
                    ddb).ExecuteNonQuery();
            }

            var db = this._store.Database;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data/");
            // Structures are imported only when DF_TEST is absent, since the fixture's store is
            // shared by the tests.
            if (db.ExecuteScalar<long>("SELECT COUNT(*) FROM ARTEFACT WHERE ID = 'DF_TEST'") == 0)
            {
                new FileSystemController().ImportStructure(data + "structures.xml");
            }

            // The dataflow's current mapping set, which may be null, is kept so that the finally
            // block can restore it.
            long? previous = db.ExecuteScalar<long?>("SELECT MAP_SET_ID FROM DATAFLOW D INNER JOIN ARTEFACT A ON A.ART_ID = D.DF_ID WHERE A.ID = 'DF_TEST'");
            // With Allow User Variables set, MySql.Data takes @ names in the script that are not
            // passed parameters as MySQL user variables instead of raising an error.
            using (var store = new MySqlConnection(this._store.ConnectionString + ";Allow User Variables=true"))
            {
                store.Open();
                new MySqlCommand(File.ReadAllText(data + "mapped-data.sql"), store) { Parameters = { new MySqlParameter("@ddb", Ddb), new MySqlParameter("@port", new MySqlConnectionStringBuilder(this._store.ConnectionString).Port) } }.ExecuteNonQuery();
            }

            // The script's mapping set is taken to be the newest one, the one with the highest
            // MAP_SET_ID.
            long mappingSet = db.ExecuteScalar<long>("SELECT MAX(MAP_SET_ID) FROM MAPPING_SET");
            try
            {
                var settings = new MappingStoreConnectionManager().MappingStoreConnectionStringSettings;
                var retrieval = new MappingStoreSdmxObjectRetrievalManager(settings);
                var dataflow = retrieval.GetMaintainableObjects<IDataflowObject>(new MaintainableRefObjectImpl("TEST", "DF_TEST", "1.0")).Single();
                var dsd = retrieval.GetMaintainableObjects<IDataStructureObject>(dataflow.DataStructureRef.MaintainableReference).Single();
                // Builds an ascending query on the dataflow with a row limit (0 returns all five
                // rows below), optional start and end periods, and the given dimension selections.
                Func<int, string, string, ISet<IDataQuerySelection>, IDataQuery> query = (limit, start, end, selections) =>
                    new DataQueryFluentBuilder().Initialize(dsd, dataflow).WithOrderAsc(true).WithMaxObservations(limit)
                        .WithDataQuerySelectionGroup(new[] { new DataQuerySelectionGroupImpl(selections, start == null ? null : new SdmxDateCore(start), end == null ? null : new SdmxDateCore(end)) }).Build();
                var all = new HashSet<IDataQuerySelection>();

                // [All] rows: FREQ by its rules (the row of local code Z, which has none, is left out), TIME_PERIOD
                // from the date column (A) or the year and quarter columns, each whole (Q), REF_AREA as it is.
                using (var wrapper = Retrieve(query(0, null, null, all), false))
                {
                    Assert.Equal(new[] { "FREQ", "REF_AREA", "TIME_PERIOD", "OBS_STATUS", "OBS_VALUE" }, wrapper.Columns);
                    // Rows with 3 fields keeps FREQ, REF_AREA and TIME_PERIOD; for example, the
                    // local row K, EU, 2001, q1 becomes Q EU 2001-Q1.
                    Assert.Equal(new[] { "A EU 2001", "A XX 2002", "Q EU 2001-Q1", "Q BE 2001-Q2", "Q EU 2002-Q4" }, Rows(wrapper, 3));

                    // Mark error codes: XX is no code of REF_AREA's codelist; empty values pass, uncoded components too.
                    var validator = new CodedComponentValidator(mappingSet, true);
                    var errors = new Dictionary<string, IDictionary<string, object>>();
                    // The validator is given the column order so that it can check values by
                    // column index: index 1 is REF_AREA, 4 is OBS_VALUE and 0 is FREQ.
                    validator.SetComponentOrder(wrapper.Columns);
                    validator.Validate(wrapper, errors);
                    var error = Assert.Single(errors);
                    Assert.Equal("REF_AREA", error.Key);
                    Assert.Equal(new[] { "XX" }, error.Value.Keys);
                    Assert.True(validator.Validate(1, string.Empty) && validator.Validate(4, "any"));
                    // Y is a local frequency code, not a code of FREQ's codelist, so it fails.
                    Assert.False(validator.Validate(0, "Y"));
                }

                // FREQ = Q from 2001 to 2001, at most one row; Show original adds the dataset columns.
                var quarterly = new HashSet<IDataQuerySelection> { new DataQueryDimensionSelectionImpl("FREQ", new HashSet<string> { "Q" }) };
                // A start of 2001-Q2 and an end of 2001 keep only BE 2001-Q2. The EU Q1 row falls
                // before the start, and the 2002 row falls after the end.
                Assert.Equal(new[] { "Q BE 2001-Q2" }, Rows(Retrieve(query(0, "2001-Q2", "2001", quarterly), false), 3));
                using (var wrapper = Retrieve(query(1, "2001", "2001", quarterly), true))
                {
                    Assert.Equal(new[] { "FREQ", "REF_AREA", "TIME_PERIOD", "OBS_STATUS", "OBS_VALUE", "FREQ_CODE", "AREA", "YR", "QTR", "DT", "VAL", "STATUS" }, wrapper.Columns);
                    // Seven fields cover the five components and then the first two dataset
                    // columns, here FREQ_CODE K and AREA EU of the local row.
                    Assert.Equal("Q EU 2001-Q1 A 10 K EU", Assert.Single(Rows(wrapper, 7)));
                }
            }
            finally
            {
                // The dataflow gets its previous mapping set back before the test's set is
                // deleted.
                db.Query("UPDATE DATAFLOW SET MAP_SET_ID = @previous WHERE MAP_SET_ID = @mappingSet; DELETE FROM MAPPING_SET WHERE MAP_SET_ID = @mappingSet", new { previous, mappingSet }).ToList();
            }
        }

        /// <summary>As TranscodedQueryTest.RetrieveData and DataRetrieverWorker_DoWork.</summary>
        private static IPagedWrapper Retrieve(IDataQuery query, bool showOriginal)
        {
            var pluginManager = new PluginManager();
            var settings = new MappingStoreConnectionManager().MappingStoreConnectionStringSettings;
            // A limit of -1 here means no limit in the settings; the query's own maximum
            // observations still limits the rows.
            var retriever = new DataRetrieverCore(
                new DataRetrieverSettings(new HeaderImpl("ZZ", "ZZ9"), settings, SdmxSchemaEnumType.VersionTwo, -1)
                    {
                        StoreId = settings.Name,
                        ComponentMappingManager = pluginManager.GetInstance<IComponentMappingManager>(),
                        ComponentMappingValidationManager = pluginManager.GetInstance<IComponentMappingValidationManager>(),
                        ConnectionBuilder = new DdbDatabaseBuilder(),
                    });
            var index = new List<long>();
            using (var file = new TemporaryFileManager("mappedtest"))
            {
                int count;
                using (var writer = file.CreateWriter())
                using (var tabularWriter = new BinaryTabularWriter(writer, index))
                {
                    retriever.RetrieveData(query, tabularWriter, showOriginal);
                    // The record count is read while the writer is still open. The paged wrapper
                    // needs it together with the index of record offsets that the writer filled.
                    count = (int)tabularWriter.TotalRecordsWritten;
                }

                // The open reader keeps the deleted file readable.
                return new BinaryDataPagedWrapper(count, file.CreateReader(), index);
            }
        }

        /// <summary>The first fields of each row, joined by spaces.</summary>
        private static IList<string> Rows(IPagedWrapper wrapper, int fields)
        {
            // Take drops every field after the first ones asked for; for example, Rows with 3
            // fields gives "A EU 2001" for the first row of the unfiltered query.
            return Enumerable.Range(0, (int)wrapper.RowCount).Select(row => string.Join(" ", wrapper.GetRecord(row).Take(fields))).ToList();
        }
    }
}

/*
 * Reads and writes the component mapping rows of one mapping set in the mapping store for a
 * mapping kind given as a TYPE string. Callers name the mapping set by its string ID, and
 * GetMappingSetId turns that into the numeric MAP_SET_ID the queries key on. Each save method runs
 * on a fresh connection through RunWithTransaction, which owns the connection and transaction
 * while the delegate commits; a delegate that throws leaves the transaction uncommitted when it is
 * disposed. A mapping is stored as a constant, as a link to a dataset column through
 * COM_COL_MAPPING_COLUMN, or removed by SaveOff.
 */
using System;
using System.Data;
using System.Data.Common;

using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;




namespace org.ralralor.ma.gui.userControls.mappingSet
{
    internal class DatabaseExecutor
    {
        private readonly Database _database;

        public DatabaseExecutor()
        {
            _database = DbHelper.CreateDatabase(new Ralralor.Ma.Helpers.MappingStoreConnectionManager().MappingStoreConnectionStringSettings);
        }

        /// <summary>
        /// Returns the name and COL_ID of the first column linked to the mapping, or a pair of
        /// nulls when there is none.
        /// </summary>
        public Tuple<object, object> GetColumnNameAndId(object mapId, long datasetId)
        {
            // The as-cast succeeds only for a boxed Int64; a boxed Int32 or any other type gives
            // null and the method returns nulls without querying.
            var mapIdAsLong = mapId as long?;
            if (mapIdAsLong == null)
            {
                return new Tuple<object, object>(null, null);
            }

            using (var selectColumnsCommand = _database.GetSqlStringCommandFormat(
                "select d.NAME, d.COL_ID from DATASET_COLUMN d INNER JOIN COM_COL_MAPPING_COLUMN c on c.COL_ID = d.COL_ID WHERE MAP_ID = {0}",
                CreateParameter(_database, mapIdAsLong.Value, "pk_param")))
            using (var dataReader = _database.ExecuteReader(selectColumnsCommand))
            {
                if (dataReader.Read())
                {
                    return new Tuple<object, object>(dataReader.GetValue(0), dataReader.GetValue(1));
                }
            }

            return new Tuple<object, object>(null, null);
        }

        /// <summary>
        /// Returns null when the set has no mapping of this TYPE, unlike GetColumnNameAndId, which
        /// returns a pair of nulls.
        /// </summary>
        public Tuple<object, object> GetMapIdAndConstant(string mapStringId, string mappingIdentifier)
        {
            var mappingSetId = this.GetMappingSetId(mapStringId, this._database);
            // An unknown mapping set is sent as DBNull; under SQL rules "= NULL" matches no row,
            // so the method then returns null.
            using (var command = this._database.GetSqlStringCommandFormat(
                "Select MAP_ID,CONSTANT from COMPONENT_MAPPING " + " where MAP_SET_ID = {0} and TYPE = {1}",
                this._database.CreateInParameter("pk_param", DbType.Int64, mappingSetId.HasValue ? (object)mappingSetId.Value : DBNull.Value),
                CreateParameter(this._database, mappingIdentifier, "type_param")))
            using (var reader = this._database.ExecuteReader(command))
            {
                if (reader.Read())
                {
                    // A NULL CONSTANT reads as DBNull, whose ToString gives an empty string, so
                    // the constant is never null here.
                    var constant = reader[1].ToString();
                    var mapId = reader[0];
                    reader.Close();
                    return new Tuple<object, object>(mapId, constant);
                }

                // no result.
                return null;
            }
        }

        /// <summary>
        /// Stores a constant for the mapping TYPE, removing that mapping's transcodings first, then
        /// updating the existing row or inserting one when the update touched nothing.
        /// </summary>
        public void SaveConstantValue(string constantValue, string mapId, string mappingIdentifier)
        {
            this.RunWithTransaction(
                delegate(DbTransaction transaction)
                    {
                        var databaseTransaction = new Database(this._database, transaction);
                        var mappingSetId = this.GetMappingSetId(mapId, databaseTransaction);
                        if (mappingSetId != null)
                        {
                            databaseTransaction.ExecuteNonQueryFormat(
                                @"Delete from TRANSCODING 
                                           WHERE MAP_ID in 
                                          (SELECT MAP_ID FROM COMPONENT_MAPPING WHERE MAP_SET_ID = {0} and TYPE = {1} )",
                                    CreateParameter(databaseTransaction, mappingSetId.Value, "pk_param"), 
                                    CreateParameter(databaseTransaction, mappingIdentifier, "val_param"));
                            var rowsAffected = databaseTransaction.ExecuteNonQueryFormat(
                                @"Update COMPONENT_MAPPING set CONSTANT = {1} where MAP_SET_ID = {0} and TYPE = {2}",
                                CreateParameter(databaseTransaction, mappingSetId.Value, "pk_param"),
                                 CreateParameter(databaseTransaction, constantValue), 
                                 CreateParameter(databaseTransaction, mappingIdentifier, "type_param"));
                            if (rowsAffected == 0)
                            {
                                databaseTransaction.ExecuteNonQueryFormat(
                                    @"Insert into COMPONENT_MAPPING (MAP_SET_ID,TYPE,CONSTANT) values ({0}, {2} ,{1})", 
                                    CreateParameter(databaseTransaction, mappingSetId.Value, "pk_param"), 
                                    CreateParameter(databaseTransaction, constantValue), 
                                    CreateParameter(databaseTransaction, mappingIdentifier, "type_param"));
                            }

                            transaction.Commit();
                        }
                        else
                        {
                            // Thrown inside the transaction before anything is committed, so an
                            // unsaved set leaves the store unchanged.
                            throw new InvalidOperationException("Mapping Set needs to be saved first.");
                        }
                    });
        }

        /// <summary>
        /// String values go as AnsiString and numeric keys as Int64; the default names let callers
        /// omit them when only one value of that kind is passed.
        /// </summary>
        private static DbParameter CreateParameter(Database databaseTransaction, string constantValue, string valParam = "val_param")
        {
            return databaseTransaction.CreateInParameter(valParam, DbType.AnsiString, constantValue);
        }

        private static DbParameter CreateParameter(Database databaseTransaction, long primaryKeyValue, string name = "pk_param")
        {
            return databaseTransaction.CreateInParameter(name, DbType.Int64, primaryKeyValue);
        }

        /// <summary>
        /// Points the mapping TYPE at a dataset column: clears or creates the component mapping
        /// with a null constant, reads back its MAP_ID, finds the column by name in the dataset and
        /// upserts the link; a null tuple returns without touching the database.
        /// </summary>
        public void SaveDatasetColumn(Tuple<string, long> columnNameAndId, string mapId, long datasetId, string mappingIdentifier)
        {
            if (columnNameAndId == null)
            {
                return;
            }

            this.RunWithTransaction(
                delegate(DbTransaction transaction)
                    {
                        var databaseTransaction = new Database(this._database, transaction); 
                        var mappingSetId = this.GetMappingSetId(mapId, databaseTransaction);
                        if (mappingSetId == null)
                        {
                            throw new InvalidOperationException("Mapping Set needs to be saved first.");
                        }

                        if (databaseTransaction.ExecuteNonQueryFormat(
                            @"Update COMPONENT_MAPPING set CONSTANT = null where MAP_SET_ID = {0} and TYPE = {1}",
                                CreateParameter(databaseTransaction, mappingSetId.Value, "pk_param"), 
                                CreateParameter(databaseTransaction, mappingIdentifier, "type_param")) == 0)
                        {
                            databaseTransaction.ExecuteNonQueryFormat(
                                @"Insert into COMPONENT_MAPPING (MAP_SET_ID,TYPE,CONSTANT) values ({0}, {1},NULL)", 
                                CreateParameter(databaseTransaction, mappingSetId.Value, "pk_param"),
                                CreateParameter(databaseTransaction, mappingIdentifier, "type_param"));
                        }

                        // The row may have just been inserted, so its MAP_ID is read back within
                        // the same transaction.
                        var mapIdResult = databaseTransaction.ExecuteScalarFormat(
                            "Select MAP_ID from COMPONENT_MAPPING " + " where MAP_SET_ID = {0} and TYPE = {1}",
                            CreateParameter(databaseTransaction, mappingSetId.Value, "pk_param"), 
                            CreateParameter(databaseTransaction, mappingIdentifier, "type_param")) as long?;
                        if (mapIdResult == null)
                        {
                            throw new ApplicationException(
                                "Could not save Update Status due to an internal error: Mapping saved but could not be retrieved ");
                        }

                        // Only the column name in Item1 is used; the column id is looked up again
                        // by name and dataset id.
                        var columnIdResult = databaseTransaction.ExecuteScalarFormat(
                            "Select COL_ID from DATASET_COLUMN where NAME = {0} and DS_ID = {1}", 
                            CreateParameter(databaseTransaction,
                            columnNameAndId.Item1, "val_param"), 
                            CreateParameter(databaseTransaction, datasetId, "pk_param")) as long?;
                        if (columnIdResult == null)
                        {
                            throw new ApplicationException("Could not save Update Status due to an internal error: Could not find the dataset column value");
                        }

                        InsertOrUpdateCOMCOLMAPPINGCOLUMN(databaseTransaction, columnIdResult.Value, mapIdResult.Value);

                        transaction.Commit();
                    });
        }

        /// <summary>
        /// Deletes every component mapping row of this TYPE for the set found by its string ID; no
        /// row found is not an error and the empty delete is still committed.
        /// </summary>
        public void SaveOff(string mapId, string mappingIdentifier)
        {
            this.RunWithTransaction(
                delegate(DbTransaction transaction)
                    {
                        var databaseTransaction = new Database(this._database, transaction);
                        databaseTransaction.ExecuteNonQueryFormat(
                            @"Delete from COMPONENT_MAPPING 
                                           WHERE TYPE = {1} 
                                           and MAP_SET_ID in 
                                          (SELECT MAP_SET_ID FROM MAPPING_SET WHERE ID = {0} )",
                                CreateParameter(databaseTransaction, mapId), 
                                CreateParameter(databaseTransaction, mappingIdentifier, "type_param"));

                        transaction.Commit();
                    });
        }

        /// <summary>
        /// Chooses insert or update by whether a link row already exists for the mapping; a missing
        /// or non-Int64 result, or a value below 1, counts as absent.
        /// </summary>
        private static void InsertOrUpdateCOMCOLMAPPINGCOLUMN(Database database, long colId, long mapId)
        {
            var exists = database.ExecuteScalarFormat(
                "select MAP_ID from COM_COL_MAPPING_COLUMN where MAP_ID = {0}", CreateParameter(database, mapId, "pk_param")) as long?;

            database.ExecuteNonQueryFormat(
                (exists == null || exists.Value < 1) ? "Insert into COM_COL_MAPPING_COLUMN values ({0},{1})" : "Update COM_COL_MAPPING_COLUMN set COL_ID = {1} where MAP_ID = {0}",
                CreateParameter(database, mapId, "pk_param"), 
                CreateParameter(database, colId, "colId"));
        }

        /// <summary>
        /// Returns null when no set has this ID or when the provider returns MAP_SET_ID as a type
        /// other than Int64.
        /// </summary>
        private long? GetMappingSetId(string mapId, Database mappingStoreDatabase)
        {
            var mappingSetIdResult = mappingStoreDatabase.ExecuteScalarFormat(
                "select MAP_SET_ID from MAPPING_SET where ID = {0}",
                mappingStoreDatabase.CreateInParameter("id_param", DbType.AnsiString, mapId)) as long?;
            return mappingSetIdResult;
        }


        /// <summary>
        /// Disposing the transaction and connection here ends the work even when the delegate
        /// throws; only a Commit inside the delegate makes it persist.
        /// </summary>
        private void RunWithTransaction(Action<DbTransaction> action)
        {
            using (var connection = _database.CreateConnection())
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    action.Invoke(transaction);
                }
            }
        }
    }
}

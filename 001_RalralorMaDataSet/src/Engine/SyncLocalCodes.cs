/*
 * Brings the stored local codes of one dataset column in line with the codes held in the column's
 * CodeMap. Write first reads the stored codes and splits them into those still present in CodeMap
 * and those no longer there. It then inserts every CodeMap key that was not found. Finally it
 * bulk-deletes the ITEM rows of the obsolete codes. All three steps share the caller's connection
 * and transaction, so they commit or fail together.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure;

namespace Ralralor.Ma.DataSet.Engine
{
    public class SyncLocalCodes : DataSetColumnWriterBase
    {
        #region Constructors and Destructors
        /// <summary>
        /// Each row pairs the code string, taken from ITEM.ID, with its LOCAL_CODE id. The {0}
        /// placeholder receives the database-specific name for p_column_id.
        /// </summary>
        private const string SqlForLocalCodes = @"select t0.ID as CODE,lc.LCD_ID as CODE_ID from  LOCAL_CODE lc INNER JOIN ITEM t0 ON t0.ITEM_ID = lc.LCD_ID where lc.column_id = {0} ";
        
        private readonly string _vendorSqlForLocalCodes;


        #region Constructors and Destructors

        public SyncLocalCodes(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
            _vendorSqlForLocalCodes = string.Format(CultureInfo.InvariantCulture, SqlForLocalCodes, Database.BuildParameterName("p_column_id"));
        }

        public SyncLocalCodes(Database database)
            : base(database)
        {
            _vendorSqlForLocalCodes = string.Format(CultureInfo.InvariantCulture, SqlForLocalCodes, Database.BuildParameterName("p_column_id"));
        }
        #endregion

        #region Methods        

        public override void Write(DataSetColumn column, DbConnection connection, DbTransaction transaction)
        {
            // local code map : contains ID from DB
            LocalCodeMap toKeep = new LocalCodeMap();
            // local code list contains the DB ID which may need to be deleted
            Stack<long> toDelete = new Stack<long>();
            // The order matters. toKeep must be complete before inserting, since only CodeMap keys
            // absent from it are inserted. The delete runs last, on the ids gathered in the first
            // step.
            BuildKeepDeleteLists(connection, transaction, column, toKeep, toDelete);
            InsertNewLocalCodes(connection, transaction, column, toKeep);
            DbHelper.BulkDelete(Database, connection, transaction, "item", "item_id", toDelete);
        }

        /// <summary>
        /// Example: stored codes are A and B, and CodeMap holds A and C. toKeep then holds A, so
        /// only C is inserted. There is one ExecuteNonQuery per new code, reusing the same command
        /// and parameters.
        /// </summary>
        private static void InsertNewLocalCodes(DbConnection connection, DbTransaction transaction, DataSetColumn column, IDictionary<string, LocalColumnCode> toKeep)
        {
            InsertLocalCode storedProcedure = _insertLocalCode;
            using (DbCommand command = storedProcedure.CreateCommand(connection, transaction))
            {

                DbParameter columnId = storedProcedure.CreateColumnIdParameter(command);
                DbParameter idInParameter = storedProcedure.CreateIdParameter(command);
                storedProcedure.CreateOutputParameter(command);
                // new items only
                foreach (var dataSetColumnCode in column.CodeMap)
                {
                    if (!toKeep.ContainsKey(dataSetColumnCode.Key))
                    {
                        //insert new 
                        idInParameter.Value = dataSetColumnCode.Key;
                        columnId.Value = column.DatasetColumnId;
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// A stored code found in CodeMap goes to toKeep; otherwise its LOCAL_CODE id is pushed
        /// onto toDelete. With A and B stored and CodeMap holding A and C, toKeep gets A and
        /// toDelete gets B's id.
        /// </summary>
        private void BuildKeepDeleteLists(DbConnection connection, DbTransaction transaction, DataSetColumn column, IDictionary<string, LocalColumnCode> toKeep, Stack<long> toDelete)
        {
            using (DbCommand selectLocalCodes = DbHelper.CreateCommand(connection, _vendorSqlForLocalCodes, transaction))
            {
                DbHelper.CreateParameter(selectLocalCodes, "p_column_id", DbType.Int64).Value = column.DatasetColumnId;
                using (var columnCodeReader = selectLocalCodes.ExecuteReader())
                {
                    var codeIdOrdinal = columnCodeReader.GetOrdinal("CODE");
                    var idOrdinal = columnCodeReader.GetOrdinal("CODE_ID");

                    // separate 
                    while (columnCodeReader.Read())
                    {
                        var code = columnCodeReader.GetString(codeIdOrdinal);
                        long id = columnCodeReader.GetInt64(idOrdinal);
                        LocalColumnCode existingColumnCode;
                        if (column.CodeMap.TryGetValue(code, out existingColumnCode))
                        {
                            toKeep.Add(code, existingColumnCode);
                        }
                        else
                        {
                            toDelete.Push(id);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Fields
        /// <summary>
        /// Shared by all instances; the static constructor takes it once from a StoredProcedures
        /// instance.
        /// </summary>
        private static readonly InsertLocalCode _insertLocalCode;

        static SyncLocalCodes()
        {
            StoredProcedures sps = new StoredProcedures();
            _insertLocalCode = sps.InsertLocalCode;
        }
        #endregion
    }    
}

/*
 * Lists the columns of one dataset that have at least one stored local code, using a single
 * parameterized SQL query against the mapping store. The constructor formats the query text once,
 * putting the database-specific parameter name into its placeholder. Retrieve reuses that text on
 * each call, with a connection it opens and disposes itself.
 */
using System.Configuration;
using System.Data;
using System.Globalization;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;

namespace Ralralor.Ma.DataSet.Engine
{
    public class ColumnWithCodesRetriever : MappingStoreBase, IColumnRetriever
    {
        #region Constructors and Destructors
        public ColumnWithCodesRetriever(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
            // The {0} placeholder receives the name BuildParameterName makes for p_ds_id, so it
            // has to stay in step with the name given to CreateParameter in Retrieve.
            _sqlQueryDataSetWithTranscoding = string.Format(CultureInfo.InvariantCulture, SqlForDataSetColumnsWithTranscoding, Database.BuildParameterName("p_ds_id"));
        }        
        public ColumnWithCodesRetriever(Database database)
            : base(database)
        {
            _sqlQueryDataSetWithTranscoding = string.Format(CultureInfo.InvariantCulture, SqlForDataSetColumnsWithTranscoding, Database.BuildParameterName("p_ds_id"));

        }
        #endregion

        #region Implemented Interfaces

        #region IDataSetColumnRetriever

        /// <summary>
        /// Returns an empty collection, not null, when the dataset has no column with local codes.
        /// Each row becomes one DataSetColumn built from col_ID and name.
        /// </summary>
        public DataSetColumnCollection Retrieve(long datasetId)
        {
            DataSetColumnCollection result = new DataSetColumnCollection();
            using (var connection = Database.CreateConnection())
            {
                connection.Open();
                using (var cmd = DbHelper.CreateCommand(connection, _sqlQueryDataSetWithTranscoding))
                {
                    DbHelper.CreateParameter(cmd, "p_ds_id", DbType.Int64).Value = datasetId;
                    using (var reader = cmd.ExecuteReader())
                    {
                        var idOrdinal = reader.GetOrdinal("col_ID");
                        var nameOrdinal = reader.GetOrdinal("name");

                        while (reader.Read())
                        {
                            result.Add(new DataSetColumn(reader.GetInt64(idOrdinal), reader.GetString(nameOrdinal)));
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #endregion

        #region Methods
        #endregion

        #region Fields
        /// <summary>
        /// The inner join drops columns that have no LOCAL_CODE rows, and distinct collapses a
        /// column with many codes to one row. With no ORDER BY, the row order is left to the
        /// database.
        /// </summary>
        private const string SqlForDataSetColumnsWithTranscoding = @"select distinct dc.name, dc.col_id from DATASET_COLUMN dc inner join 
	LOCAL_CODE lc on lc.column_id = dc.col_id where dc.ds_id = {0}";

        private readonly string _sqlQueryDataSetWithTranscoding;
        #endregion
    }
}

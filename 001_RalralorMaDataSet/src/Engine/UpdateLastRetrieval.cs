/*
 * Writes a column's LastRetrieval value into its DATASET_COLUMN row, storing NULL when the value
 * is null. As a column writer it runs either in its own transaction or inside one a caller
 * supplies. The update statement is formatted once per instance.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Extensions;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.DataSet.Engine
{
    public class UpdateLastRetrieval : DataSetColumnWriterBase
    {
        #region Constructors and Destructors
        /// <summary>
        /// {0} receives the parameter name for p_lastretrieval and {1} the one for p_column_id,
        /// matching the names given to CreateParameter in Write.
        /// </summary>
        private const string SqlUpdateLastRetrieval = "update DATASET_COLUMN set LASTRETRIEVAL = {0} where col_id = {1}";
        private readonly string _vendorSqlForUpdate;
        

        #region Constructors and Destructors

        public UpdateLastRetrieval(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
            _vendorSqlForUpdate = string.Format(CultureInfo.InvariantCulture, SqlUpdateLastRetrieval, Database.BuildParameterName("p_lastretrieval"), Database.BuildParameterName("p_column_id"));
        }

        public UpdateLastRetrieval(Database database)
            : base(database)
        {
            _vendorSqlForUpdate = string.Format(CultureInfo.InvariantCulture, SqlUpdateLastRetrieval, Database.BuildParameterName("p_lastretrieval"), Database.BuildParameterName("p_column_id"));
        }

        #endregion

        #region Methods

        public override void Write(DataSetColumn column, DbConnection connection, DbTransaction transaction)
        {
            using (DbCommand command = DbHelper.CreateCommand(connection, _vendorSqlForUpdate, transaction))
            {
                // A null column throws ArgumentNullException before any parameter is set.
                if (column == null)
                {
                    throw new ArgumentNullException("column");
                }
                // Casting to object lets the null-coalescing operator turn a null LastRetrieval
                // into DBNull.Value, which the provider sends as SQL NULL.
                DbHelper.CreateParameter(command, "p_lastretrieval", DbType.DateTime).Value = (object)column.LastRetrieval ?? DBNull.Value;
                DbHelper.CreateParameter(command, "p_column_id", DbType.Int64).Value = column.DatasetColumnId;
                command.ExecuteNonQuery();

            }

        }
        #endregion
        #endregion
    }
}

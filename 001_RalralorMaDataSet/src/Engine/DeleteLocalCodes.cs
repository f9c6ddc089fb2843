/*
 * Deletes the stored local codes of one dataset column, except codes that a transcoding rule still
 * refers to. As a column writer it runs either in its own transaction or inside one the caller
 * supplies. The delete statement is formatted once in the constructor.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.DataSet.Engine
{
    public class DeleteLocalCodes : DataSetColumnWriterBase
    {
        /// <summary>
        /// Both {0} placeholders get the same parameter name, so one p_column_id value serves both
        /// subqueries. Rows are removed from ITEM by matching ITEM_ID against LOCAL_CODE.LCD_ID.
        /// </summary>
        private const string SqlDeleteAllCodes = "delete from ITEM where ITEM_ID in (select LCD_ID from LOCAL_CODE where column_id = {0}) and ITEM_ID not in (select tl.LCD_ID from TRANSCODING_RULE_LOCAL_CODE tl inner join LOCAL_CODE l on l.lcd_id = tl.lcd_id where l.COLUMN_ID  = {0}) ";
        private readonly string _vendorSqlDeleteAllCodes;


        #region Constructors and Destructors

        public DeleteLocalCodes(ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
            _vendorSqlDeleteAllCodes = string.Format(CultureInfo.InvariantCulture, SqlDeleteAllCodes, Database.BuildParameterName("p_column_id"));
        }

        public DeleteLocalCodes(Database database)
            : base(database)
        {
            _vendorSqlDeleteAllCodes = string.Format(CultureInfo.InvariantCulture, SqlDeleteAllCodes, Database.BuildParameterName("p_column_id"));

        }

        #endregion

        #region Methods
        public override void Write(DataSetColumn column, DbConnection connection, DbTransaction transaction)
        {
            using (var command = DbHelper.CreateCommand(connection, _vendorSqlDeleteAllCodes, transaction))
            {
                command.CommandTimeout = 300;

                // A null column throws ArgumentNullException before the statement runs.
                if (column == null)
                {
                    throw new ArgumentNullException("column");
                }
                DbHelper.CreateParameter(command, "p_column_id", DbType.Int64).Value = column.DatasetColumnId;
                command.ExecuteNonQuery();

            }
        }
        #endregion
    }
}

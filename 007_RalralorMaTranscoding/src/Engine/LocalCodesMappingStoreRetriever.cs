using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Fills the table using the Mapping Store DB
    /// </summary>
    public class LocalCodesMappingStoreRetriever : MappingStoreBase, IFillTableEngine
    {
        /// <summary>
        /// The SQL for local codes
        /// </summary>
        private const string SqlForLocalCodes = "select t0.ID as CODE,lc.LCD_ID as CODE_ID, lc.column_id as LOCAL_COLUMN from  LOCAL_CODE lc INNER JOIN ITEM t0 ON t0.ITEM_ID = lc.LCD_ID   where lc.column_id in (select c.col_id from COM_COL_MAPPING_COLUMN c where c.map_id = {0}) order by lc.column_id";

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalCodesMappingStoreRetriever"/> class.
        /// </summary>
        /// <param name="connectionStringSettings">The connection string settings.</param>
        public LocalCodesMappingStoreRetriever(System.Configuration.ConnectionStringSettings connectionStringSettings)
            : base(connectionStringSettings)
        {
        }

        /// <summary>
        /// Fills the specified table info.
        /// </summary>
        /// <param name="tableInfo">The table info.</param>
        public void Fill(TranscodingTableInfo tableInfo)
        {
            // Codes come back grouped per local column, in column id order. A column with no local
            // codes produces no group at all.
            var codePerColumn = this.RetrieveCodePerColumn(tableInfo.ComponentMapping.MappingId);

            // Example: the mapping has 3 columns but only 2 have local codes, so there are 2
            // groups against 3 columns. The table is then left untouched rather than built from a
            // partial set of columns.
            if (codePerColumn.Count != tableInfo.Columns.Count)
            {
                return;
            }

            // BeginLoadData suspends notifications, index maintenance and constraint checks while
            // the rows are added. EndLoadData turns them back on and can throw if a loaded row
            // breaks a constraint.
            tableInfo.TranscodingDataTable.BeginLoadData();
            RetrieverHelper.BuildCartesianProductLocalCodes(tableInfo, codePerColumn);
            tableInfo.TranscodingDataTable.EndLoadData();
            // AcceptChanges marks every loaded row as Unchanged, so later change tracking only
            // sees edits made after the load.
            tableInfo.TranscodingDataTable.AcceptChanges();
        }

        /// <summary>
        /// Retrieves the specified mapping identifier.
        /// </summary>
        /// <param name="mappingId">The mapping identifier.</param>
        /// <returns>The codes per column assigned to the specified mapping.</returns>
        public TranscodingRuleCollection Retrieve(long mappingId)
        {
            var codePerColumn = this.RetrieveCodePerColumn(mappingId);

            // Unlike Fill, this path does not compare the group count with the mapped columns.
            return RetrieverHelper.BuildCartesianProductLocalCodes(codePerColumn);
        }

        /// <summary>
        /// Retrieves all codes indexed by their column.
        /// </summary>
        /// <param name="mappingId">The mapping identifier.</param>
        /// <returns>All codes indexed by their columns</returns>
        private List<IEnumerable<LocalColumnCode>> RetrieveCodePerColumn(long mappingId)
        {
            var localCodesPerColumn = new List<IEnumerable<LocalColumnCode>>();
            using (var connection = this.Database.CreateConnection())
            {
                connection.Open();
                // The vendor-specific name is used only inside the SQL text. The parameter itself
                // is added under the plain name "p_map_id".
                var vendorSpecificParamName = this.Database.BuildParameterName("p_map_id");
                using (var selectCommand = connection.CreateCommand())
                {
                    // Only the parameter placeholder is formatted into the SQL. The mapping id
                    // travels as a typed Int64 parameter.
                    selectCommand.CommandText = string.Format(CultureInfo.InvariantCulture, SqlForLocalCodes, vendorSpecificParamName);
                    this.Database.AddInParameter(selectCommand, "p_map_id", DbType.Int64, mappingId);
                    using (var reader = selectCommand.ExecuteReader())
                    {
                        long lastColumnid = -1;
                        LocalCodeCollection localCodes = null;
                        var columnPosition = reader.GetOrdinal("LOCAL_COLUMN");
                        var codePosition = reader.GetOrdinal("CODE");
                        var codeIdPosition = reader.GetOrdinal("CODE_ID");
                        while (reader.Read())
                        {
                            var columnId = reader.GetInt64(columnPosition);
                            // Grouping depends on the ORDER BY lc.column_id in the query: a new
                            // group starts each time the column id changes. The null check makes
                            // sure the first row opens a group even if its column id happens to
                            // equal the -1 sentinel.
                            if (columnId != lastColumnid || localCodes == null)
                            {
                                lastColumnid = columnId;
                                localCodes = new LocalCodeCollection();
                                localCodesPerColumn.Add(localCodes);
                            }

                            // ReSharper disable AssignNullToNotNullAttribute
                            var localCode = new LocalColumnCode(columnId, reader.GetString(codePosition))
                            {
                                CodeId = reader.GetInt64(codeIdPosition),
                            };

                            // ReSharper restore AssignNullToNotNullAttribute
                            localCodes.Add(localCode);
                        }
                    }
                }
            }

            // An empty list is returned when no mapped column has local codes.
            return localCodesPerColumn;
        }
    }
}

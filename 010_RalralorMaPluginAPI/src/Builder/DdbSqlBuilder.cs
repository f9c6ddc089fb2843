using System;
using System.Globalization;
using Ralralor.Ma.Model;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Org.Sdmxsource.Sdmx.Api.Builder;

namespace Ralralor.Ma.PluginAPI.Builder
{
    /// <summary>
    /// Default DDB sql builder
    /// </summary>
    /// <seealso cref="Org.Sdmxsource.Sdmx.Api.Builder.IBuilder{System.String,Ralralor.Ma.Model.IDatasetColumnInfo}" />
    public class DdbSqlBuilder : IDdbSqlBuilder, IBuilder<string, IDatasetColumnInfo>
    {
        /// <summary>
        /// Build from the source 'buildFrom'
        /// </summary>
        /// <param name="buildFrom">The object to build from, of type 'source'</param>
        /// <returns>
        /// The product of the builder, of type 'target'
        /// </returns>
        public string Build(IDatasetColumnInfo buildFrom)
        {
            // Only the table name is normalised; the column name is inserted exactly as given.
            var fromClause = DbHelper.NormaliseFromValue(buildFrom.DataSetTableName);
            // Column CODE and table T give "select distinct CODE from " followed by the normalised
            // T.
            return string.Format(CultureInfo.InvariantCulture, "select distinct {0} from {1}", buildFrom.DataSetColumnName, fromClause);
        }
    }
}

using System.Globalization;
using Ralralor.Ma.Model;
using Org.Sdmxsource.Sdmx.Api.Builder;

namespace Ralralor.Ma.PluginAPI.Builder
{
    /// <summary>
    /// Ordered sql builder
    /// </summary>
    /// <seealso cref="Org.Sdmxsource.Sdmx.Api.Builder.IBuilder{System.String,Ralralor.Ma.Model.IDatasetColumnInfo}" />
    public class OrderedDdbSqlBuilder : IDdbSqlBuilder, IBuilder<string, IDatasetColumnInfo>
    {
        /// <summary>
        /// The decorated db SQL builder
        /// </summary>
        private readonly IDdbSqlBuilder _decoratedDdbSqlBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderedDdbSqlBuilder"/> class.
        /// </summary>
        /// <param name="decorateDdbSqlBuilder">The decorated sql builder</param>
        public OrderedDdbSqlBuilder(IDdbSqlBuilder decorateDdbSqlBuilder)
        {
            this._decoratedDdbSqlBuilder = decorateDdbSqlBuilder;
        }

        /// <summary>
        /// Build from the source 'buildFrom'
        /// </summary>
        /// <param name="buildFrom">The object to build from, of type 'source'</param>
        /// <returns>
        /// The product of the builder, of type 'target'
        /// </returns>
        public string Build(IDatasetColumnInfo buildFrom)
        {
            // This is a decorator: it takes the query built by the wrapped builder and adds to its
            // end.
            var sqlQuery = this._decoratedDdbSqlBuilder.Build(buildFrom); 
            // Sorting is on the same column the wrapped query selects, appended as given. For
            // example, "select distinct CODE from T" becomes "select distinct CODE from T order by
            // CODE".
            return string.Format(CultureInfo.InvariantCulture, "{0} order by {1}", sqlQuery, buildFrom.DataSetColumnName);
        }
    }
}

// Stand-in for the maker's data retriever library: retrieval of mapped data as rows.
using Org.Sdmxsource.Sdmx.Api.Model.Data.Query;
using Ralralor.Sri.TabularWriters.Engine;

namespace Ralralor.Quavevio.DataRetriever
{
    public interface IDataRetrieverTabular
    {
        /// <summary>
        /// Writes the data of the query, one column per mapped component and, when
        /// <paramref name="showOriginal"/> is set, one per mapped dataset column after them.
        /// </summary>
        void RetrieveData(IDataQuery query, ITabularWriter writer, bool showOriginal);
    }
}

/*
 * Contract for fetching a dataset's columns by dataset id.
 */
using Ralralor.Ma.Model;

namespace Ralralor.Ma.DataSet.Engine
{
    public interface IColumnRetriever
    {
        DataSetColumnCollection Retrieve(long datasetId);
    }
}

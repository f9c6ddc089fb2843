/*
 * Contract for looking up a column's description source by column id.
 */
namespace Ralralor.Ma.DataSet.Engine
{
    using Ralralor.Ma.Model;

    public interface IDescriptionSourceRetriever
    {
        IDescriptionSource GetDescriptionSource(long columnId);
    }
}

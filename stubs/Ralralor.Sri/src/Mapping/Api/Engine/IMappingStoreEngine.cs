// Stand-in for the maker's mapping API: creation of a mapping store.
using Ralralor.Sri.Mapping.Api.Model;

namespace Ralralor.Sri.Mapping.Api.Engine
{
    /// <summary>
    /// Manages mapping stores.
    /// </summary>
    public interface IMappingStoreEngine
    {
        /// <summary>
        /// Creates the mapping-store schema in the database of the connection string named
        /// <paramref name="storeId"/>, replacing any store there.
        /// </summary>
        IActionResult Initialize(string storeId);
    }
}

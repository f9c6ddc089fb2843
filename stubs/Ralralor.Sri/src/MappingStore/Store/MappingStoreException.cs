// Stand-in for the maker's mapping-store library: the error of a mapping-store operation.
using System;

namespace Ralralor.Sri.MappingStore.Store
{
    /// <summary>
    /// A mapping-store operation that cannot be done, e.g. a structure referencing one the store lacks.
    /// </summary>
    public class MappingStoreException : Exception
    {
        public MappingStoreException(string message)
            : base(message)
        {
        }
    }
}

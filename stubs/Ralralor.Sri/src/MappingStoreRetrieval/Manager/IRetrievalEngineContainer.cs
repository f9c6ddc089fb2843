// Stand-in for the maker's mapping-store library: reading SDMX structures from the mapping store.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Ralralor.Sri.MappingStoreRetrieval.Manager
{
    /// <summary>Builds mutable structures from the store; a stub has no items, components or hierarchies.</summary>
    public interface IRetrievalEngineContainer
    {
        /// <summary>The stored maintainables of the type matching the reference; null parts match anything.</summary>
        IList<IMaintainableMutableObject> Retrieve(SdmxStructureEnumType type, IMaintainableRefObject reference, bool returnLatest, bool returnStub);

        /// <summary>
        /// The stored maintainables that use the referenced one (<paramref name="parents"/>), or that
        /// it uses, directly or not.
        /// </summary>
        IList<IMaintainableMutableObject> RetrieveRelated(IStructureReference reference, bool parents, bool returnStub);
    }
}

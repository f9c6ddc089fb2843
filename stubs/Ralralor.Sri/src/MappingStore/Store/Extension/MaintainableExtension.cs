// Stand-in for the maker's mapping-store library: references to mutable maintainables.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;

namespace Ralralor.Sri.MappingStore.Store.Extension
{
    public static class MaintainableExtension
    {
        /// <summary>The reference to the maintainable: its type, agency, id and version.</summary>
        public static IStructureReference AsReference(this IMaintainableMutableObject maintainable)
        {
            return new StructureReferenceImpl(maintainable.AgencyId, maintainable.Id, maintainable.Version, maintainable.StructureType.EnumType);
        }
    }
}

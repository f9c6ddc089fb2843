// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.Api.Manager.Persist
{
    /// <summary>Saves and deletes SDMX structures in a store.</summary>
    public interface IStructurePersistenceManager
    {
        void SaveStructures(ISdmxObjects sdmxObjects);

        void SaveStructure(IMaintainableObject maintainable);

        void DeleteStructures(ISdmxObjects sdmxObjects);

        void DeleteStructure(IMaintainableObject maintainable);
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Objects;

namespace Org.Sdmxsource.Sdmx.Api.Model
{
    /// <summary>The structures read from a structure message.</summary>
    public interface IStructureWorkspace
    {
        ISdmxObjects GetStructureObjects(bool resolveReferences);
    }
}

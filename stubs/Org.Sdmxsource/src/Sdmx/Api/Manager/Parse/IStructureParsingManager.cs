// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model;
using Org.Sdmxsource.Sdmx.Api.Util;

namespace Org.Sdmxsource.Sdmx.Api.Manager.Parse
{
    public interface IStructureParsingManager
    {
        IStructureWorkspace ParseStructures(IReadableDataLocation dataLocation);
    }
}

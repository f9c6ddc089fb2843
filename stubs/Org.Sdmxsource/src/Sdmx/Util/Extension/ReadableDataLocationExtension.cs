// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Manager.Parse;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Util;

namespace Org.Sdmxsource.Sdmx.Util.Extension
{
    public static class ReadableDataLocationExtension
    {
        /// <summary>Parses the structure message at the location.</summary>
        public static ISdmxObjects GetSdmxObjects(this IReadableDataLocation dataLocation, IStructureParsingManager parsingManager)
        {
            return parsingManager.ParseStructures(dataLocation).GetStructureObjects(false);
        }
    }
}

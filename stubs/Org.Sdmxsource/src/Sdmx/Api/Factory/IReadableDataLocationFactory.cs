// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.IO;
using Org.Sdmxsource.Sdmx.Api.Util;

namespace Org.Sdmxsource.Sdmx.Api.Factory
{
    public interface IReadableDataLocationFactory
    {
        IReadableDataLocation GetReadableDataLocation(Stream inputStream);
    }
}

// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.IO;

namespace Org.Sdmxsource.Sdmx.Api.Util
{
    /// <summary>A place SDMX data can be read from, any number of times.</summary>
    public interface IReadableDataLocation : IDisposable
    {
        /// <summary>Gets a new stream from the start; the caller closes it.</summary>
        Stream InputStream { get; }
    }
}

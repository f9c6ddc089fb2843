// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.IO;
using Org.Sdmxsource.Sdmx.Api.Factory;
using Org.Sdmxsource.Sdmx.Api.Util;

namespace Org.Sdmxsource.Util.Io
{
    /// <summary>A file to read; nothing is held open between reads.</summary>
    public class FileReadableDataLocation : IReadableDataLocation
    {
        private readonly string _fileName;

        public FileReadableDataLocation(string fileName)
        {
            this._fileName = fileName;
        }

        public Stream InputStream
        {
            get { return File.OpenRead(this._fileName); }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Bytes kept in memory.</summary>
    internal class MemoryReadableLocation : IReadableDataLocation
    {
        private readonly byte[] _bytes;

        public MemoryReadableLocation(byte[] bytes)
        {
            this._bytes = bytes;
        }

        public Stream InputStream
        {
            get { return new MemoryStream(this._bytes, false); }
        }

        public void Dispose()
        {
        }
    }

    public class ReadableDataLocationFactory : IReadableDataLocationFactory
    {
        /// <summary>Reads the stream to its end into memory, so the location outlives the stream.</summary>
        public IReadableDataLocation GetReadableDataLocation(Stream inputStream)
        {
            using (var memory = new MemoryStream())
            {
                inputStream.CopyTo(memory);
                return new MemoryReadableLocation(memory.ToArray());
            }
        }
    }
}

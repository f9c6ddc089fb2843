namespace Ralralor.Quavevio.PagedDataView
{
    using System.IO;

    /// <summary>
    /// A temporary file that one writer fills and readers read back; deleted on dispose.
    /// </summary>
    public class TemporaryFileManager : TemporaryManagerBase
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="TemporaryFileManager"/> class.
        /// </summary>
        /// <param name="extension">The file extension.</param>
        public TemporaryFileManager(string extension)
            : base(extension)
        {
        }

        /// <summary>
        /// Creates a writer that empties the file first.
        /// </summary>
        /// <returns>The writer; the caller disposes it.</returns>
        public BinaryWriter CreateWriter()
        {
            return new BinaryWriter(new FileStream(this.FileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete));
        }

        /// <summary>
        /// Creates a reader of the file.
        /// </summary>
        /// <returns>The reader; the caller disposes it.</returns>
        public BinaryReader CreateReader()
        {
            return new BinaryReader(new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
        }
    }
}

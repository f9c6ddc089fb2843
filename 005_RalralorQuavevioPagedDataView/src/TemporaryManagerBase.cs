namespace Ralralor.Quavevio.PagedDataView
{
    using System;
    using System.IO;

    /// <summary>
    /// Base class for file management
    /// </summary>
    public class TemporaryManagerBase : IDisposable
    {
        #region Fields

        /// <summary>
        /// The temporary file name
        /// </summary>
        private readonly string _fileName;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initialises a new instance of the <see cref="TemporaryManagerBase"/> class.
        /// </summary>
        /// <param name="extension">
        /// The file extension.
        /// </param>
        public TemporaryManagerBase(string extension)
        {
            // Only the name is chosen here; the file itself is not created by this class.
            this._fileName = GetTempFile(extension);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the temporary file name
        /// </summary>
        public string FileName
        {
            get
            {
                return this._fileName;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// <see cref="IDisposable.Dispose()"/>
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// <see cref="IDisposable.Dispose()"/>
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Runs on both dispose paths. File.Delete does nothing when the file does not exist,
            // but throws if the file is still open.
            File.Delete(this._fileName);
        }

        /// <summary>
        /// Gets a temporary file name
        /// </summary>
        /// <returns>
        /// A full temporary file name.
        /// </returns>
        private static string GetTempFile(string extension)
        {
            // The extension is appended as given after a random name, so it must include its own
            // leading dot.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + extension;
            // Names are drawn again until one not already in the temp folder is found.
            while (File.Exists(path))
            {
                path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + extension;
            }

            return path;
        }

        #endregion
    }
}

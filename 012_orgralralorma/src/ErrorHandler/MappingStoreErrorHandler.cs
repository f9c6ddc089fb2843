using System;
using System.Windows.Forms;
using log4net;

namespace org.ralralor.ma.ErrorHandler
{
    /// <summary>
    /// Reports a failed connection to the mapping store.
    /// </summary>
    public class MappingStoreErrorHandler
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(MappingStoreErrorHandler));

        /// <summary>
        /// Logs the error and tells the user that the mapping store must be chosen again.
        /// </summary>
        public void HandleError(Exception exception)
        {
            _log.Error("Could not connect to the Mapping Store", exception);
            MessageBox.Show(
                "Could not connect to the Mapping Store. The error was:\r\n" + exception.Message + "\r\nPlease check the Mapping Store connection.",
                "Mapping Store connection error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
    }
}

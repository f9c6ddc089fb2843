namespace Ralralor.Ma.Helpers
{
    using System;
    using System.Globalization;

    using log4net;

    /// <summary>
    /// Logging shortcuts.
    /// </summary>
    public static class LogHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LogHelper));

        /// <summary>
        /// Logs an exception as an error.
        /// </summary>
        /// <param name="ex">The exception.</param>
        public static void Write(Exception ex)
        {
            Log.Error(ex.Message, ex);
        }

        /// <summary>
        /// Logs a formatted debug message.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        public static void WriteLine(string format, params object[] args)
        {
            Log.DebugFormat(CultureInfo.InvariantCulture, format, args);
        }
    }
}

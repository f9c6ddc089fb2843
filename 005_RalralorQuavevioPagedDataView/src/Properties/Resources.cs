/*
 * Holds the paged data view's messages as fixed English strings behind static properties, so each
 * read returns the same literal.
 */
namespace Ralralor.Quavevio.PagedDataView.Properties
{
    /// <summary>
    /// The messages of the paged data view.
    /// </summary>
    internal static class Resources
    {
        internal static string ErrorInvalidRow
        {
            get { return "Invalid row. The row must be between 0 and the row count: "; }
        }

        internal static string ErrorRecordCountNegative
        {
            get { return "The record count cannot be negative."; }
        }

        /// <summary>
        /// Composite format string: {0} must be filled through string.Format with one argument.
        /// </summary>
        internal static string InfoRowCountElapsedTime0
        {
            get { return "Row count retrieved in {0}"; }
        }
    }
}

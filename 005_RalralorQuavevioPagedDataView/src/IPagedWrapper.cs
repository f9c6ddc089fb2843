namespace Ralralor.Quavevio.PagedDataView
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A paged, asynchronously filled source of rows for <see cref="PagedListView"/> and <see cref="SdmxDataGridViewUC"/>.
    /// </summary>
    public interface IPagedWrapper : IDisposable
    {
        /// <summary>
        /// Raised when new values have been fetched.
        /// </summary>
        event EventHandler NewValueEvent;

        /// <summary>
        /// Gets the column names.
        /// </summary>
        IList<string> Columns { get; }

        /// <summary>
        /// Gets the number of columns.
        /// </summary>
        int FieldCount { get; }

        /// <summary>
        /// Gets the number of rows.
        /// </summary>
        long RowCount { get; }

        /// <summary>
        /// Gets the row values, or null while the row is still being fetched.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>The row values or null.</returns>
        string[] GetAsync(int row);

        /// <summary>
        /// Gets the name of a column.
        /// </summary>
        /// <param name="col">The column index.</param>
        /// <returns>The column name.</returns>
        string GetName(int col);

        /// <summary>
        /// Gets a value.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="col">The column index.</param>
        /// <returns>The value.</returns>
        string GetRecord(int row, int col);

        /// <summary>
        /// Gets the values of a row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>The values.</returns>
        string[] GetRecord(int row);
    }
}

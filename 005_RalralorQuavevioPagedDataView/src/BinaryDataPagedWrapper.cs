namespace Ralralor.Quavevio.PagedDataView
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Reads rows back from the binary file that Ralralor.Sri.TabularWriters.Engine.BinaryTabularWriter
    /// writes: the column count (Int32) and names, then per record one string per column. The
    /// index holds the offset of each record.
    /// </summary>
    public class BinaryDataPagedWrapper : PagedWrapperBase
    {
        /// <summary>
        /// The reader of the file, shared by the page reads.
        /// </summary>
        private readonly BinaryReader _reader;

        /// <summary>
        /// The offset of each record.
        /// </summary>
        private readonly IList<long> _index;

        /// <summary>
        /// Initialises a new instance of the <see cref="BinaryDataPagedWrapper"/> class.
        /// </summary>
        /// <param name="rowCount">The number of records.</param>
        /// <param name="reader">The reader of the file; disposed with this instance.</param>
        /// <param name="index">The offset of each record.</param>
        public BinaryDataPagedWrapper(int rowCount, BinaryReader reader, IList<long> index)
            : base(rowCount, ReadColumns(reader))
        {
            this._reader = reader;
            this._index = index;
            this.MaxPage = PageSize;
            for (int i = 0; i < this.Columns.Count; i++)
            {
                this.ColumnNameIndexMap[this.Columns[i]] = i;
            }
        }

        /// <summary>
        /// Gets the first row of the page holding the row.
        /// </summary>
        protected override int GetFirstRow(int row)
        {
            return row - (row % this.MaxPage);
        }

        /// <summary>
        /// Reads the page holding the row into the cache.
        /// </summary>
        protected override string[] GetPage(TableCache tableCache, int row)
        {
            int first = this.GetFirstRow(row);
            int count = (int)Math.Min(this.MaxPage, this.RowCount - first);
            lock (this._reader)
            {
                this._reader.BaseStream.Position = this._index[first];
                for (int i = 0; i < count; i++)
                {
                    var values = new string[this.FieldCount];
                    for (int j = 0; j < values.Length; j++)
                    {
                        values[j] = this._reader.ReadString();
                    }

                    lock (tableCache.SyncObj)
                    {
                        tableCache.Table[i] = values;
                    }
                }
            }

            lock (tableCache.SyncObj)
            {
                return tableCache.GetRow(row);
            }
        }

        /// <summary>
        /// Waits for the page reads, then closes the reader.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this._reader.Dispose();
            }
        }

        /// <summary>
        /// Reads the column names at the start of the file.
        /// </summary>
        private static IEnumerable<string> ReadColumns(BinaryReader reader)
        {
            reader.BaseStream.Position = 0;
            var columns = new string[reader.ReadInt32()];
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i] = reader.ReadString();
            }

            return columns;
        }
    }
}

// Stand-in for the maker's tabular-writer library: BinaryTabularWriter.
using System.Collections.Generic;
using System.IO;

namespace Ralralor.Sri.TabularWriters.Engine
{
    /// <summary>
    /// Writes rows to a binary stream: the column count (Int32) and names, then per record one
    /// string per column (null as empty). The offset of each record is added to the index.
    /// Ralralor.Quavevio.PagedDataView.BinaryDataPagedWrapper reads this format.
    /// </summary>
    public class BinaryTabularWriter : ITabularWriter
    {
        private readonly BinaryWriter _writer;

        private readonly IList<long> _index;

        public BinaryTabularWriter(BinaryWriter writer, IList<long> index)
        {
            this._writer = writer;
            this._index = index;
        }

        public long TotalRecordsWritten { get; private set; }

        public void WriteColumns(IList<string> names)
        {
            this._writer.Write(names.Count);
            foreach (var name in names)
            {
                this._writer.Write(name);
            }
        }

        public void WriteRecord(IList<string> values)
        {
            // BaseStream flushes the writer first, so Position is where the record starts.
            this._index.Add(this._writer.BaseStream.Position);
            foreach (var value in values)
            {
                this._writer.Write(value ?? string.Empty);
            }

            this.TotalRecordsWritten++;
        }

        /// <summary>Flushes the writer; its owner closes it.</summary>
        public void Dispose()
        {
            this._writer.Flush();
        }
    }
}

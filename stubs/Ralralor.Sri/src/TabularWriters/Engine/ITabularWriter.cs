// Stand-in for the maker's tabular-writer library: a writer of rows of named columns.
using System;
using System.Collections.Generic;

namespace Ralralor.Sri.TabularWriters.Engine
{
    public interface ITabularWriter : IDisposable
    {
        long TotalRecordsWritten { get; }

        /// <summary>Writes the column names; once, before any record.</summary>
        void WriteColumns(IList<string> names);

        /// <summary>Writes one record, a value (or null) per column.</summary>
        void WriteRecord(IList<string> values);
    }
}

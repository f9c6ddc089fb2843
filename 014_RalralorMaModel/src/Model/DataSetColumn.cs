namespace Ralralor.Ma.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A DATASET_COLUMN of a mapping-store dataset, with its local codes and its place in a
    /// transcoding table.
    /// </summary>
    public class DataSetColumn
    {
        private readonly LocalCodeMap _codeMap = new LocalCodeMap();

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSetColumn"/> class.
        /// </summary>
        /// <param name="datasetColumnId">The COL_ID.</param>
        /// <param name="name">The column name.</param>
        public DataSetColumn(long datasetColumnId, string name)
        {
            this.DatasetColumnId = datasetColumnId;
            this.Name = name;
        }

        /// <summary>Gets the COL_ID.</summary>
        public long DatasetColumnId { get; private set; }

        /// <summary>Gets the column name.</summary>
        public string Name { get; private set; }

        /// <summary>Gets or sets when the local codes were last synchronised (LASTRETRIEVAL).</summary>
        public DateTime? LastRetrieval { get; set; }

        /// <summary>Gets the local codes keyed by code.</summary>
        public LocalCodeMap CodeMap
        {
            get { return this._codeMap; }
        }

        /// <summary>Gets or sets the ordinal of the code cell in the transcoding table.</summary>
        public int Position { get; set; }

        /// <summary>
        /// Gets the ordinal of the local code id cell, which the table builders put right after
        /// the code cell.
        /// </summary>
        public int PositionPk
        {
            get { return this.Position + 1; }
        }

        /// <summary>
        /// Gets the index of this column among the local columns: each takes a code and an id
        /// cell in the transcoding table, and a grid shows them first, one grid column each.
        /// </summary>
        public int ColumnOrdinal
        {
            get { return this.Position / 2; }
        }

        /// <summary>
        /// Adds the codes the validator accepts to <see cref="CodeMap"/>; codes already there are
        /// kept.
        /// </summary>
        /// <param name="codes">The raw values read from the dissemination database.</param>
        /// <param name="validator">Rejects unusable values and records why.</param>
        public void Import(IEnumerable<object> codes, LocalCodeValidator validator)
        {
            foreach (var value in codes)
            {
                if (validator.IsValidLocalCode(value))
                {
                    var code = Convert.ToString(value);
                    if (!this._codeMap.ContainsKey(code))
                    {
                        this._codeMap.Add(code, new LocalColumnCode(this.DatasetColumnId, code));
                    }
                }
            }
        }
    }
}

namespace Ralralor.Ma.Model
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Dataset columns, looked up by COL_ID (a <c>long</c> index) or by position (an <c>int</c>
    /// index).
    /// </summary>
    public class DataSetColumnCollection : KeyedCollection<long, DataSetColumn>
    {
        /// <summary>
        /// Gets the column at the given position. Without it an <c>int</c> index would bind to
        /// the COL_ID indexer.
        /// </summary>
        /// <param name="index">The zero-based position.</param>
        /// <returns>The column.</returns>
        public new DataSetColumn this[int index]
        {
            get { return this.Items[index]; }
        }

        /// <summary>
        /// Adds to each column's code map the codes and descriptions returned for it.
        /// </summary>
        /// <param name="getCodes">Returns the codes with descriptions of a column.</param>
        public void UpdateFromLocalCodeList(Func<DataSetColumn, LocalCodesList> getCodes)
        {
            foreach (var column in this)
            {
                foreach (var localCode in getCodes(column).Codes)
                {
                    LocalColumnCode code;
                    if (!column.CodeMap.TryGetValue(localCode.Code, out code))
                    {
                        code = new LocalColumnCode(column.DatasetColumnId, localCode.Code);
                        column.CodeMap.Add(localCode.Code, code);
                    }

                    if (string.IsNullOrEmpty(localCode.Description))
                    {
                        continue;
                    }

                    // Only the first description is replaced; a code without one gets it in English.
                    if (code.Descriptions.Count > 0)
                    {
                        code.Descriptions[0].Text = localCode.Description;
                    }
                    else
                    {
                        code.Descriptions.Add(new LocalisedDescription { Language = "en", Text = localCode.Description });
                    }
                }
            }
        }

        /// <summary>
        /// Returns the COL_ID of a column.
        /// </summary>
        /// <param name="item">The column.</param>
        /// <returns>The key.</returns>
        protected override long GetKeyForItem(DataSetColumn item)
        {
            return item.DatasetColumnId;
        }
    }
}

namespace Ralralor.Ma.Model
{
    /// <summary>
    /// The description source of a dataset column.
    /// </summary>
    public class DescriptionSource : IDescriptionSource, IDatasetColumnInfo
    {
        /// <summary>Gets or sets the COL_ID of the described column.</summary>
        public long ColumnId { get; set; }

        /// <summary>Gets or sets the column name.</summary>
        public string DataSetColumnName { get; set; }

        /// <summary>Gets or sets the table name or query of the column.</summary>
        public string DataSetTableName { get; set; }

        /// <summary>Gets or sets the description table.</summary>
        public string DescriptionTableName { get; set; }

        /// <summary>Gets or sets the field of the description table holding the codes.</summary>
        public string RelatedFieldName { get; set; }

        /// <summary>Gets or sets the field of the description table holding the descriptions.</summary>
        public string DescriptionFieldName { get; set; }
    }
}

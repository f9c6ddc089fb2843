namespace Ralralor.Ma.Model
{
    /// <summary>
    /// Where the descriptions of a column's codes come from (a DESC_SOURCE row): a table, its
    /// field holding the codes and its field holding the descriptions.
    /// </summary>
    public interface IDescriptionSource
    {
        /// <summary>Gets the COL_ID of the described column.</summary>
        long ColumnId { get; }

        /// <summary>Gets or sets the description table.</summary>
        string DescriptionTableName { get; set; }

        /// <summary>Gets or sets the field of the description table holding the codes.</summary>
        string RelatedFieldName { get; set; }

        /// <summary>Gets or sets the field of the description table holding the descriptions.</summary>
        string DescriptionFieldName { get; set; }
    }
}

namespace Ralralor.Ma.Model
{
    /// <summary>
    /// A column of a dissemination-database table or query.
    /// </summary>
    public interface IDatasetColumnInfo
    {
        /// <summary>Gets the column name.</summary>
        string DataSetColumnName { get; }

        /// <summary>Gets the table name or the query.</summary>
        string DataSetTableName { get; }
    }
}

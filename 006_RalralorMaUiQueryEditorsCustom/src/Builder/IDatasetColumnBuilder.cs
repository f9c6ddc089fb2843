namespace Ralralor.Ma.Ui.QueryEditors.Custom.Builder
{
    using System.Collections.Generic;

    /// <summary>
    /// Gives the dataset column names of a SQL query.
    /// </summary>
    public interface IDatasetColumnBuilder
    {
        IEnumerable<string> Build(string query);
    }
}

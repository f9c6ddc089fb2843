namespace Ralralor.Ma.Transcoding.Builder
{
    using Ralralor.Ma.Model;

    /// <summary>
    /// Defines a DataTable builder 
    /// </summary>
    public interface ITranscodingTableInfoBuilder
    {
        /// <summary>
        /// Builds a <see cref="System.Data.DataTable"/>
        /// </summary>
        /// <param name="columns">
        /// The dataset columns.
        /// </param>
        /// <param name="components">
        /// The components.
        /// </param>
        /// <param name="componentMapping">
        /// The component Mapping.
        /// </param>
        /// <returns>
        /// the tableInfo
        /// </returns>
        TranscodingTableInfo Build(DataSetColumnCollection columns, DsdComponentCollection components, Mapping componentMapping);
    }
}

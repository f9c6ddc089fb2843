using Ralralor.Ma.PluginAPI.Model;

namespace Ralralor.Ma.PluginAPI.Factory
{
    /// <summary>
    /// Interface for Query editor factory
    /// </summary>
    public interface IQueryEditorFactory
    {
        /// <summary>
        /// Gets the query editor.
        /// </summary>
        /// <param name="databaseType">Type of the database.</param>
        /// <returns>The suitable query editor</returns>
        IQueryEditor GetQueryEditor(string databaseType);

        /// <summary>
        /// Gets the query editor.
        /// </summary>
        /// <returns>The selected query editor</returns>
        IQueryEditor GetQueryEditor();
    }
}

using System.Collections.Generic;
using Ralralor.Ma.PluginAPI.Model;

namespace Ralralor.Ma.PluginAPI.Manager
{
    /// <summary>
    /// Interface to for the Query Editor Manager.
    /// Query Editor Manger handles all registered query editor assemblies.
    /// </summary>
    public interface IQueryEditorManager
    {
        /// <summary>
        /// Gets the query editor.
        /// </summary>
        /// <param name="editorType">Type of the editor.</param>
        /// <returns>the <see cref="IQueryEditor"/> with the specified name.</returns>
        IQueryEditor GetQueryEditor(string editorType);

        /// <summary>
        /// Gets the query editors.
        /// </summary>
        /// <param name="databaseType">Type of the database.</param>
        /// <returns>a list of the regsitered <see cref="IQueryEditor"/> supporting the specified database type</returns>
        IList<IQueryEditor> GetQueryEditors(string databaseType);

        /// <summary>
        /// Gets the query editors.
        /// </summary>
        /// <returns>a list of the regsitered <see cref="IQueryEditor"/></returns>
        IList<IQueryEditor> GetQueryEditors();
    }
}

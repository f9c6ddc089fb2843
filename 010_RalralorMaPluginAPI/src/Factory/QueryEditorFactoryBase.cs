using Ralralor.Ma.PluginAPI.Model;

namespace Ralralor.Ma.PluginAPI.Factory
{
    /// <summary>
    /// A factory that hands out the one query editor it is given.
    /// </summary>
    public abstract class QueryEditorFactoryBase : IQueryEditorFactory
    {
        /// <summary>
        /// The query editor.
        /// </summary>
        private readonly IQueryEditor _queryEditor;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryEditorFactoryBase"/> class.
        /// </summary>
        /// <param name="queryEditor">The query editor.</param>
        protected QueryEditorFactoryBase(IQueryEditor queryEditor)
        {
            this._queryEditor = queryEditor;
        }

        /// <summary>
        /// Gets the query editor if it supports the database type.
        /// </summary>
        /// <param name="databaseType">Type of the database, a DDB provider name.</param>
        /// <returns>The query editor, or null.</returns>
        public IQueryEditor GetQueryEditor(string databaseType)
        {
            return this._queryEditor.SupportedDdbProvidersList.Contains(databaseType) ? this._queryEditor : null;
        }

        /// <summary>
        /// Gets the query editor.
        /// </summary>
        /// <returns>The query editor.</returns>
        public IQueryEditor GetQueryEditor()
        {
            return this._queryEditor;
        }
    }
}

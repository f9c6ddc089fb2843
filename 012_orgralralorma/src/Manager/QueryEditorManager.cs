using System.Collections.Generic;
using System.Linq;
using Ralralor.Ma.PluginAPI.Factory;
using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Ma.PluginAPI.Model;

namespace org.ralralor.ma.Manager
{
    /// <summary>
    /// The query editors of the query editor plug-ins, after the pattern of <see cref="DdbProviderManager"/>.
    /// </summary>
    public class QueryEditorManager : IQueryEditorManager
    {
        private readonly PluginManager _pluginManager = new PluginManager();

        /// <summary>
        /// Gets the editor whose type name (its ToString(), as kept in DATASET.EDITOR_TYPE) is given, or null.
        /// </summary>
        public IQueryEditor GetQueryEditor(string editorType)
        {
            return this.GetQueryEditors().FirstOrDefault(editor => editor.ToString() == editorType);
        }

        /// <summary>
        /// Gets the editors that support the DDB provider.
        /// </summary>
        public IList<IQueryEditor> GetQueryEditors(string databaseType)
        {
            return this.Factories.Select(factory => factory.GetQueryEditor(databaseType)).Where(editor => editor != null).ToList();
        }

        /// <summary>
        /// Gets every editor.
        /// </summary>
        public IList<IQueryEditor> GetQueryEditors()
        {
            return this.Factories.Select(factory => factory.GetQueryEditor()).ToList();
        }

        private IEnumerable<IQueryEditorFactory> Factories
        {
            get
            {
                return this._pluginManager.GetInstanceAll<IQueryEditorFactory>();
            }
        }
    }
}

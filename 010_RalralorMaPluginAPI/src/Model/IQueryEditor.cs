using System.Collections.Generic;
using Ralralor.Ma.PluginAPI.UI;

namespace Ralralor.Ma.PluginAPI.Model
{
    /// <summary>
    /// Interface for registering a QueryEditor in the in Provider Manager
    /// </summary>
    public interface IQueryEditor
    {
        /// <summary>
        /// Gets the name of this query editor. Its expected to return the database type that the editor is compatible with '{DatabaseType}Editor'.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the list of supported DDB provides.
        /// </summary>
        /// <value>
        /// The ddb providers.
        /// </value>
        IList<string> SupportedDdbProvidersList { get; }

        /// <summary>
        /// Creates the <see cref="BaseQueryControl"/> as defined by the inheriting <see cref="IQueryEditor"/> class.
        /// </summary>
        /// <returns>New instance of the query control</returns>
        BaseQueryControl CreateBaseQueryControl();
    }
}

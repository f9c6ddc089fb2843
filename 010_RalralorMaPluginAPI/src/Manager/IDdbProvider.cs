using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Ma.Ui.PreviewQuery;
using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.PluginAPI.UI;

namespace Ralralor.Ma.PluginAPI.Manager
{
    /// <summary>
    /// Interface for DDB plugin data source providers
    /// </summary>
    public interface IDdbProvider
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name of the provider.
        /// </value>
        string Name { get; }

        /// <summary>
        /// Gets a value indicating whether [parameters are read only].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [parameters are read only]; otherwise, <c>false</c>.
        /// </value>
        bool ParametersAreReadOnly { get; }

        /// <summary>
        /// Gets a value indicating whether [show description association].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show description association]; otherwise, <c>false</c>.
        /// </value>
        bool ShowDescriptionAssociation { get; }

        /// <summary>
        /// Creates the connection parameters. The simple OLE DB database connection parameters.
        /// </summary>
        /// <returns>
        /// The new created parameter form.
        /// </returns>
        IConnectionParameters CreateConnectionParameters();

        /// <summary>
        /// Gets an instance of a LocalDatabaseController for a Local SQL Database.<br/>
        /// </summary>
        /// <param name="settings">the connection settings</param>
        /// <returns>An instance of a LocalDatabaseController for a Local SQL Database.</returns>
        ILocalDatabaseController GetLocalDatabaseController(Database settings);

        /// <summary>
        /// Gets the query test.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <returns>The query test window</returns>
        IQueryTest GetQueryTest(Database database);
    }
}

using System;
using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.PluginAPI.Engine;
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Ma.Ui.PreviewQuery;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.PluginAPI.Manager
{
    /// <summary>
    /// The provider that the DDB plug-ins decorate: works on any ADO.NET database with plain SQL.
    /// It has no connection form of its own; each plug-in gives one.
    /// </summary>
    public class DefaultDdbProvider : IDdbProvider
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get { return "Default"; }
        }

        /// <summary>
        /// Gets a value indicating whether the connection parameters are read only.
        /// </summary>
        public bool ParametersAreReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether a description source can be associated with a column.
        /// </summary>
        public bool ShowDescriptionAssociation
        {
            get { return true; }
        }

        /// <summary>
        /// Not supported: the plug-ins give the connection form.
        /// </summary>
        /// <returns>Never returns.</returns>
        public IConnectionParameters CreateConnectionParameters()
        {
            throw new NotSupportedException("The default DDB provider has no connection form; a DDB plug-in provides it.");
        }

        /// <summary>
        /// Gets a controller reading codes and descriptions with plain SQL.
        /// </summary>
        /// <param name="settings">The dissemination database.</param>
        /// <returns>The controller.</returns>
        public ILocalDatabaseController GetLocalDatabaseController(Database settings)
        {
            return new LocalDatabaseController(settings, new DdbDescriptionRetrievalEngine(settings), new DdbLocalCodeRetrieval(settings));
        }

        /// <summary>
        /// Gets the query preview window.
        /// </summary>
        /// <param name="database">The dissemination database.</param>
        /// <returns>The window.</returns>
        public IQueryTest GetQueryTest(Database database)
        {
            return new QueryTest(database);
        }
    }
}

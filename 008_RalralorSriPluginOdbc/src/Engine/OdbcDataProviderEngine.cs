using Ralralor.Sri.Mapping.Api.Builder;
using Ralralor.Sri.Mapping.Api.Engine;

namespace Ralralor.Sri.Plugin.Odbc.Engine
{
    using Ralralor.Sri.Plugin.Odbc.Builder;

    /// <summary>
    /// The base implementation of <see cref="IDatabaseProviderEngine"/>
    /// </summary>
    internal class OdbcDataProviderEngine : IDatabaseProviderEngine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OdbcDataProviderEngine"/> class.
        /// </summary>
        /// <param name="odbcDriverRetriever"></param>
        public OdbcDataProviderEngine(OdbcDriverRetriever odbcDriverRetriever)
        {
            _browser = new OdbcSchemaBrowser();
            // The settings builder gets the same provider name this engine reports. It uses that
            // name to look up its DbProviderFactories entry, so changing _providerName changes how
            // connection strings are parsed and built.
            _settingsBuilder = new OdbcSettingsBuilder(odbcDriverRetriever, _providerName);
        }

        /// <summary>
        /// The name
        /// </summary>
        private static readonly string _name = "Odbc";

        /// <summary>
        /// The provider name
        /// </summary>
        private static readonly string _providerName = "System.Data.Odbc";

        /// <summary>
        /// The browser
        /// </summary>
        private IDatabaseSchemaBrowser _browser;

        /// <summary>
        /// The settings builder
        /// </summary>
        private IConnectionSettingsBuilder _settingsBuilder;

        /// <summary>
        /// Gets the name of the engine. eg. "Ralralor.Sri.Mapping.SqlServer"
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Gets the name of the provider used e.g. "System.Data.SqlClient"
        /// </summary>
        public string ProviderName
        {
            get
            {
                return _providerName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the database specific connection string parameter names are read only. e.g. SQLClient
        /// </summary>
        public bool ParametersAreReadOnly
        {
            get
            {
                // False means the connection string parameter names are not fixed, so the caller
                // may edit the keys as well as the values.
                return false;
            }
        }


        public bool ShowDescriptionAssociation => true;

        /// <summary>
        /// Gets the browser.
        /// </summary>
        /// <value>
        /// The database schema browser
        /// </value>
        public IDatabaseSchemaBrowser Browser
        {
            get
            {
                return _browser;
            }
        }

        /// <summary>
        /// Gets the settings builder.
        /// </summary>
        /// <value>
        /// The settings builder.
        /// </value>
        public IConnectionSettingsBuilder SettingsBuilder
        {
            get
            {
                return this._settingsBuilder;
            }
        }
    }
}

using System.Data.Common;
using System.Windows.Forms;

using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

using log4net;

namespace Ralralor.Ma.SqlServerDdbPlugin
{
    /// <summary>
    /// The sqlserver ddb provider.
    /// </summary>
    public class SqlServerDdbProvider : AbstractDdbProvider
    {
        /// <summary>
        /// Everything not overridden in this class is handled by the DefaultDdbProvider passed to
        /// the base.
        /// </summary>
        public SqlServerDdbProvider()
            : base(new DefaultDdbProvider())
        {
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get
            {
                // Keep this identical to the "SqlServer" literal passed to
                // DatabaseType.GetProviderName in the connection form.
                return "SqlServer";
            }
        }

        /// <summary>
        /// Creates the connection parameters.
        /// </summary>
        /// <returns>
        /// The <see cref="IConnectionParameters"/>.
        /// </returns>
        public override IConnectionParameters CreateConnectionParameters()
        {
            return new SQLServerConnectionParametersUC();
        }

        /// <summary>
        /// Gets the local database controller.
        /// </summary>
        /// <param name="settings">
        /// The settings.
        /// </param>
        /// <returns>
        /// The <see cref="ILocalDatabaseController"/>.
        /// </returns>
        public override ILocalDatabaseController GetLocalDatabaseController(Database settings)
        {
            // The base provider's controller is handed in, so this controller only has to override
            // table listing.
            return new SqlServerLocalDatabaseController(settings, base.GetLocalDatabaseController(settings));
        }
    }
}

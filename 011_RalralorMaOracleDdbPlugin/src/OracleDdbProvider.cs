/*
 * Supplies the Oracle provider. Its connection editor is a selector offering three editors: Easy
 * Connect, TNS alias and connection descriptor. Before a connection row is loaded with no type
 * chosen yet, the entity's data source is classified so the matching editor's name is selected.
 * DataSourceParser returns EasyConnect for blank or host[:port]/service text,
 * ConnectionDescription for text that starts with "(DESCRIPTION" once whitespace is removed, and
 * TnsAlias otherwise. Local database access is wrapped in OracleLocalDatabaseController, which
 * lists tables and views and reads column schemas through its own connections.
 */
using Ralralor.Ma.OracleDdbPlugin.Extension;
using Ralralor.Ma.OracleDdbPlugin.UI;
using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Quavevio.UI.DBConnectionDialog.Constant;
using Ralralor.Quavevio.UI.DBConnectionDialog.Extension;

// ReSharper disable once CheckNamespace
namespace Ralralor.Ma.OracleDdbPlugin
{
    public class OracleDdbProvider : AbstractDdbProvider
    {
        #region Fields

        /// <summary>
        /// Shared by every selector this provider creates; the parser keeps no instance state, only
        /// a static regex.
        /// </summary>
        private readonly DataSourceParser _dataSourceParser;

        #endregion Fields

        #region Constructors

        public OracleDdbProvider()
            : base(new DefaultDdbProvider())
        {
            _dataSourceParser = new DataSourceParser();
        }

        #endregion Constructors

        #region Properties

        public override string Name => "Oracle";

        #endregion Properties

        #region Public Methods and Operators

        public override IConnectionParameters CreateConnectionParameters()
        {
            ComboBoxConnectionParametersUC parametersUc = new ComboBoxConnectionParametersUC();
            // A type that is already chosen is left alone. Otherwise the detected type's name is
            // set; for example, " ( DESCRIPTION =..." selects ConnectionDescription.
            parametersUc.BeforeLoadConnectionRow += (source, table) =>
                                                          {
                                                              ComboBoxConnectionParametersUC uc = (ComboBoxConnectionParametersUC)source;
                                                              if (string.IsNullOrWhiteSpace(uc.CurrentConnectionType))
                                                              {
                                                                  string dataSource = table.ConnectionEntity.GetDataSource();
                                                                  OracleConnectionType type = _dataSourceParser.GetConnectionType(dataSource);
                                                                  uc.CurrentConnectionType = type.GetName();
                                                              }
                                                          };
            // Entry names come from GetName on the same enum values the handler converts, so the
            // handler sets one of these three strings.
            parametersUc.Add(
                new ConnectionParameterValueObject(
                    new OracleConnectionParametersUC(),
                    OracleConnectionType.EasyConnect.GetName()));
            parametersUc.Add(
                new ConnectionParameterValueObject(
                    new TnsOracleConnectionParametersUC(),
                    OracleConnectionType.TnsAlias.GetName()));
            parametersUc.Add(
                new ConnectionParameterValueObject(
                    new DecsriptorOracleConnectionParametersUC(),
                    OracleConnectionType.ConnectionDescription.GetName()));
            return parametersUc;
        }

        /// <summary>
        /// The base provider's controller becomes the inner controller, and settings is used for
        /// the Oracle controller's own schema and table queries.
        /// </summary>
        public override ILocalDatabaseController GetLocalDatabaseController(Database settings)
        {
            return new OracleLocalDatabaseController(settings, base.GetLocalDatabaseController(settings));
        }

        #endregion Public Methods and Operators
    }
}

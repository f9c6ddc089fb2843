/*
 * The parser classifies each data source string into an Oracle connection type. The Oracle
 * provider's parameter control, loading a stored connection with that data source, must open on
 * the form named by the same type.
 */
namespace Ralralor.Ma.Tests
{
    using System.Data.Common;
    using Ralralor.Ma.OracleDdbPlugin;
    using Ralralor.Quavevio.UI.DBConnectionDialog.Constant;
    using Ralralor.Quavevio.UI.DBConnectionDialog.Extension;
    using Ralralor.Ma.OracleDdbPlugin.Extension;
    using Ralralor.Ma.OracleDdbPlugin.UI;
    using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;
    using Xunit;

    public class OracleDataSourceTests
    {
        [Theory]
        [InlineData("db1.example:1521/ORCL", OracleConnectionType.EasyConnect)]
        [InlineData("db1/ORCL", OracleConnectionType.EasyConnect)]
        [InlineData("ORCL_ALIAS", OracleConnectionType.TnsAlias)]
        [InlineData("( DESCRIPTION = (ADDRESS = (PROTOCOL = TCP)(HOST = db1)(PORT = 1521)) (CONNECT_DATA = (SERVICE_NAME = ORCL)) )", OracleConnectionType.ConnectionDescription)]
        public void DataSourceChoosesTheOracleForm(string dataSource, OracleConnectionType expected)
        {
            // host:port/service and host/service are Easy Connect, a bare name is a TNS alias, and
            // a parenthesised descriptor is a connection description.
            Assert.Equal(expected, new DataSourceParser().GetConnectionType(dataSource));

            // A stored connection opens on the form of its data source, as the connection editor loads it.
            var parameters = (ComboBoxConnectionParametersUC)new OracleDdbProvider().CreateConnectionParameters();
            // The builder escapes the descriptor's spaces, parentheses and equals signs so the
            // stored ADO string parses back to the same data source.
            var ado = new DbConnectionStringBuilder { { "DATA SOURCE", dataSource }, { "User ID", "scott" } }.ConnectionString;
            parameters.LoadConnectionRow(new ConnectionEntity { AdoConnectionString = ado, DBUser = "scott" });
            Assert.Equal(expected.GetName(), parameters.CurrentConnectionType);
        }
    }
}

// Stand-in for SQL Server's ADO.NET provider (System.Data.SqlClient): MariaDB answers for it through MySql.Data.
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace SqlServerOnMySql
{
    /// <summary>
    /// MySql.Data's factory, with a connection string builder that takes SQL Server's keys and a
    /// connection that lists views as SQL Server does.
    /// Registered in the program's App.config; the appSetting SqlServerProvider names it.
    /// </summary>
    public sealed class SqlServerOnMySqlFactory : DbProviderFactory
    {
        public static readonly SqlServerOnMySqlFactory Instance = new SqlServerOnMySqlFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }

        public override DbCommand CreateCommand()
        {
            return MySqlClientFactory.Instance.CreateCommand();
        }

        public override DbParameter CreateParameter()
        {
            return MySqlClientFactory.Instance.CreateParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new SqlServerConnectionStringBuilder();
        }
    }
}

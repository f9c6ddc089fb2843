using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;
using Org.Sdmxsource.Sdmx.Api.Builder;

namespace org.ralralor.ma.Builder
{
	/// <summary>
	/// The <see cref="ConnectionEntityBuilder"/> class that builds <see cref="ConnectionEntity"/> from 
	/// <see cref="MaStoreDataSet.DB_CONNECTIONRow"/>
	/// </summary>
	public class ConnectionEntityBuilder : IBuilder<ConnectionEntity, MaStoreDataSet.DB_CONNECTIONRow>
	{
		/// <summary>
		/// Creates a new <see cref="ConnectionEntity"/> from the specified <paramref name="connectionRow"/>.
		/// </summary>
		/// <param name="connectionRow">The <see cref="MaStoreDataSet.DB_CONNECTIONRow"/> that will be used.</param>
		/// <returns></returns>
		public ConnectionEntity Build(MaStoreDataSet.DB_CONNECTIONRow connectionRow)
		{
			// A null row yields null rather than an exception.
			if (connectionRow == null)
			{
				return null;
			}

			var connection = new ConnectionEntity(connectionRow.CONNECTION_ID);
			// Typed DataSet getters throw on DBNull, so optional columns are copied only when set
			// and otherwise keep the entity's defaults.
			if (!connectionRow.IsDB_PASSWORDNull())
			{
				connection.DBPassword = connectionRow.DB_PASSWORD;
			}

			if (!connectionRow.IsDB_USERNull())
			{
				connection.DBUser = connectionRow.DB_USER;
			}

			if (!connectionRow.IsDB_PORTNull())
			{
				connection.DBPort = connectionRow.DB_PORT;
			}

			// DB_NAME and DB_TYPE are read without a null check, so rows must have them set.
			connection.DBName = connectionRow.DB_NAME;
			if (!connectionRow.IsDB_SERVERNull())
			{
				connection.DBServer = connectionRow.DB_SERVER;
			}

			if (!connectionRow.IsADO_CONNECTION_STRINGNull())
			{
				connection.AdoConnectionString = connectionRow.ADO_CONNECTION_STRING;
			}

			if (!connectionRow.IsJDBC_CONNECTION_STRINGNull())
			{
				connection.JdbcConnectionString = connectionRow.JDBC_CONNECTION_STRING;
			}

			connection.DBType = connectionRow.DB_TYPE;
			return connection;
		}
	}
}

using System.Configuration;
using System.Data.Common;
using Ralralor.Sri.Mapping.Api.Model;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.Utils.Helper;
using Org.Sdmxsource.Sdmx.Api.Builder;

namespace org.ralralor.ma.Builder
{
    /// <summary>
    /// The <see cref="MaStoreDataSet"/> &lt;--&gt; <see cref="Database"/> builder
    /// </summary>
    public class DdbDatabaseBuilder :
     IBuilder<Database, MaStoreDataSet.DB_CONNECTIONRow>,
     IBuilder<Database, DdbConnectionEntity>,
     IBuilder<DbConnection, DdbConnectionEntity>
	{
		/// <summary>
		/// Creates a new Mapping store <see cref="Database"/> object from the specified connection row.
		/// </summary>
		/// <param name="connectionRow">Should not be <c>null</c></param>
		/// <returns>a new <see cref="Database"/> created from the connection row</returns>
		public Database Build(MaStoreDataSet.DB_CONNECTIONRow connectionRow)
		{
			if (connectionRow == null)
			{
				return null;
			}

			// The provider name is looked up from the stored DB type. Only NAME,
			// ADO_CONNECTION_STRING and that provider are used; other columns are ignored.
			var providerName = DatabaseType.GetProviderName(connectionRow.DB_TYPE);

			return new Database(new ConnectionStringSettings(connectionRow.NAME, connectionRow.ADO_CONNECTION_STRING, providerName));
		}

		/// <summary>
		/// Creates a new Mapping store <see cref="Database"/> object from the specified connection entity.
		/// </summary>
		/// <param name="connectionRow">The connection entity.</param>
		/// <returns>a new <see cref="Database"/> created from the <see cref="Ralralor.Sri.Mapping.Api.Model.DdbConnectionEntity"/> </returns>
		public Database Build(DdbConnectionEntity connectionRow)
		{
			if (connectionRow == null)
			{
				return null;
			}

			// Same mapping for the entity: Name, AdoConnString and the provider for DbType.
			string providerName = DatabaseType.GetProviderName(connectionRow.DbType);

			return new Database(new ConnectionStringSettings(connectionRow.Name, connectionRow.AdoConnString, providerName));
		}

		/// <summary>
		/// Creates a new <see cref="DbConnection"/> from the specified connection entity.
		/// </summary>
		/// <param name="buildFrom">The connection entity.</param>
		/// <returns>a new <see cref="DbConnection"/></returns>
		DbConnection IBuilder<DbConnection, DdbConnectionEntity>.Build(DdbConnectionEntity buildFrom)
		{
			// Explicit because C# cannot overload Build on return type alone, so this is reachable
			// only through IBuilder<DbConnection, DdbConnectionEntity>. The caller owns the
			// returned connection.
			return this.Build(buildFrom).CreateConnection();
		}
	}
}

using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;
using Org.Sdmxsource.Sdmx.Api.Builder;

namespace org.ralralor.ma.Builder
{
    /// <summary>
    /// The <see cref="ConnectionRowBuilder"/> class that builds <see cref="MaStoreDataSet.DB_CONNECTIONRow"/> from the specified <see cref="ConnectionEntity"/>
    /// <see cref="PersistentEntityBase.SysId"/> will be used as the CONNECTION_ID
    /// </summary>
    public class ConnectionRowBuilder : IBuilder<MaStoreDataSet.DB_CONNECTIONRow, ConnectionEntity>
    {
        /// <summary>
        /// The ma store data set
        /// </summary>
        private readonly MaStoreDataSet _mappingStoreDataSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionRowBuilder"/> class.
        /// </summary>
        /// <param name="mappingStoreDataSet">The mapping store data set responsible to create a new <see cref="MaStoreDataSet.DB_CONNECTIONRow"/></param>
        public ConnectionRowBuilder(MaStoreDataSet mappingStoreDataSet)
        {
            this._mappingStoreDataSet = mappingStoreDataSet;
        }

        /// <summary>
        /// Builds a new <see cref="MaStoreDataSet.DB_CONNECTIONRow"/> from the specified <paramref name="connectionEntity"/>
        /// </summary>
        /// <param name="connectionEntity">The <see cref="ConnectionEntity"/> to use.</param>
        /// <returns></returns>
        public MaStoreDataSet.DB_CONNECTIONRow Build(ConnectionEntity connectionEntity)
        {
            if (connectionEntity == null)
            {
                return null;
            }

            // NewDB_CONNECTIONRow creates a detached row. It is not in the DB_CONNECTION table
            // until the caller adds it.
            var connectionRow = this._mappingStoreDataSet.DB_CONNECTION.NewDB_CONNECTIONRow();
            // The entity's SysId becomes CONNECTION_ID.
            connectionRow.CONNECTION_ID = connectionEntity.SysId;

            this.UpdateConnectionRow(connectionEntity, connectionRow);

            return connectionRow;
        }


        /// <summary>
        /// Updates the <see cref="MaStoreDataSet.DB_CONNECTIONRow"/> with all non null values from <paramref name="connectionEntity"/>
        /// </summary>
        /// <param name="connectionEntity">The connection entity.</param>
        /// <param name="connectionRow">The connection row.</param>
        public void UpdateConnectionRow(ConnectionEntity connectionEntity, MaStoreDataSet.DB_CONNECTIONRow connectionRow)
        {
            // Only values present in the entity are written, so this method cannot clear a column;
            // null strings leave the row's existing value. connectionEntity must not be null here,
            // unlike in Build.
            if (connectionEntity.AdoConnectionString != null)
            {
                connectionRow.ADO_CONNECTION_STRING = connectionEntity.AdoConnectionString;
            }

            if (connectionEntity.DBName != null)
            {
                connectionRow.DB_NAME = connectionEntity.DBName;
            }

            if (connectionEntity.DBPassword != null)
            {
                connectionRow.DB_PASSWORD = connectionEntity.DBPassword;
            }

            // A port of zero or below counts as unset and leaves DB_PORT unchanged.
            if (connectionEntity.DBPort > 0)
            {
                connectionRow.DB_PORT = connectionEntity.DBPort;
            }

            if (connectionEntity.DBServer != null)
            {
                connectionRow.DB_SERVER = connectionEntity.DBServer;
            }

            if (connectionEntity.DBType != null)
            {
                connectionRow.DB_TYPE = connectionEntity.DBType;
            }

            if (connectionEntity.DBUser != null)
            {
                connectionRow.DB_USER = connectionEntity.DBUser;
            }

            if (connectionEntity.JdbcConnectionString != null)
            {
                connectionRow.JDBC_CONNECTION_STRING = connectionEntity.JdbcConnectionString;
            }
        }
    }
}

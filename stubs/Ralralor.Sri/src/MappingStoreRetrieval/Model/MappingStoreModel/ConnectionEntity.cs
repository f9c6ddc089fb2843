// Stand-in for the maker's mapping-store library: a DB_CONNECTION row as an entity.
namespace Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel
{
    /// <summary>
    /// A dissemination database connection stored in the mapping store.
    /// </summary>
    public class ConnectionEntity
    {
        public ConnectionEntity()
        {
        }

        public ConnectionEntity(long sysId)
        {
            this.SysId = sysId;
        }

        /// <summary>CONNECTION_ID.</summary>
        public long SysId { get; set; }

        public string AdoConnectionString { get; set; }

        public string DBName { get; set; }

        public string DBOwner { get; set; }

        public string DBPassword { get; set; }

        /// <summary>0 or less when unset.</summary>
        public int DBPort { get; set; }

        public string DBServer { get; set; }

        /// <summary>The DDB type, e.g. "SqlServer".</summary>
        public string DBType { get; set; }

        public string DBUser { get; set; }

        public string JdbcConnectionString { get; set; }
    }
}

// Stand-in for the maker's mapping API library: a dissemination-database connection as the mapping store keeps it.
namespace Ralralor.Sri.Mapping.Api.Model
{
    public class DdbConnectionEntity
    {
        public string Name { get; set; }

        public string EntityId { get; set; }

        public string StoreId { get; set; }

        /// <summary>The database type, e.g. "Odbc" (see Utils.Helper.DatabaseType).</summary>
        public string DbType { get; set; }

        public string AdoConnString { get; set; }

        public string DbName { get; set; }

        public string DbUser { get; set; }

        public string Password { get; set; }

        public string Server { get; set; }

        public string Description { get; set; }
    }
}

// Stand-in for the maker's mapping API library: a table or view of a dissemination database.
using Ralralor.Sri.Mapping.Api.Constant;

namespace Ralralor.Sri.Mapping.Api.Model
{
    public class DatabaseObject : IDatabaseObject
    {
        public string Name { get; set; }

        public DatabaseObjectType ObjectType { get; set; }
    }
}

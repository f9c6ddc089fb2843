// Stand-in for the maker's mapping API library: a table or view of a dissemination database.
using Ralralor.Sri.Mapping.Api.Constant;

namespace Ralralor.Sri.Mapping.Api.Model
{
    public interface IDatabaseObject
    {
        string Name { get; }

        DatabaseObjectType ObjectType { get; }
    }
}

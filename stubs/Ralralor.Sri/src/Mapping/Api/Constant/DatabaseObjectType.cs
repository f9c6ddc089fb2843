// Stand-in for the maker's mapping API library: the kinds of database objects a schema browser lists.
namespace Ralralor.Sri.Mapping.Api.Constant
{
    public enum DatabaseObjectType
    {
        Table,
        View
    }
}

// Stand-in for the maker's mapping API library: gives the builders of the local-code SQL.
using Ralralor.Sri.Mapping.Api.Builder;

namespace Ralralor.Sri.Mapping.Api.Factory
{
    public interface IDdbSqlBuilderFactory
    {
        IDdbSqlBuilder CreateBuilder(bool ordered);
    }
}

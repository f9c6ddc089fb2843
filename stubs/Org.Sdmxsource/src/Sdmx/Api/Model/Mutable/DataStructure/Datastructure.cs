// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
// The program imports these namespaces (lower-case s) as well; nothing is used from them.
namespace Org.Sdmxsource.Sdmx.Api.Model.Mutable.Datastructure
{
    internal static class NamespaceMarker
    {
    }
}

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects.Datastructure
{
    internal static class NamespaceMarker
    {
    }
}

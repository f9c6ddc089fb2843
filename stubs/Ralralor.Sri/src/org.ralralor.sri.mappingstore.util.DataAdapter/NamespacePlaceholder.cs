// Stand-in for the maker's mapping-store utility namespace: the program imports it but uses nothing from it.
namespace org.ralralor.sri.mappingstore.util.DataAdapter
{
    /// <summary>
    /// Makes the namespace exist for the using directives that name it.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}

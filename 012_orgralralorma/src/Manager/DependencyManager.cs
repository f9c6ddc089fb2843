/*
 * Declares an empty internal static class with no members.
 */
namespace org.ralralor.ma.Manager
{
    internal static class DependencyManager
    {
    }
}

using Ralralor.Ma.PluginAPI.Builder;

namespace Ralralor.Ma.PluginAPI.Factory
{
    /// <summary>
    /// Interface for <see cref="IDdbSqlBuilder"/> factory
    /// </summary>
    public interface IDdbSqlBuilderFactory
    {
        /// <summary>
        /// Creates the <see cref="IDdbSqlBuilder"/> using <see cref="DdbSqlBuilder"/> default
        /// </summary>
        /// <param name="ordered">if set to <c>true</c> is ordered.</param>
        /// <returns>The new <see cref="IDdbSqlBuilder"/></returns>
        IDdbSqlBuilder CreateBuilder(bool ordered);
    }
}

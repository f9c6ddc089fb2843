// Stand-in for the maker's mapping-store library: reading connection settings.
using Ralralor.Sri.Mapping.Api.Model;

namespace Ralralor.Sri.Mapping.MappingStore.Extension
{
    public static class ConnectionEntityExtension
    {
        /// <summary>The value of the named setting, or the default if it is missing or of another type.</summary>
        public static T GetValue<T>(this IConnectionEntity connection, string name)
        {
            IConnectionParameterEntity setting;
            return connection.Settings.TryGetValue(name, out setting) && setting.Value is T ? (T)setting.Value : default(T);
        }
    }
}

// Stand-in for the maker's mapping API library: a column of a table or view.
namespace Ralralor.Sri.Mapping.Api.Model
{
    public interface IFieldInfo
    {
        string Name { get; }

        /// <summary>The type as the provider reports it (a name or a type code).</summary>
        string DataType { get; }
    }
}

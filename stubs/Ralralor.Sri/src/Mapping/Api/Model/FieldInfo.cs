// Stand-in for the maker's mapping API library: a column of a table or view.
namespace Ralralor.Sri.Mapping.Api.Model
{
    public class FieldInfo : IFieldInfo
    {
        public string Name { get; set; }

        public string DataType { get; set; }
    }
}

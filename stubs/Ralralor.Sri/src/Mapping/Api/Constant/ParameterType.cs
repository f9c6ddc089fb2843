// Stand-in for the maker's mapping API library: how a connection setting is entered.
namespace Ralralor.Sri.Mapping.Api.Constant
{
    public enum ParameterType
    {
        Text,
        Password,
        RadioButton
    }
}

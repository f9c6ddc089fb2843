// Stand-in for the maker's mapping API: the outcome of an action.
namespace Ralralor.Sri.Mapping.Api.Constant
{
    /// <summary>
    /// How an action ended.
    /// </summary>
    public enum StatusType
    {
        Success,
        Error
    }
}

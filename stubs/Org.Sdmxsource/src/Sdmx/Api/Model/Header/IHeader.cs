// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
namespace Org.Sdmxsource.Sdmx.Api.Model.Header
{
    /// <summary>The header of an SDMX message.</summary>
    public interface IHeader
    {
        string Id { get; }

        string SenderId { get; }
    }
}

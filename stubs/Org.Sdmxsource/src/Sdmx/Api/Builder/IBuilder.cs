// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
namespace Org.Sdmxsource.Sdmx.Api.Builder
{
    /// <summary>Builds one object from another.</summary>
    public interface IBuilder<TOut, TIn>
    {
        TOut Build(TIn buildFrom);
    }
}

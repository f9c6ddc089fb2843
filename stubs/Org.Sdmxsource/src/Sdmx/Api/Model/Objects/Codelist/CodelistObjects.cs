// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects.Codelist
{
    public interface ICodelistObject : IMaintainableObject
    {
        new ICodelistMutableObject MutableInstance { get; }
    }

    public interface IHierarchicalCodelistObject : IMaintainableObject
    {
        new IHierarchicalCodelistMutableObject MutableInstance { get; }
    }
}

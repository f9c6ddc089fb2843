// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure
{
    public interface IDataflowObject : IMaintainableObject
    {
        IStructureReference DataStructureRef { get; }

        new IDataflowMutableObject MutableInstance { get; }
    }

    public interface IDataStructureObject : IMaintainableObject
    {
        new IDataStructureMutableObject MutableInstance { get; }
    }
}

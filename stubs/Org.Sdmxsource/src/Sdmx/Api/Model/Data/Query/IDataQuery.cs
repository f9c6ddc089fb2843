// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;

namespace Org.Sdmxsource.Sdmx.Api.Model.Data.Query
{
    /// <summary>A query for the data of a dataflow.</summary>
    public interface IDataQuery
    {
        IDataStructureObject DataStructure { get; }

        IDataflowObject Dataflow { get; }

        /// <summary>Gets the selection groups; the data of any group is returned.</summary>
        IList<IDataQuerySelectionGroup> SelectionGroups { get; }

        /// <summary>Gets the maximum number of observations; 0 means all.</summary>
        int MaxObservations { get; }

        bool OrderAsc { get; }
    }

    /// <summary>The values a component may take; all selections of a group apply together.</summary>
    public interface IDataQuerySelection
    {
        string ComponentId { get; }

        ISet<string> Values { get; }
    }

    public interface IDataQuerySelectionGroup
    {
        ISet<IDataQuerySelection> Selections { get; }

        /// <summary>Gets the start period, or null for no lower bound.</summary>
        ISdmxDate DateFrom { get; }

        /// <summary>Gets the end period, or null for no upper bound.</summary>
        ISdmxDate DateTo { get; }
    }
}

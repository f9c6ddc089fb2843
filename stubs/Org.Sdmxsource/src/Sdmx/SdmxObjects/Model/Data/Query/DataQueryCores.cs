// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Data.Query;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;

namespace Org.Sdmxsource.Sdmx.SdmxObjects.Model.Data.Query
{
    public class DataQueryDimensionSelectionImpl : IDataQuerySelection
    {
        public DataQueryDimensionSelectionImpl(string componentId, ISet<string> values)
        {
            this.ComponentId = componentId;
            this.Values = values;
        }

        public string ComponentId { get; }

        public ISet<string> Values { get; }
    }

    public class DataQuerySelectionGroupImpl : IDataQuerySelectionGroup
    {
        public DataQuerySelectionGroupImpl(ISet<IDataQuerySelection> selections, ISdmxDate dateFrom, ISdmxDate dateTo)
        {
            this.Selections = selections;
            this.DateFrom = dateFrom;
            this.DateTo = dateTo;
        }

        public ISet<IDataQuerySelection> Selections { get; }

        public ISdmxDate DateFrom { get; }

        public ISdmxDate DateTo { get; }
    }

    /// <summary>Builds a data query step by step.</summary>
    public class DataQueryFluentBuilder
    {
        private readonly DataQuery _query = new DataQuery();

        public DataQueryFluentBuilder Initialize(IDataStructureObject dataStructure, IDataflowObject dataflow)
        {
            this._query.DataStructure = dataStructure;
            this._query.Dataflow = dataflow;
            return this;
        }

        public DataQueryFluentBuilder WithOrderAsc(bool orderAsc)
        {
            this._query.OrderAsc = orderAsc;
            return this;
        }

        /// <summary>Sets the maximum number of observations; 0 means all.</summary>
        public DataQueryFluentBuilder WithMaxObservations(int maxObservations)
        {
            this._query.MaxObservations = maxObservations;
            return this;
        }

        public DataQueryFluentBuilder WithDataQuerySelectionGroup(IList<IDataQuerySelectionGroup> selectionGroups)
        {
            this._query.SelectionGroups = selectionGroups;
            return this;
        }

        /// <summary>
        /// Build hands back the builder's one query object each time, so a later With call also
        /// changes every query built before it; the library's builder makes a new query on each
        /// Build.
        /// </summary>
        public IDataQuery Build()
        {
            return this._query;
        }

        private class DataQuery : IDataQuery
        {
            public IDataStructureObject DataStructure { get; set; }

            public IDataflowObject Dataflow { get; set; }

            public IList<IDataQuerySelectionGroup> SelectionGroups { get; set; } = new List<IDataQuerySelectionGroup>();

            public int MaxObservations { get; set; }

            public bool OrderAsc { get; set; }
        }
    }
}

// Stand-in for the maker's mapping API library: a component mapping (COMPONENT_MAPPING and its links).
using System.Collections.Generic;

namespace Ralralor.Sri.Mapping.Api.Model
{
    /// <summary>
    /// Maps one or more DSD components to one or more dataset columns, or to a constant.
    /// Components and columns are in system id order.
    /// </summary>
    public class ComponentMappingEntity
    {
        private readonly List<ComponentEntity> _components = new List<ComponentEntity>();

        private readonly List<DataSetColumnEntity> _columns = new List<DataSetColumnEntity>();

        public long MappingId { get; set; }

        public IList<ComponentEntity> Components
        {
            get { return this._components; }
        }

        public IList<DataSetColumnEntity> Columns
        {
            get { return this._columns; }
        }

        public string Constant { get; set; }

        /// <summary>The value given when the mapped value is empty, e.g. NaN; or null.</summary>
        public string DefaultValue { get; set; }

        /// <summary>The transcoding, or null.</summary>
        public TranscodingEntity Transcoding { get; set; }
    }

    /// <summary>A DSD component (COMPONENT).</summary>
    public class ComponentEntity
    {
        public long SysId { get; set; }

        public string Id { get; set; }

        /// <summary>COMPONENT.TYPE, e.g. Dimension, TimeDimension, PrimaryMeasure, Attribute.</summary>
        public string Type { get; set; }

        /// <summary>The system id of its codelist, or null.</summary>
        public long? CodelistId { get; set; }

        public bool IsFrequency { get; set; }
    }

    /// <summary>A dataset column (DATASET_COLUMN).</summary>
    public class DataSetColumnEntity
    {
        public long SysId { get; set; }

        public string Name { get; set; }
    }
}

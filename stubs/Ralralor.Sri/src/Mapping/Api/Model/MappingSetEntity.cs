// Stand-in for the maker's mapping API library: a dataflow's mapping set as the data retriever reads it.
using System.Collections.Generic;

namespace Ralralor.Sri.Mapping.Api.Model
{
    /// <summary>
    /// A mapping set: its dataset's query, the connection to run it on and its component mappings.
    /// </summary>
    public class MappingSetEntity
    {
        private readonly List<ComponentMappingEntity> _componentMappings = new List<ComponentMappingEntity>();

        public long MappingSetId { get; set; }

        /// <summary>DATASET.QUERY: the SQL run on the dissemination database.</summary>
        public string DataSetQuery { get; set; }

        public DdbConnectionEntity Connection { get; set; }

        public IList<ComponentMappingEntity> ComponentMappings
        {
            get { return this._componentMappings; }
        }
    }
}

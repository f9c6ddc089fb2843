using System.Collections.Generic;

namespace org.ralralor.ma.gui.userControls.mappingSet.util
{
    /// <summary>
    /// One mapping of a mapping set: DSD components to dataset columns, or to a constant.
    /// </summary>
    public class MappingItemVO
    {
        public MappingItemVO()
        {
            this.Components = new List<string>();
            this.Columns = new List<string>();
        }

        /// <summary>Gets or sets the MAP_ID; 0 or less while the mapping is not stored.</summary>
        public long Map_id { get; set; }

        /// <summary>Gets the component ids.</summary>
        public List<string> Components { get; private set; }

        /// <summary>Gets the column names; empty for a constant mapping.</summary>
        public List<string> Columns { get; private set; }

        /// <summary>Gets or sets the constant value, or null.</summary>
        public string Constant { get; set; }

        /// <summary>The key of the mapping: its components and its columns, e.g. "FREQ|COL1,COL2".</summary>
        public static string generateKey(MappingItemVO mapping)
        {
            return string.Join(",", mapping.Components) + "|" + string.Join(",", mapping.Columns);
        }
    }
}

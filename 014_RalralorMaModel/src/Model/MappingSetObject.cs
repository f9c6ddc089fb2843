namespace Ralralor.Ma.Model
{
    using System;

    /// <summary>
    /// A mapping set as shown under its dataflow in the category tree.
    /// </summary>
    public class MappingSetObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MappingSetObject"/> class.
        /// </summary>
        /// <param name="sysId">The MAP_SET_ID; -1 when not stored.</param>
        /// <param name="id">The mapping set id.</param>
        /// <param name="description">The description, or null.</param>
        /// <param name="parent">The URN of the dataflow it maps.</param>
        public MappingSetObject(long sysId, string id, string description, Uri parent)
        {
            this.SysId = sysId;
            this.ID = id;
            this.Description = description;
            this.DataflowUrn = parent;
        }

        /// <summary>Gets the MAP_SET_ID.</summary>
        public long SysId { get; private set; }

        /// <summary>Gets the mapping set id.</summary>
        public string ID { get; private set; }

        /// <summary>Gets the description.</summary>
        public string Description { get; private set; }

        /// <summary>Gets the URN of the dataflow.</summary>
        public Uri DataflowUrn { get; private set; }
    }
}

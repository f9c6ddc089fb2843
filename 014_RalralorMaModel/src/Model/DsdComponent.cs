namespace Ralralor.Ma.Model
{
    /// <summary>
    /// A DSD component mapped by a component mapping (a COMPONENT row), and its place in a
    /// transcoding table.
    /// </summary>
    public class DsdComponent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DsdComponent"/> class.
        /// </summary>
        /// <param name="componentId">The COMP_ID.</param>
        /// <param name="codelistId">The CL_ID, -1 for none.</param>
        /// <param name="id">The component id.</param>
        public DsdComponent(long componentId, long codelistId, string id)
        {
            this.ComponentId = componentId;
            this.CodelistId = codelistId;
            this.Id = id;
        }

        /// <summary>Gets the COMP_ID.</summary>
        public long ComponentId { get; private set; }

        /// <summary>Gets the CL_ID.</summary>
        public long CodelistId { get; private set; }

        /// <summary>Gets the component id.</summary>
        public string Id { get; private set; }

        /// <summary>Gets or sets the ordinal of the component's cell in the transcoding table.</summary>
        public int Position { get; set; }
    }
}

namespace Ralralor.Ma.Model
{
    /// <summary>
    /// A component mapping (MAP_ID) and the header of its transcoding.
    /// </summary>
    public class Mapping
    {
        private readonly TimeTranscodingCollection _timeTranscodingCollection = new TimeTranscodingCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="Mapping"/> class, without a transcoding.
        /// </summary>
        /// <param name="mappingId">The MAP_ID.</param>
        public Mapping(long mappingId)
        {
            this.MappingId = mappingId;
            this.TranscodingId = -1;
        }

        /// <summary>Gets the MAP_ID.</summary>
        public long MappingId { get; private set; }

        /// <summary>Gets or sets the TR_ID; -1 when the mapping has no transcoding.</summary>
        public long TranscodingId { get; set; }

        /// <summary>Gets a value indicating whether the mapping has a stored transcoding.</summary>
        public bool HasTranscodingId
        {
            get { return this.TranscodingId > 0; }
        }

        /// <summary>Gets or sets the transcoding's EXPRESSION.</summary>
        public string Expression { get; set; }

        /// <summary>Gets or sets the change state of the transcoding header.</summary>
        public RecordStatus Status { get; set; }

        /// <summary>Gets the time transcodings, one per frequency.</summary>
        public TimeTranscodingCollection TimeTranscodingCollection
        {
            get { return this._timeTranscodingCollection; }
        }

        /// <summary>
        /// Copies the mapping; the time transcodings are copied into a new collection.
        /// </summary>
        /// <returns>The copy.</returns>
        internal Mapping Clone()
        {
            var clone = new Mapping(this.MappingId) { TranscodingId = this.TranscodingId, Expression = this.Expression, Status = this.Status };
            foreach (var entity in this._timeTranscodingCollection)
            {
                clone._timeTranscodingCollection.Add(entity);
            }

            return clone;
        }
    }
}

using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.Transcoding.Engine
{
    /// <summary>
    /// Deletes the scripts of the transcoding of a mapping.
    /// </summary>
    public class DeleteScript : DeleteTranscoding
    {
        /// <summary>
        /// {0} receives the provider-specific parameter name of the map id.
        /// </summary>
        private const string SqlDeleteScripts = "delete from TRANSCODING_SCRIPT where TR_ID in (select TR_ID from TRANSCODING where MAP_ID = {0})";

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteScript"/> class.
        /// </summary>
        /// <param name="database">The database.</param>
        public DeleteScript(Database database)
            : base(database, SqlDeleteScripts)
        {
        }
    }
}

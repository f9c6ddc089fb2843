// Stand-in for the maker's mapping-store library: the stored procedures the program calls.
namespace Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure
{
    /// <summary>
    /// One builder per mapping-store stored procedure.
    /// </summary>
    public class StoredProcedures
    {
        private readonly InsertCategory _insertCategory = new InsertCategory();
        private readonly InsertLocalCode _insertLocalCode = new InsertLocalCode();
        private readonly InsertTranscoding _insertTranscoding = new InsertTranscoding();
        private readonly InsertTranscodingScript _insertTranscodingScript = new InsertTranscodingScript();
        private readonly UpdateTranscodingRule _updateTranscodingRule = new UpdateTranscodingRule();

        public InsertCategory InsertCategory
        {
            get { return this._insertCategory; }
        }

        public InsertLocalCode InsertLocalCode
        {
            get { return this._insertLocalCode; }
        }

        public InsertTranscoding InsertTranscoding
        {
            get { return this._insertTranscoding; }
        }

        public InsertTranscodingScript InsertTranscodingScript
        {
            get { return this._insertTranscodingScript; }
        }

        public UpdateTranscodingRule UpdateTranscodingRule
        {
            get { return this._updateTranscodingRule; }
        }
    }
}

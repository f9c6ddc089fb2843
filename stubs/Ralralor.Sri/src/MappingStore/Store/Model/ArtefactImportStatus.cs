// Stand-in for the maker's mapping-store library: the outcome of saving or deleting one artefact.
namespace Ralralor.Sri.MappingStore.Store.Model
{
    public enum ImportMessageStatus
    {
        Success,

        /// <summary>Nothing was changed but the annotations, e.g. the store already holds the artefact.</summary>
        Warning,

        Error
    }

    public class ImportMessage
    {
        public ImportMessage(ImportMessageStatus status, string message)
        {
            this.Status = status;
            this.Message = message;
        }

        public ImportMessageStatus Status { get; private set; }

        public string Message { get; private set; }
    }

    /// <summary>The artefact's system id (ARTEFACT.ART_ID, 0 when it has none) and what happened to it.</summary>
    public class ArtefactImportStatus
    {
        public ArtefactImportStatus(long primaryKeyValue, ImportMessage importMessage)
        {
            this.PrimaryKeyValue = primaryKeyValue;
            this.ImportMessage = importMessage;
        }

        public long PrimaryKeyValue { get; private set; }

        public ImportMessage ImportMessage { get; private set; }
    }
}

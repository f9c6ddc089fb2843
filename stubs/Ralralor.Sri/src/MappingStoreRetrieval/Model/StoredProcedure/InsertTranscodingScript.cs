// Stand-in for the maker's mapping-store library: the INSERT_TRANSCODING_SCRIPT procedure.
using System.Data;
using System.Data.Common;

namespace Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure
{
    /// <summary>
    /// INSERT_TRANSCODING_SCRIPT(p_tr_id, p_title, p_content, OUT p_pk): a TRANSCODING_SCRIPT row.
    /// </summary>
    public class InsertTranscodingScript : StoredProcedureBase
    {
        public InsertTranscodingScript()
            : base("INSERT_TRANSCODING_SCRIPT")
        {
        }

        public DbParameter CreateTrIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_tr_id", DbType.Int64);
        }

        public DbParameter CreateTitleParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_title", DbType.String);
        }

        public DbParameter CreateContentParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_content", DbType.String);
        }

        protected override void CreateInputParameters(DbCommand command)
        {
            this.CreateTrIdParameter(command);
            this.CreateTitleParameter(command);
            this.CreateContentParameter(command);
        }
    }
}

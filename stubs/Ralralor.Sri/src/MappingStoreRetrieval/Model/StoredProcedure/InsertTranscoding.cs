// Stand-in for the maker's mapping-store library: the INSERT_TRANSCODING procedure.
using System.Data;
using System.Data.Common;

namespace Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure
{
    /// <summary>
    /// INSERT_TRANSCODING(p_map_id, p_expression, OUT p_pk): the TRANSCODING row of a component mapping.
    /// </summary>
    public class InsertTranscoding : StoredProcedureBase
    {
        public InsertTranscoding()
            : base("INSERT_TRANSCODING")
        {
        }

        public DbParameter CreateMapIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_map_id", DbType.Int64);
        }

        public DbParameter CreateExpressionParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_expression", DbType.String);
        }

        protected override void CreateInputParameters(DbCommand command)
        {
            this.CreateMapIdParameter(command);
            this.CreateExpressionParameter(command);
        }
    }
}

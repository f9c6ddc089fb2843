// Stand-in for the maker's mapping-store library: the INSERT_LOCAL_CODE procedure.
using System.Data;
using System.Data.Common;

namespace Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure
{
    /// <summary>
    /// INSERT_LOCAL_CODE(p_id, p_column_id, OUT p_pk): a local code (ITEM and LOCAL_CODE rows).
    /// </summary>
    public class InsertLocalCode : StoredProcedureBase
    {
        public InsertLocalCode()
            : base("INSERT_LOCAL_CODE")
        {
        }

        /// <summary>The local code value.</summary>
        public DbParameter CreateIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_id", DbType.String);
        }

        public DbParameter CreateColumnIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_column_id", DbType.Int64);
        }

        protected override void CreateInputParameters(DbCommand command)
        {
            this.CreateIdParameter(command);
            this.CreateColumnIdParameter(command);
        }
    }
}

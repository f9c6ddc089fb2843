// Stand-in for the maker's mapping-store library: the UPDATE_TRANSCODING_RULE procedure.
using System.Data;
using System.Data.Common;

namespace Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure
{
    /// <summary>
    /// UPDATE_TRANSCODING_RULE(p_tr_id, p_tr_rule_id, p_lcd_id, p_cd_id, p_uncoded_value, OUT p_pk):
    /// inserts (p_tr_rule_id NULL) or updates a rule with its first local and DSD code. Callers add
    /// p_uncoded_value themselves.
    /// </summary>
    public class UpdateTranscodingRule : StoredProcedureBase
    {
        public UpdateTranscodingRule()
            : base("UPDATE_TRANSCODING_RULE")
        {
        }

        public DbParameter CreateTrIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_tr_id", DbType.Int64);
        }

        public DbParameter CreateTrRuleIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_tr_rule_id", DbType.Int64);
        }

        public DbParameter CreateLcdIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_lcd_id", DbType.Int64);
        }

        public DbParameter CreateCdIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_cd_id", DbType.Int64);
        }

        protected override void CreateInputParameters(DbCommand command)
        {
            this.CreateTrIdParameter(command);
            this.CreateTrRuleIdParameter(command);
            this.CreateLcdIdParameter(command);
            this.CreateCdIdParameter(command);
        }
    }
}

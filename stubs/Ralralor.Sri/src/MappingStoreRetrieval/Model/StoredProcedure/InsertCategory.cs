// Stand-in for the maker's mapping-store library: the INSERT_CATEGORY procedure.
using System.Data;
using System.Data.Common;

namespace Ralralor.Sri.MappingStoreRetrieval.Model.StoredProcedure
{
    /// <summary>
    /// INSERT_CATEGORY(p_id, p_cat_sch_id, p_parent_cat_id, OUT p_pk): a category (ITEM and CATEGORY rows).
    /// </summary>
    public class InsertCategory : StoredProcedureBase
    {
        public InsertCategory()
            : base("INSERT_CATEGORY")
        {
        }

        /// <summary>The category id (code).</summary>
        public DbParameter CreateIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_id", DbType.String);
        }

        public DbParameter CreateSchemeIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_cat_sch_id", DbType.Int64);
        }

        /// <summary>The parent category's system id; NULL for a root category.</summary>
        public DbParameter CreateParentItemIdParameter(DbCommand command)
        {
            return this.CreateParameter(command, "p_parent_cat_id", DbType.Int64);
        }

        protected override void CreateInputParameters(DbCommand command)
        {
            this.CreateIdParameter(command);
            this.CreateSchemeIdParameter(command);
            this.CreateParentItemIdParameter(command);
        }
    }
}

/*
 * Adapts the MA_USER table, keyed by USER_ID: a user cannot be deleted while connection, dataset
 * or mapping set rows still carry its USER_ID, and two lookups name the users linked to a given
 * category or dataflow.
 */
using System.Data.Common;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class MA_USERTableAdapter : MaGuiDataAdapter
    {
        public MA_USERTableAdapter()
            : base(true, "MA_USER", "USER_ID")
        {
        }

        /// <summary>
        /// Deleting a user is blocked while connections, datasets or mapping sets it owns remain.
        /// </summary>
        protected override void AddDependencies()
        {
            Dependency d = new Dependency();
            d.foreignKey = "USER_ID";
            d.maGuiAdapter = new DB_CONNECTIONTableAdapter();
            // The entry is keyed by a plain-text label, and foreignKey names the column of the
            // other table that holds the user's key.
            this.BlockingDependenciesCollection.Add("DDB Connections", d);

            d = new Dependency();
            d.foreignKey = "USER_ID";
            d.maGuiAdapter = new DATASETTableAdapter();
            this.BlockingDependenciesCollection.Add("Datasets", d);

            d = new Dependency();
            d.foreignKey = "USER_ID";
            d.maGuiAdapter = new MAPPING_SETTableAdapter();
            this.BlockingDependenciesCollection.Add("Mapping Sets", d);
        }

        /// <summary>
        /// Users depend on categories and dataflows through the CATEGORY_USER and DATAFLOW_USER links.
        /// </summary>
        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();
            // Each lookup takes the category or dataflow key as @param and returns the USERNAME of
            // every user linked to it; the suffix of the command key names that linked column.
            DbCommand c = this.CreateCommandForCustomMethod("SELECT USERNAME FROM CATEGORY_USER t INNER JOIN MA_USER u ON t.USER_ID = u.USER_ID WHERE t.CAT_ID = @param");
            this.CommandCollection.Add("GetIdentifiers_CAT_ID", c);
            c = this.CreateCommandForCustomMethod("SELECT USERNAME FROM DATAFLOW_USER t INNER JOIN MA_USER u ON t.USER_ID = u.USER_ID WHERE t.DF_ID = @param");
            this.CommandCollection.Add("GetIdentifiers_DF_ID", c);
        }
    }
}

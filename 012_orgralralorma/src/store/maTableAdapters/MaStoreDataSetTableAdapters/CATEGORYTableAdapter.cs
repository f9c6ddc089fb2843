/*
 * Describes what blocks the removal of a category and adds two lookups that read category
 * identifiers by a foreign key. AddDependencies registers five blocking dependencies, each pairing
 * a foreign key column with a new adapter for the referencing table. CreateExtraCommands builds
 * one SELECT per foreign key column from a shared template.
 */
using System;
using org.ralralor.sri.mappingstore.util.DataAdapter;
using org.ralralor.ma.store.maMapping;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CATEGORYTableAdapter : MaGuiDataAdapter {
        public CATEGORYTableAdapter() : base(true, typeof(MaStoreDataSet.CATEGORYDataTable)) {
        }

        protected override void AddDependencies() {
            Dependency dependency;
            // Child categories refer to their parent through PARENT_CAT_ID, so this entry pairs
            // that column with another CATEGORYTableAdapter.
            dependency = new Dependency();
            dependency.foreignKey = "PARENT_CAT_ID";
            dependency.maGuiAdapter = new CATEGORYTableAdapter();
            this.BlockingDependenciesCollection.Add("Categories", dependency);

            dependency = new Dependency();
            // The other four entries use this adapter's own PrimaryKey as the linking column.
            dependency.foreignKey = this.PrimaryKey;
            dependency.maGuiAdapter = new DATASETTableAdapter();
            this.BlockingDependenciesCollection.Add("Dataset", dependency);

            dependency = new Dependency();
            dependency.foreignKey = this.PrimaryKey;
            dependency.maGuiAdapter = new DB_CONNECTIONTableAdapter();
            this.BlockingDependenciesCollection.Add("DDB Connections", dependency);

            dependency = new Dependency();
            dependency.foreignKey = this.PrimaryKey;
            dependency.maGuiAdapter = new DATAFLOWTableAdapter();
            this.BlockingDependenciesCollection.Add("Dataflow", dependency);

            dependency = new Dependency();
            dependency.foreignKey = this.PrimaryKey;
            dependency.maGuiAdapter = new MA_USERTableAdapter();
            this.BlockingDependenciesCollection.Add("Users", dependency);
        }

        protected override void CreateExtraCommands() {
            base.CreateExtraCommands();
            System.Data.Common.DbCommand command = null;
            string foreignKey = "CAT_SCH_ID";
            // For "CAT_SCH_ID" this yields the key "GetIdentifiers_CAT_SCH_ID" and the query "...
            // WHERE c.CAT_SCH_ID = @param". The column name is pasted into the SQL text, so only
            // fixed column names belong here.
            string commandName = String.Format("GetIdentifiers_{0}", foreignKey);
            command = this.CreateCommandForCustomMethod(String.Format("SELECT ID FROM CATEGORY c RIGHT JOIN ITEM t ON c.CAT_ID = t.ITEM_ID WHERE c.{0} = @param", foreignKey));
            this.CommandCollection.Add(commandName, command);
            // The same template is reused for the parent link, which gives
            // "GetIdentifiers_PARENT_CAT_ID".
            foreignKey = "PARENT_CAT_ID";
            commandName = String.Format("GetIdentifiers_{0}", foreignKey);
            command = this.CreateCommandForCustomMethod(String.Format("SELECT ID FROM CATEGORY c RIGHT JOIN ITEM t ON c.CAT_ID = t.ITEM_ID WHERE c.{0} = @param", foreignKey));
            this.CommandCollection.Add(commandName, command);
        }
    }
}

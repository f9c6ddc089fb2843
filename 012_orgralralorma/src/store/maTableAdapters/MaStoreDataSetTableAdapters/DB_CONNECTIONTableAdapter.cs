/*
 * Covers DB_CONNECTION. One dependency ties datasets to a connection through CONNECTION_ID, and
 * two lookup commands keyed "GetIdentifiers_CAT_ID" and "GetIdentifiers_DF_ID" return connection
 * names for a category or a dataflow.
 */
using System;
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class DB_CONNECTIONTableAdapter : MaGuiDataAdapter
    {
        public DB_CONNECTIONTableAdapter()
            : base(true, typeof(MaStoreDataSet.DB_CONNECTIONDataTable))
        {
        }

        /// <summary>
        /// Unlike the DATAFLOW adapter, which reuses PrimaryKey, this names the foreign key
        /// explicitly as CONNECTION_ID.
        /// </summary>
        protected override void AddDependencies()
        {
            Dependency d;

            d = new Dependency();
            d.foreignKey = "CONNECTION_ID";
            d.maGuiAdapter = new DATASETTableAdapter();
            this.BlockingDependenciesCollection.Add("Dataset", d);
        }

        protected override void CreateExtraCommands()
        {
            base.CreateExtraCommands();

            // GetIdentifiers command for CAT_ID foreign key.
            const string foreignKey = "CAT_ID";
            string key = String.Format("GetIdentifiers_{0}", foreignKey);
            // Because the WHERE clause tests t.CAT_ID, only connections with a
            // CATEGORY_DB_CONNECTION row for that category come back, one NAME per link row.
            DbCommand c = this.CreateCommandForCustomMethod(String.Format("SELECT NAME FROM CATEGORY_DB_CONNECTION t RIGHT JOIN DB_CONNECTION d ON t.CONNECTION_ID = d.CONNECTION_ID WHERE t.{0} = @param", foreignKey));
            CommandCollection.Add(key, c);

            // GetIdentifiers command for DF_ID foreign key.

            string foreignKey1 = "DF_ID";
            string key1 = String.Format("GetIdentifiers_{0}", foreignKey1);
            // Same pattern through DATAFLOW_DB_CONNECTION, filtered on DF_ID.
            DbCommand c1 = this.CreateCommandForCustomMethod(String.Format("SELECT NAME FROM DATAFLOW_DB_CONNECTION t RIGHT JOIN DB_CONNECTION d ON t.CONNECTION_ID = d.CONNECTION_ID WHERE t.{0} = @param", foreignKey1));
            CommandCollection.Add(key1, c1);
        }
    }
}

/*
 * Copies a stored dataset and its columns with plain SQL through MaGuiDataAdapter. The source row
 * is read by key first, then a name no dataset has yet is found, the copy is inserted by INSERT
 * ... SELECT, its key is read back, the columns are copied under that key, and the new row is
 * fetched and returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using org.ralralor.ma.store.maTableAdapters;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.userControls.dataset
{
    /// <summary>
    /// Copies of store records. They run in the caller's transaction.
    /// </summary>
    public static class CopyHelpers
    {
        /// <summary>
        /// Copies a dataset and its columns under a free name ("X_copy", "X_copy2", ...), owned
        /// by the given user. Returns the new row, or null when the dataset does not exist.
        /// </summary>
        public static MaStoreDataSet.DATASETRow DatasetClone(long datasetId, long userId)
        {
            var adapter = new DATASETTableAdapter();
            var datasets = new MaStoreDataSet.DATASETDataTable();
            adapter.FillByPK(datasets, datasetId);
            // An unknown datasetId returns null before anything is written.
            if (datasets.Count == 0)
            {
                return null;
            }

            string name = datasets[0].NAME + "_copy";
            // Each probe fills a fresh table, so datasets keeps the source row; for NAME "Sales"
            // it tries "Sales_copy", then "Sales_copy2", "Sales_copy3", until a name matches no
            // row.
            for (int i = 2; adapter.FillByName(new MaStoreDataSet.DATASETDataTable(), name) > 0; i++)
            {
                name = datasets[0].NAME + "_copy" + i;
            }

            MaGuiDataAdapter.CustomExecute(
                "INSERT INTO DATASET (NAME, DESCRIPTION, QUERY, XML_QUERY, EDITOR_TYPE, CONNECTION_ID, USER_ID) SELECT @name, DESCRIPTION, QUERY, XML_QUERY, EDITOR_TYPE, CONNECTION_ID, @user FROM DATASET WHERE DS_ID = @src",
                new List<MaGuiParameter>
                {
                    new MaGuiParameter("name", DbType.String, name),
                    new MaGuiParameter("user", DbType.Int64, userId),
                    new MaGuiParameter("src", DbType.Int64, datasetId)
                });
            // The copy is taken to be the row with the highest DS_ID.
            long cloneId = Convert.ToInt64(MaGuiDataAdapter.CustomExecuteScalar("SELECT max(DS_ID) FROM DATASET", new List<MaGuiParameter>()));
            MaGuiDataAdapter.CustomExecute(
                "INSERT INTO DATASET_COLUMN (DS_ID, NAME, DESCRIPTION) SELECT @dst, NAME, DESCRIPTION FROM DATASET_COLUMN WHERE DS_ID = @src",
                new List<MaGuiParameter> { new MaGuiParameter("dst", DbType.Int64, cloneId), new MaGuiParameter("src", DbType.Int64, datasetId) });

            // The table is cleared so that after the refill datasets[0] is the copy, not the
            // source.
            datasets.Clear();
            adapter.FillByPK(datasets, cloneId);
            return datasets[0];
        }
    }
}

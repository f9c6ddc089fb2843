/*
 * Adapter for the CONNECTION_CATEGORY table, set up entirely through the base constructor with its
 * typed data table.
 */
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class CONNECTION_CATEGORYTableAdapter : MaGuiDataAdapter
    {
        public CONNECTION_CATEGORYTableAdapter() : base(true, typeof(MaStoreDataSet.CONNECTION_CATEGORYDataTable))
        {
        }
    }
}

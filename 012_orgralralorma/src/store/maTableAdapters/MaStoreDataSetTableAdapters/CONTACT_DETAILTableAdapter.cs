/*
 * Adapter for CONTACT_DETAIL, set up only by passing the table name and the CD_ID column to the
 * base.
 */
using System.Data.Common;

using Org.Ralralor.Ma.Core;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    class CONTACT_DETAILTableAdapter : MaGuiDataAdapter
    {
        public CONTACT_DETAILTableAdapter()
            : base(true, "CONTACT_DETAIL", "CD_ID")
        {
        }
    }
}

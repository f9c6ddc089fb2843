/*
 * Loads an overview of the component mappings of one mapping set, as mapping ID, component ID,
 * dataset column name and constant value, limited to mappings of TYPE 'A'.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters
{
    public class NewMappingMappingsOverviewSetTableAdapter : MaGuiDataAdapter
    {
        public NewMappingMappingsOverviewSetTableAdapter()
            : base(false, typeof(MaStoreDataSet.NewMappingMappingsOverviewSetDataTable))
        {
        }

        /// <summary>
        /// Fills the component mappings of a mapping set, one row per mapped component and column; a
        /// constant mapping has one row per component with a null NAME.
        /// </summary>
        public virtual int FillByMapSetId(MaStoreDataSet.NewMappingMappingsOverviewSetDataTable dataTable, long mapSetId)
        {
            DbDataAdapter adapter = this.AdapterCollection["FillByMapSetId"];
            // mapsetid must match @mapsetid in the registered query.
            this.AddParametersToAdapter(new List<MaGuiParameter> { new MaGuiParameter("mapsetid", DbType.Int64, mapSetId) }, adapter);
            if (this.ClearBeforeFill)
            {
                dataTable.Clear();
            }

            return adapter.Fill(dataTable);
        }

        protected override void CreateExtraDataAdapters()
        {
            base.CreateExtraDataAdapters();
            // Components and columns are joined independently, so a mapping of 2 components to 3
            // columns gives 6 rows; ORDER BY MAP_ID keeps the rows of one mapping together, and
            // the outer joins keep a mapping with no column.
            this.AdapterCollection.Add("FillByMapSetId", this.CreateDataAdapterForCustomFillMethod(
@"SELECT M.MAP_ID, C.ID, DC.NAME, M.CONSTANT
FROM COMPONENT_MAPPING M
INNER JOIN COM_COL_MAPPING_COMPONENT MC ON MC.MAP_ID = M.MAP_ID
INNER JOIN COMPONENT C ON C.COMP_ID = MC.COMP_ID
LEFT OUTER JOIN COM_COL_MAPPING_COLUMN MD ON MD.MAP_ID = M.MAP_ID
LEFT OUTER JOIN DATASET_COLUMN DC ON DC.COL_ID = MD.COL_ID
WHERE M.MAP_SET_ID = @mapsetid AND M.TYPE = 'A'
ORDER BY M.MAP_ID"));
        }
    }
}

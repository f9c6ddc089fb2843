/*
 * Finds the concept schemes that a DSD uses and deletes concept scheme artefacts that no component
 * needs. A scheme counts as used when a component refers to one of its concepts through CON_ID or
 * names the scheme directly through CON_SCH_ID. FillByDSD_ID applies this test to the components
 * of one DSD, and DeleteIfUnused applies it to all components. The table overload reads CON_SCH_ID
 * from each row, which is the only column FillByDSD_ID fills.
 */
using System.Collections.Generic;
using System.Data;
using org.ralralor.sri.mappingstore.util.DataAdapter;

namespace org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters {

    /// <summary>
    /// Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class CONCEPT_SCHEMETableAdapter : MaGuiDataAdapter {
        public CONCEPT_SCHEMETableAdapter() : base(true, typeof(MaStoreDataSet.CONCEPT_SCHEMEDataTable)) {
        }

        /// <summary>
        /// Deletes the ARTEFACT row with this ART_ID only if it is not among the used schemes. The
        /// result is the value CommandExecuteNonQuery returns.
        /// </summary>
        public virtual int DeleteIfUnused(long Original_ART_ID) {
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("artid", DbType.Int64, Original_ART_ID));
            int returnValue;
            System.Data.Common.DbCommand command = this.CommandCollection["DeleteIfUnused"];
            this.AddParametersToCommand(param, command);
            returnValue = MaGuiDataAdapter.CommandExecuteNonQuery(command);
            return returnValue;
        }

        /// <summary>
        /// Adds up the single-id results row by row, so an empty table gives 0.
        /// </summary>
        public virtual int DeleteIfUnused(MaStoreDataSet.CONCEPT_SCHEMEDataTable dataTable) {
            int returnValue = 0;
            for (int i = 0; i < dataTable.Count; i++) {
                returnValue += this.DeleteIfUnused(dataTable[i].CON_SCH_ID);
            }
            return returnValue;
        }

        public virtual int FillByDSD_ID(MaStoreDataSet.CONCEPT_SCHEMEDataTable dataTable, long dsd_id) {
            System.Data.Common.DbDataAdapter adapter = this.AdapterCollection["FillByDSD_ID"];
            List<MaGuiParameter> param = new List<MaGuiParameter>();
            param.Add(new MaGuiParameter("dsd_id", DbType.Int64, dsd_id));
            this.AddParametersToAdapter(param, adapter);

            if (this.ClearBeforeFill)
                dataTable.Clear();
            int returnValue = adapter.Fill(dataTable);
            return returnValue;
        }

        protected override void CreateExtraCommands() {
            base.CreateExtraCommands();
            System.Data.Common.DbCommand command = null;
            // Because of the OR join condition, a scheme stays in use even if no component
            // references it directly, as long as a component uses one of its concepts.
            command = this.CreateCommandForCustomMethod(@"DELETE FROM ARTEFACT WHERE ART_ID = @artid and ART_ID NOT IN 
            (SELECT DISTINCT CONCEPT.CON_SCH_ID FROM COMPONENT INNER JOIN CONCEPT ON ( CONCEPT.CON_ID = COMPONENT.CON_ID OR CONCEPT.CON_SCH_ID = COMPONENT.CON_SCH_ID ))");
            this.CommandCollection.Add("DeleteIfUnused", command);
        }

        protected override void CreateExtraDataAdapters() {
            base.CreateExtraDataAdapters();
            System.Data.Common.DbDataAdapter adapter = null;
            // DISTINCT collapses the many component and concept pairs that point to one scheme
            // into a single CON_SCH_ID row.
            adapter = this.CreateDataAdapterForCustomFillMethod(@"SELECT DISTINCT CONCEPT.CON_SCH_ID
                  FROM COMPONENT 
                  INNER JOIN CONCEPT ON ( CONCEPT.CON_ID = COMPONENT.CON_ID OR CONCEPT.CON_SCH_ID = COMPONENT.CON_SCH_ID )
                  WHERE COMPONENT.DSD_ID = @dsd_id");
            this.AdapterCollection.Add("FillByDSD_ID", adapter);
        }
    }
}

using System.Windows.Forms;

namespace org.ralralor.ma.gui
{
    /// <summary>
    /// This view is used in the DataflowMappingView when the user has selected an dataflow.
    /// This is a view for displaying Mapping Sets assoiated with the dataflow.
    /// </summary>
    public partial class DataflowSelectedView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataflowSelectedView"/> class.
        /// </summary>
        /// <param name="df_id">
        /// The df_id.
        /// </param>
        public DataflowSelectedView(long df_id)
        {
            InitializeComponent();
            // The adapter and dataset are created in InitializeComponent, so the fill must come
            // after it. ClearBeforeFill keeps only this dataflow's rows.
            this.mappingSetDataflowDataTableTableAdapter.FillByDF_ID(maStoreDataSet.MappingSetDataflowDataTable, df_id);
        }
    }
}

using System.Windows.Forms;

namespace org.ralralor.ma.gui
{
    /// <summary>
    /// This view is used in the DataflowMappingView when the user has selected an dataflow.
    /// This is a view for displaying dsd components.
    /// </summary>
    public partial class DSDSelectedView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DSDSelectedView"/> class.
        /// </summary>
        public DSDSelectedView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The set binding source.
        /// </summary>
        /// <param name="componentSource">
        /// The component source.
        /// </param>
        public void SetBindingSource(BindingSource componentSource)
        {
            // Set before DataSource, so the grid shows only the five designer columns.
            componentGridView.AutoGenerateColumns = false;
            componentGridView.DataSource = componentSource;
            // Lookups use the designer column names. The source must expose ID, TEXT, TYPE,
            // CODELIST_ID and ATT_STATUS.
            componentGridView.Columns["idColumn"].DataPropertyName = "ID";
            componentGridView.Columns["nameColumn"].DataPropertyName = "TEXT";
            componentGridView.Columns["typeColumn"].DataPropertyName = "TYPE";
            // The format column shows the codelist id.
            componentGridView.Columns["formatColumn"].DataPropertyName = "CODELIST_ID";
            componentGridView.Columns["mandatoryColumn"].DataPropertyName = "ATT_STATUS";
        }
    }
}

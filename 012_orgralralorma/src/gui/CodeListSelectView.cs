using System.Windows.Forms;

namespace org.ralralor.ma.gui
{
    /// <summary>
    /// This view is used in the CategorisationMappingView when the user has selected an Dataflow.
    /// This is a view for displaying codes in the selected codelist.
    /// </summary>
    public partial class CodeListSelectView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeListSelectView"/> class.
        /// </summary>
        public CodeListSelectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The set binding source.
        /// </summary>
        /// <param name="codeSource">
        /// The code source.
        /// </param>
        public void SetBindingSource(BindingSource codeSource)
        {
            // Turned off before DataSource is set, so only the three designer columns show, with
            // no extra column per source field.
            codeDataGridView.AutoGenerateColumns = false;
            codeDataGridView.DataSource = codeSource;

            // Columns are looked up by their designer Name. The source must expose ID, TEXT and
            // PARENT_CODE.
            codeDataGridView.Columns["codeColumn"].DataPropertyName = "ID";
            codeDataGridView.Columns["descriptionColumn"].DataPropertyName = "TEXT";
            codeDataGridView.Columns["parentCodeColumn"].DataPropertyName = "PARENT_CODE";
        }
    }
}

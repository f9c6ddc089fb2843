/*
 * A SQL editor control that keeps two versions of the query: the text being edited in the
 * syntax-highlighting box and the applied value that Query returns. Editing enables the Apply
 * button. Applying runs the new text through DbReaderDatasetColumnBuilder for its column names and
 * refuses it if any column listed in ColumnsUsedInMappingSet would disappear. Preview and the save
 * check work from these same two values. Column-name errors from the database are logged and shown
 * rather than propagated.
 */
namespace Ralralor.Ma.Ui.QueryEditors.Custom
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using Ralralor.Ma.Helpers;
    using Ralralor.Ma.Model;
    using Ralralor.Ma.PluginAPI.UI;
    using Ralralor.Ma.Ui.Properties;
    using Ralralor.Ma.Ui.PreviewQuery;
    using Ralralor.Ma.Ui.QueryEditors.Custom.Builder;

    using Ralralor.Sri.MappingStoreRetrieval.Extensions;

    using Org.Sdmxsource.Sdmx.Api.Builder;

    public partial class CustomQueryEditor : BaseQueryControl
    {
        #region Fields

        /// <summary>
        /// The last applied query; it changes only through the Query setter or a successful Apply,
        /// so it can lag behind the box text.
        /// </summary>
        private string _realValue = string.Empty;

        #endregion

        #region Constructors and Destructors

        public CustomQueryEditor()
        {
            this.InitializeComponent();

            this.txtQuery.ScrollBars = RichTextBoxScrollBars.Both;
                
            // set keywords, types, and functions
            this.txtQuery.InitializeForSQL();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reads return the applied value, not the box text; writes replace both and rehighlight
        /// the box.
        /// </summary>
        public override string Query
        {
            get
            {
                return this._realValue;
            }

            set
            {
                this.txtQuery.Text = value;
                this._realValue = value;
                this.txtQuery.HighlightText();
            }
        }

        #endregion

        #region Public Methods and Operators

        public override bool CanBeSaved(out string error)
        {
            error = null;

            // An enabled Apply button means the box holds unapplied edits; answering Yes saves
            // with the applied query, and No cancels the save. The error out value is always null.
            if (this.tsbApplySQLChanges.Enabled)
            {
                if (MessageBox.Show("Are you sure you want to save before applying SQL changes?\nBy pressing 'Yes' this will save the dataset without the SQL changes you have made. \nIf you want to save the SQL changes, press 'No', then press 'Apply SQL changes' and then press 'Save' again", "Save without applying SQL changes?", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        public override Dictionary<string, string> GetDatasetColumns()
        {
            // Uses the applied query, so unapplied edits in the box are not reflected here.
            return this.GetDatasetColumns(this.Query);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The handler is attached only here, so text set before load does not enable Apply,
            // and the button starts disabled.
            this.txtQuery.TextChanged += this.TxtQueryTextChanged;
            this.tsbApplySQLChanges.Enabled = false;
        }

        protected override void PreviewQuery()
        {
            // Works on the box text rather than the applied query. The column lookup runs the
            // query and can throw DataSetColumnNameException, which the click handlers catch.
            if (this.GetDatasetColumns(this.txtQuery.Text).Count > 0)
            {
                using (IQueryTest frm = this.DdbProvider.GetQueryTest(this.DdbDatabase))
                {
                    frm.Query = this.txtQuery.Text;
                    frm.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("You have to select at least one column to return in order to perform a select on the data.");
            }
        }

        #endregion

        #region Methods

        private Dictionary<string, string> GetDatasetColumns(string query)
        {
            IDatasetColumnBuilder builder = new DbReaderDatasetColumnBuilder(this.DdbDatabase);
            // Each name becomes both key and value. A query returning the same name twice, e.g.
            // "SELECT a, a FROM t", makes ToDictionary throw ArgumentException, which the click
            // handlers do not catch.
            return builder.Build(query).ToDictionary(s => s);
        }

        /// <summary>
        /// The preview query tool strip menu item click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void PreviewQueryToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Only column-name errors are handled here: they are logged and shown, and other
            // exceptions propagate.
            try
            {
                this.PreviewQuery();
            }
            catch (DataSetColumnNameException exc)
            {
                LogHelper.Write(exc);
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The tsb apply SQL changes listener.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TsbApplySqlChangesClick(object sender, EventArgs e)
        {
            try
            {
                string columnsThatCannotBeRemovedStr;
                if (this.ValidateQuery(out columnsThatCannotBeRemovedStr))
                {
                    // The applied value is updated before OnQueryChange, so Query already returns
                    // the new text when it runs, and Apply stays disabled until the next edit.
                    this._realValue = this.txtQuery.Text;
                    this.OnQueryChange();
                    this.tsbApplySQLChanges.Enabled = false;
                }
                else
                {
                    MessageBox.Show(string.Format(CultureInfo.InvariantCulture, "The changes in the query cannot be applied because the columns '{0}' are used in a Mapping Set and so, they must also be used in this query.", columnsThatCannotBeRemovedStr));
                }
            }
            catch (DataSetColumnNameException exc)
            {
                LogHelper.Write(exc);
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The tsbtn preview query listener.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TsbtnPreviewQueryClick(object sender, EventArgs e)
        {
            try
            {
                this.PreviewQuery();
            }
            catch (DataSetColumnNameException exc)
            {
                LogHelper.Write(exc);
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The txt query text changed listener.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TxtQueryTextChanged(object sender, EventArgs e)
        {
            // Any edit, even one that restores the applied text, enables Apply.
            this.tsbApplySQLChanges.Enabled = true;
        }

        /// <summary>
        /// Checks if the query is valid, i.e. no column used in a mapping set was deleted
        /// </summary>
        /// <param name="columnsStr">
        /// The columns str.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool ValidateQuery(out string columnsStr)
        {
            bool isValid = true;
            columnsStr = string.Empty;
            Dictionary<string, string> columns = this.GetDatasetColumns(this.txtQuery.Text);

            // Every column used in a mapping set must appear among the new query's columns,
            // compared with case-sensitive ordinal equality. Example: used {A, B} and the query
            // returns {A}, which gives columnsStr "B," and false.
            foreach (string colName in this.ColumnsUsedInMappingSet)
            {
                bool containsColumn = false;
                foreach (string col in columns.Keys)
                {
                    if (colName == col)
                    {
                        containsColumn = true;
                        break;
                    }
                }

                if (!containsColumn)
                {
                    isValid = false;
                    columnsStr += colName + ",";
                }
            }

            if (!string.IsNullOrEmpty(columnsStr))
            {
                // Drops the trailing comma, so "B," becomes "B" for the message.
                columnsStr = columnsStr.Substring(0, columnsStr.Length - 1);
            }

            return isValid;
        }

        #endregion
    }
}

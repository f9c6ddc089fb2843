using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralralor.Ma.PluginAPI.Controller;
using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Ma.PluginAPI.UI
{
    /// <summary>
    /// Base of the query editor controls that build a dataset's query.
    /// </summary>
    public class BaseQueryControl : UserControl
    {
        /// <summary>
        /// Occurs when the query changes.
        /// </summary>
        public event EventHandler QueryChanged;

        /// <summary>
        /// Occurs when the editor asks the host to save the dataset.
        /// </summary>
        public event EventHandler MustSave;

        /// <summary>
        /// Gets or sets the dissemination database.
        /// </summary>
        public Database DdbDatabase { get; set; }

        /// <summary>
        /// Gets or sets the provider of the dissemination database.
        /// </summary>
        public IDdbProvider DdbProvider { get; set; }

        /// <summary>
        /// Gets or sets the names of the dataset columns used in mapping sets, which the editor
        /// must not remove.
        /// </summary>
        public ICollection<string> ColumnsUsedInMappingSet { get; set; }

        /// <summary>
        /// Gets a value indicating whether the host may rename dataset columns.
        /// </summary>
        public virtual bool AllowDatasetColumnNamesEditing
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user may change the dataset.
        /// </summary>
        public virtual bool CanUpdate { get; set; }

        /// <summary>
        /// Gets or sets the editor's own description of the query, stored with the dataset.
        /// </summary>
        public virtual string EditorMetadata { get; set; }

        /// <summary>
        /// Gets or sets the SQL query.
        /// </summary>
        public virtual string Query { get; set; }

        /// <summary>
        /// Gets the dataset columns of the query, name to name.
        /// </summary>
        /// <returns>The columns.</returns>
        public virtual Dictionary<string, string> GetDatasetColumns()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Checks whether the query can be saved.
        /// </summary>
        /// <param name="error">Why not, or null.</param>
        /// <returns>True when it can.</returns>
        public virtual bool CanBeSaved(out string error)
        {
            error = null;
            return true;
        }

        /// <summary>
        /// Renames a column alias of the query.
        /// </summary>
        /// <param name="oldAlias">The old alias.</param>
        /// <param name="newAlias">The new alias.</param>
        public virtual void ChangeColumnAlias(string oldAlias, string newAlias)
        {
        }

        /// <summary>
        /// Creates the controller of the dissemination database.
        /// </summary>
        /// <returns>The controller.</returns>
        protected ILocalDatabaseController CreateController()
        {
            return this.DdbProvider.GetLocalDatabaseController(this.DdbDatabase);
        }

        /// <summary>
        /// Shows the rows the query returns.
        /// </summary>
        protected virtual void PreviewQuery()
        {
            using (var preview = this.DdbProvider.GetQueryTest(this.DdbDatabase))
            {
                preview.Query = this.Query;
                preview.ShowDialog();
            }
        }

        /// <summary>
        /// Raises <see cref="QueryChanged"/>.
        /// </summary>
        protected void OnQueryChange()
        {
            var handler = this.QueryChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises <see cref="MustSave"/>.
        /// </summary>
        protected void OnMustSave()
        {
            var handler = this.MustSave;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}

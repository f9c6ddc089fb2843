namespace Ralralor.Ma.Model
{
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// A transcoding being edited: the rule table (a code and a local code id cell per column,
    /// TR_RULE_ID, then a cell per component), the columns, components, mapping and scripts.
    /// </summary>
    public class TranscodingTableInfo
    {
        private readonly List<TranscodingScript> _scriptCollection;

        private readonly List<string> _errorMessages = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TranscodingTableInfo"/> class.
        /// </summary>
        /// <param name="transcodingDataTable">The rule table.</param>
        /// <param name="columns">The dataset columns, with their positions in the table.</param>
        /// <param name="components">The components, with their positions in the table.</param>
        /// <param name="transcodingRuleIdPosition">The ordinal of the TR_RULE_ID cell.</param>
        /// <param name="componentMapping">The component mapping.</param>
        public TranscodingTableInfo(DataTable transcodingDataTable, DataSetColumnCollection columns, DsdComponentCollection components, int transcodingRuleIdPosition, Mapping componentMapping)
            : this(transcodingDataTable, columns, components, transcodingRuleIdPosition, componentMapping, new List<TranscodingScript>())
        {
        }

        private TranscodingTableInfo(DataTable transcodingDataTable, DataSetColumnCollection columns, DsdComponentCollection components, int transcodingRuleIdPosition, Mapping componentMapping, List<TranscodingScript> scripts)
        {
            this.TranscodingDataTable = transcodingDataTable;
            this.Columns = columns;
            this.Components = components;
            this.TranscodingRuleIdPosition = transcodingRuleIdPosition;
            this.ComponentMapping = componentMapping;
            this._scriptCollection = scripts;
        }

        /// <summary>Gets the rule table.</summary>
        public DataTable TranscodingDataTable { get; private set; }

        /// <summary>Gets the dataset columns.</summary>
        public DataSetColumnCollection Columns { get; private set; }

        /// <summary>Gets the dataset columns as a list indexed by position.</summary>
        public IList<DataSetColumn> ColumnsAsCollection
        {
            get { return this.Columns; }
        }

        /// <summary>Gets the components.</summary>
        public DsdComponentCollection Components { get; private set; }

        /// <summary>Gets the components as a list indexed by position.</summary>
        public IList<DsdComponent> ComponentsAsCollection
        {
            get { return this.Components; }
        }

        /// <summary>Gets the ordinal of the TR_RULE_ID cell.</summary>
        public int TranscodingRuleIdPosition { get; private set; }

        /// <summary>Gets the component mapping.</summary>
        public Mapping ComponentMapping { get; private set; }

        /// <summary>Gets the scripts.</summary>
        public IList<TranscodingScript> ScriptCollection
        {
            get { return this._scriptCollection; }
        }

        /// <summary>Gets the messages about codes that could not be used.</summary>
        public IList<string> ErrorMessages
        {
            get { return this._errorMessages; }
        }

        /// <summary>
        /// Returns a copy whose mapping can change (e.g. get a new TR_ID) without touching this
        /// one; the table, columns, components and scripts are shared.
        /// </summary>
        /// <returns>The copy.</returns>
        public TranscodingTableInfo Clone()
        {
            return new TranscodingTableInfo(this.TranscodingDataTable, this.Columns, this.Components, this.TranscodingRuleIdPosition, this.ComponentMapping.Clone(), this._scriptCollection);
        }
    }
}

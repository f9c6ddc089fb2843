using System;
using System.Collections.Generic;
using Ralralor.Ma.Helpers;
using Ralralor.Quavevio.PagedDataView;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace org.ralralor.ma.helpers
{
    /// <summary>
    /// Checks the values of a mapping set's coded components against their codelists.
    /// </summary>
    public class CodedComponentValidator
    {
        private const string CodesOfMappedComponents = @"SELECT C.ID AS COMPONENT_ID, I.ID AS CODE FROM COMPONENT_MAPPING M
            INNER JOIN COM_COL_MAPPING_COMPONENT MC ON MC.MAP_ID = M.MAP_ID
            INNER JOIN COMPONENT C ON C.COMP_ID = MC.COMP_ID
            INNER JOIN DSD_CODE D ON D.CL_ID = C.CL_ID
            INNER JOIN ITEM I ON I.ITEM_ID = D.LCD_ID
            WHERE M.MAP_SET_ID = {0}";

        private readonly long _mappingSetId;

        private readonly bool _allowEmpty;

        private Dictionary<string, HashSet<string>> _codesByComponent;

        private IList<string> _componentOrder = new string[0];

        /// <summary>
        /// Initializes a new instance of the <see cref="CodedComponentValidator"/> class.
        /// </summary>
        /// <param name="mappingSetId">The mapping set.</param>
        /// <param name="allowEmpty">Whether an empty value counts as valid.</param>
        public CodedComponentValidator(long mappingSetId, bool allowEmpty)
        {
            this._mappingSetId = mappingSetId;
            this._allowEmpty = allowEmpty;
        }

        /// <summary>
        /// Sets the component ID of each column, by column index.
        /// </summary>
        /// <param name="columns">The column names.</param>
        public void SetComponentOrder(IList<string> columns)
        {
            this._componentOrder = columns;
        }

        /// <summary>
        /// Collects the invalid codes of every row, per component ID.
        /// </summary>
        /// <param name="wrapper">The rows.</param>
        /// <param name="errorCodes">The invalid codes, per component ID.</param>
        public void Validate(IPagedWrapper wrapper, IDictionary<string, IDictionary<string, object>> errorCodes)
        {
            for (int row = 0; row < wrapper.RowCount; row++)
            {
                for (int col = 0; col < this._componentOrder.Count; col++)
                {
                    string code = wrapper.GetRecord(row, col);
                    if (!this.Validate(col, code))
                    {
                        IDictionary<string, object> codes;
                        if (!errorCodes.TryGetValue(this._componentOrder[col], out codes))
                        {
                            codes = new Dictionary<string, object>(StringComparer.Ordinal);
                            errorCodes.Add(this._componentOrder[col], codes);
                        }

                        codes[code] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the value of a column. A column that is not a coded component is always valid.
        /// </summary>
        /// <param name="col">The column index.</param>
        /// <param name="code">The value.</param>
        /// <returns>True if the value is valid.</returns>
        public bool Validate(int col, string code)
        {
            HashSet<string> codes;
            if (col >= this._componentOrder.Count || !this.CodesByComponent.TryGetValue(this._componentOrder[col], out codes))
            {
                return true;
            }

            return (this._allowEmpty && string.IsNullOrEmpty(code)) || codes.Contains(code ?? string.Empty);
        }

        /// <summary>
        /// Gets the codes of each mapped coded component, read once from the mapping store.
        /// </summary>
        private Dictionary<string, HashSet<string>> CodesByComponent
        {
            get
            {
                if (this._codesByComponent == null)
                {
                    var codesByComponent = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);
                    Database database = new MappingStoreConnectionManager().MappingStoreDatabase;
                    var command = database.GetSqlStringCommandFormat(CodesOfMappedComponents, database.CreateInParameter("mapSetId", System.Data.DbType.Int64, this._mappingSetId));
                    using (var reader = database.ExecuteReader(command))
                    {
                        while (reader.Read())
                        {
                            HashSet<string> codes;
                            string componentId = reader.GetString(0);
                            if (!codesByComponent.TryGetValue(componentId, out codes))
                            {
                                codes = new HashSet<string>(StringComparer.Ordinal);
                                codesByComponent.Add(componentId, codes);
                            }

                            codes.Add(reader.GetString(1));
                        }
                    }

                    this._codesByComponent = codesByComponent;
                }

                return this._codesByComponent;
            }
        }
    }
}

namespace Ralralor.Ma.Model
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The codes of one dissemination-database column.
    /// </summary>
    public class LocalCodesList
    {
        private readonly List<LocalCode> _codes;

        private LocalCodesList(string columnName, List<LocalCode> codes)
        {
            this.ColumnName = columnName;
            this._codes = codes;
        }

        /// <summary>Gets the column the codes come from.</summary>
        public string ColumnName { get; private set; }

        /// <summary>Gets the codes.</summary>
        public IList<LocalCode> Codes
        {
            get { return this._codes; }
        }

        /// <summary>
        /// Builds a list of codes without descriptions.
        /// </summary>
        /// <param name="codes">The codes.</param>
        /// <param name="columnName">The column they come from.</param>
        /// <returns>The new list.</returns>
        public static LocalCodesList FromStringList(IEnumerable<string> codes, string columnName)
        {
            return new LocalCodesList(columnName, codes.Select(code => new LocalCode(code)).ToList());
        }
    }
}

using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Ralralor.Quavevio.UI.DBConnectionDialog.Engine
{
    using Ralralor.Quavevio.UI.DBConnectionDialog.Constant;

    /// <summary>
    /// Parse the Oracle Data Source OracleConnectionString
    /// </summary>
    public class DataSourceParser
    {
        /// <summary>
        /// A regular expression to detect/parse a TNS easy connection where it actually detects if a hostname with some extra something follows.
        /// </summary>
        private static readonly Regex _easyConnectionRegex = new Regex(@"^(?<server>[0-9A-Za-z_\-\.]+)(:(?<port>[0-9]+))?\/(?<database>[0-9A-Za-z_\-\.]+)$", RegexOptions.CultureInvariant | RegexOptions.Compiled);

        /// <summary>
        /// Gets the type of the connection from the Data source.
        /// </summary>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <returns>
        /// The <see cref="OracleConnectionType"/>.
        /// </returns>
        public OracleConnectionType GetConnectionType(string dataSource)
        {
            // Blank input counts as Easy Connect. The regex needs host/service with an optional
            // port. "dbhost:1521/ORCL" and "dbhost/ORCL" match, but "ORCL" has no slash and does
            // not.
            if (string.IsNullOrWhiteSpace(dataSource) || _easyConnectionRegex.IsMatch(dataSource))
            {
                return OracleConnectionType.EasyConnect;
            }

            // Whitespace is removed, so "( DESCRIPTION =" is still recognized. The comparison
            // ignores case.
            string check = new string(dataSource.ToCharArray().Where(c => !Char.IsWhiteSpace(c)).ToArray());
            if (check.StartsWith("(DESCRIPTION", StringComparison.OrdinalIgnoreCase))
            {
                return OracleConnectionType.ConnectionDescription;
            }

            // Anything else is taken as a name to look up.
            return OracleConnectionType.TnsAlias;
        }
    }
}

using System;
using System.Linq;
using System.Text.RegularExpressions;
using Ralralor.Quavevio.UI.DBConnectionDialog.Constant;

// ReSharper disable once CheckNamespace
namespace Ralralor.Ma.OracleDdbPlugin
{
    /// <summary>
    /// This class is used to detect the type of an Oracle Connection String
    /// </summary>
    public class DataSourceParser
    {
        #region Static Fields

        /// <summary>
        /// Matches host[:port]/service, such as "db1:1521/ORCL" or "db1/ORCL". Any whitespace makes
        /// the match fail.
        /// </summary>
        private static readonly Regex _easyConnectionRegex = new Regex(@"^(?<server>[0-9A-Za-z_\-\.]+)(:(?<port>[0-9]+))?/(?<database>[0-9A-Za-z_\-\.]+)$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

        #endregion Static Fields

        #region Public Methods and Operators

        public OracleConnectionType GetConnectionType(string dataSource)
        {
            // Null, empty or blank input is treated as EasyConnect.
            if (string.IsNullOrWhiteSpace(dataSource))
            {
                return OracleConnectionType.EasyConnect;
            }

            if (_easyConnectionRegex.IsMatch(dataSource))
            {
                return OracleConnectionType.EasyConnect;
            }

            // trim all white spaces to verify if it is a description or alias
            string trimmedDatasource = new string(dataSource.ToCharArray().Where(c => !char.IsWhiteSpace(c)).ToArray());

            // This check is ordinal and case-sensitive, so "(description=..." falls through to
            // TnsAlias.
            if (trimmedDatasource.StartsWith("(DESCRIPTION", StringComparison.Ordinal))
            {
                return OracleConnectionType.ConnectionDescription;
            }

            // assume an alias is supplied in this case
            return OracleConnectionType.TnsAlias;
        }

        #endregion Public Methods and Operators
    }
}

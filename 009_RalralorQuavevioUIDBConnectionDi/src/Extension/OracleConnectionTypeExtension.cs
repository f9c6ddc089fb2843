using System;
using Ralralor.Quavevio.UI.DBConnectionDialog.Constant;

namespace Ralralor.Quavevio.UI.DBConnectionDialog.Extension
{
    /// <summary>
    /// The oracle connection type extension.
    /// </summary>
    public static class OracleConnectionTypeExtension
    {
        /// <summary>
        /// Returns a string with the name of the Connection type
        /// </summary>
        /// <param name="connectionType">
        /// The connection type.
        /// </param>
        /// <returns>
        /// Name of the Connection type
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="connectionType"/> is unknown</exception>
        public static string GetName(this OracleConnectionType connectionType)
        {
            // Display names for the connection type choices.
            switch (connectionType)
            {
                case OracleConnectionType.EasyConnect:
                    return "Easy Connect (EZCONNECT)";
                case OracleConnectionType.TnsAlias:
                    return "TNS Alias";
                case OracleConnectionType.ConnectionDescription:
                    return "Connection Description";
                default:
                    // Any other value, such as a cast integer, throws rather than showing a blank
                    // name.
                    throw new ArgumentOutOfRangeException("connectionType", connectionType, "Not supported");
            }
        }
    }
}

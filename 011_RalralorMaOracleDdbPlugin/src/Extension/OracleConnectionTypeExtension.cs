using System;
using Ralralor.Ma.OracleDdbPlugin.Constant;

namespace Ralralor.Ma.OracleDdbPlugin.Extension
{
    public static class OracleConnectionTypeExtension
    {
        /// <summary>
        /// Gets the display name of the connection type (the names of part 009).
        /// </summary>
        public static string GetName(this OracleConnectionType connectionType)
        {
            switch (connectionType)
            {
                case OracleConnectionType.EasyConnect:
                    return "Easy Connect (EZCONNECT)";
                case OracleConnectionType.TnsAlias:
                    return "TNS Alias";
                case OracleConnectionType.ConnectionDescription:
                    return "Connection Description";
                default:
                    throw new ArgumentOutOfRangeException("connectionType", connectionType, "Not supported");
            }
        }
    }
}

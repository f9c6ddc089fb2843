/*
 * Names the ways an Oracle connection can be specified; None is the zero default.
 */
namespace Ralralor.Quavevio.UI.DBConnectionDialog.Constant
{
    public enum OracleConnectionType
    {
        None, 
        EasyConnect, 
        TnsAlias, 
        ConnectionDescription,
    }
}

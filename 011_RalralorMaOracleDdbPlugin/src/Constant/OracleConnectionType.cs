namespace Ralralor.Ma.OracleDdbPlugin.Constant
{
    /// <summary>
    /// The form of an Oracle data source (as in part 009).
    /// </summary>
    public enum OracleConnectionType
    {
        EasyConnect,
        TnsAlias,
        ConnectionDescription
    }
}

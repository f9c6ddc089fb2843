namespace Ralralor.Ma.OracleDdbPlugin.UI
{
    /// <summary>
    /// The Oracle connect descriptor form: the TNS form with a multi-line box for a
    /// (DESCRIPTION=(ADDRESS=...)(CONNECT_DATA=...)) data source.
    /// </summary>
    public class DecsriptorOracleConnectionParametersUC : TnsOracleConnectionParametersUC
    {
        public DecsriptorOracleConnectionParametersUC()
            : base("Connect descriptor", 80)
        {
        }
    }
}

namespace Ralralor.Ma.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// The local codes of one column keyed by code.
    /// </summary>
    public class LocalCodeMap : Dictionary<string, LocalColumnCode>
    {
    }
}

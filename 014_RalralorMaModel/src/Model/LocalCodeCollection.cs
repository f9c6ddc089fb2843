namespace Ralralor.Ma.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// The local codes of one column as read from the mapping store.
    /// </summary>
    public class LocalCodeCollection : List<LocalColumnCode>
    {
    }
}

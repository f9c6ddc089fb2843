namespace org.ralralor.ma.Manager
{
    using System.Collections.Generic;

    /// <summary>
    /// Covariant in T, so a manager of a derived type can be used where one of a base type is
    /// expected.
    /// </summary>
    public interface IDdbManager<out T>
    {
        T GetInstance(string databaseVendor);

        /// <summary>
        /// Get instances for all the supported database vendors<br/>
        /// Will not include MySql yet, since it seems there is no installer for .NET 4
        /// </summary>
        IEnumerable<T> GetInstances();
    }
}

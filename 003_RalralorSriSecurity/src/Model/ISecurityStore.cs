namespace Ralralor.Sri.Security.Model
{
    /// <summary>
    /// Identifies a kind of security store (database, XML file).
    /// </summary>
    public interface ISecurityStore
    {
    }
}

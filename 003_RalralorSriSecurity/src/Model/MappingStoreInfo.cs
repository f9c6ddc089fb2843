namespace Ralralor.Sri.Security.Model
{
    /// <summary>
    /// A mapping store a user may access, by its store id.
    /// </summary>
    public class MappingStoreInfo
    {
        public string Name { get; set; }
    }
}

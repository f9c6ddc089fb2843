namespace Ralralor.Sri.Security.Model
{
    /// <summary>
    /// A named permission.
    /// </summary>
    public class AccessRule
    {
        public string Name { get; set; }
    }
}

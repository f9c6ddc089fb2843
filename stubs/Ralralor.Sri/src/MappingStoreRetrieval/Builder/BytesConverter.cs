// Stand-in for the maker's mapping-store library: bytes to hex text.
using System.Text;

namespace Ralralor.Sri.MappingStoreRetrieval.Builder
{
    /// <summary>
    /// Converts bytes to text.
    /// </summary>
    public class BytesConverter
    {
        /// <summary>Lower-case hex, two digits per byte.</summary>
        public string ConvertToHex(byte[] bytes)
        {
            var hex = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
            {
                hex.Append(b.ToString("x2"));
            }

            return hex.ToString();
        }
    }
}

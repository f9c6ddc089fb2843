// Stand-in for the maker's mapping-store library: random password salt.
using System.Security.Cryptography;

namespace Ralralor.Sri.MappingStoreRetrieval.Builder
{
    /// <summary>
    /// Builds a random salt.
    /// </summary>
    public class SaltBuilder
    {
        private const int SaltLength = 32;

        public byte[] Build()
        {
            var salt = new byte[SaltLength];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }

            return salt;
        }
    }
}

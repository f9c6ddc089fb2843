// Stand-in for the maker's mapping-store library: salted password hashing.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Ralralor.Sri.MappingStoreRetrieval.Builder
{
    /// <summary>
    /// Hashes a password with a salt. The same password, salt and algorithm always give the same
    /// hash, so a password is checked by hashing it again with the stored salt and algorithm.
    /// </summary>
    public class HashBuilder
    {
        private readonly BytesConverter _bytesConverter;

        public HashBuilder(BytesConverter bytesConverter)
        {
            this._bytesConverter = bytesConverter;
        }

        /// <summary>The hash of the UTF-8 bytes of the password followed by the salt in hex.</summary>
        /// <param name="algorithmName">A hash algorithm name such as "SHA256" or "SHA512".</param>
        public byte[] Build(string password, byte[] salt, string algorithmName)
        {
            using (var algorithm = HashAlgorithm.Create(algorithmName))
            {
                if (algorithm == null)
                {
                    throw new ArgumentException("Unknown hash algorithm: " + algorithmName, "algorithmName");
                }

                return algorithm.ComputeHash(Encoding.UTF8.GetBytes(password + this._bytesConverter.ConvertToHex(salt)));
            }
        }
    }
}

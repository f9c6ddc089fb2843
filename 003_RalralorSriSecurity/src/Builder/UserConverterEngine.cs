using Ralralor.Sri.MappingStoreRetrieval.Builder;
using Ralralor.Sri.MappingStoreRetrieval.Config;

namespace Ralralor.Sri.Security.Builder
{
    /// <summary>
    /// The <see cref="UserConverterEngine"/> indicate build a password 
    /// </summary>
    internal class UserConverterEngine
    {
        /// <summary>
        /// The default hash algorithm
        /// </summary>
        private readonly string _defaultHashAlgorithm = ConfigManager.Config.DefaultHashAlgorithm;

        /// <summary>
        /// The salt builder
        /// </summary>
        private readonly SaltBuilder _saltBuilder = new SaltBuilder();

        /// <summary>
        /// The hash builder
        /// </summary>
        private readonly HashBuilder _hashBuilder;

        /// <summary>
        /// The bytes converter
        /// </summary>
        private readonly BytesConverter _bytesConverter = new BytesConverter();

        /// <summary>
        /// Initializes a new instance of the <see cref="UserConverterEngine"/> class.
        /// </summary>
        public UserConverterEngine()
        {
            // The hash builder shares this instance's bytes converter. Field initializers run
            // before the constructor body, so _bytesConverter is set here. The default algorithm
            // is read from config once per instance.
            this._hashBuilder = new HashBuilder(this._bytesConverter);
        }

        /// <summary>
        /// fror the specified password.
        /// </summary>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <returns>
        /// The password details
        /// </returns>
        internal PasswordDetails From(string password)
        {
            // A null password gives PasswordDetails with Password, Salt and Algorithm all null,
            // and no hash is computed. An empty string is hashed like any other value.
            if (password == null)
            {
                return new PasswordDetails();
            }

            // A salt is built on each call and returned with the hash, because a later check needs
            // both.
            var salt = this._saltBuilder.Build();
            var hashResult = this._hashBuilder.Build(password, salt, this._defaultHashAlgorithm);
            // Hash and salt are stored as hex text. Algorithm records the one used, so a stored
            // value keeps its algorithm if the configured default later changes.
            return new PasswordDetails
            {
                Password = this._bytesConverter.ConvertToHex(hashResult),
                Salt = this._bytesConverter.ConvertToHex(salt),
                Algorithm = this._defaultHashAlgorithm
            };
        }
    }

    /// <summary>
    /// The password details
    /// </summary>
    internal class PasswordDetails
    {
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        internal string Password { get; set; }

        /// <summary>
        /// Gets or sets the salt.
        /// </summary>
        /// <value>
        /// The salt.
        /// </value>
        internal string Salt { get; set; }

        /// <summary>
        /// Gets or sets the algorithm.
        /// </summary>
        /// <value>
        /// The algorithm.
        /// </value>
        internal string Algorithm { get; set; }
    }
}

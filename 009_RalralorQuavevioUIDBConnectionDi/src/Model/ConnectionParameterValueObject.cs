using System;

namespace Ralralor.Quavevio.UI.DBConnectionDialog.Model
{
    /// <summary>
    /// The Connection Parameter Object
    /// </summary>
    /// <remarks>
    /// This is designed to be used as items in a <see cref="System.Windows.Forms.ComboBox"/> 
    /// </remarks>
    public class ConnectionParameterValueObject
    {
        /// <summary>
        /// Its generator returns null, so selecting Empty shows no form. ProviderName is null,
        /// which makes IsValid false.
        /// </summary>
        private static readonly ConnectionParameterValueObject _empty = new ConnectionParameterValueObject(() => null, Provider.None.ToString(), null);

        /// <summary>
        /// The _connection parameters.
        /// </summary>
        private readonly IConnectionForm _connectionParameters;

        /// <summary>
        /// The _generator.
        /// </summary>
        private readonly Func<IConnectionForm> _generator;

        /// <summary>
        /// The _name.
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// The _provider name.
        /// </summary>
        private readonly string _providerName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionParameterValueObject"/> class.
        /// </summary>
        /// <param name="generator">
        /// The generator of the <see cref="IConnectionForm"/>.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="providerName">
        /// Name of the provider.
        /// </param>
        public ConnectionParameterValueObject(Func<IConnectionForm> generator, string name, string providerName)
        {
            // Only the generator is set, so every read of ConnectionParameters creates a new form.
            this._generator = generator;
            this._name = name;
            this._providerName = providerName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionParameterValueObject"/> class.
        /// </summary>
        /// <param name="connectionParameters">
        /// The connection parameters.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="providerName">
        /// Name of the provider.
        /// </param>
        public ConnectionParameterValueObject(IConnectionForm connectionParameters, string name, string providerName)
        {
            // A fixed instance: every read of ConnectionParameters returns this same form.
            this._connectionParameters = connectionParameters;
            this._name = name;
            this._providerName = providerName;
        }

        /// <summary>
        /// Gets the empty.
        /// </summary>
        /// <value>
        /// The empty.
        /// </value>
        public static ConnectionParameterValueObject Empty
        {
            get
            {
                return _empty;
            }
        }

        /// <summary>
        /// Gets the connection parameters.
        /// </summary>
        /// <value>
        /// The connection parameters.
        /// </value>
        public IConnectionForm ConnectionParameters
        {
            get
            {
                // A fixed instance takes precedence. Otherwise the generator runs on every read.
                return this._connectionParameters ?? this._generator.Invoke();
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this._name;
            }
        }

        /// <summary>
        /// Gets the name of the provider.
        /// </summary>
        /// <value>
        /// The name of the provider.
        /// </value>
        public string ProviderName
        {
            get
            {
                return this._providerName;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object" /> to compare with this instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same type, so a subclass instance never equals a base instance.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((ConnectionParameterValueObject)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes only the name, to stay consistent with Equals. A null name hashes to 0.
            return (this._name != null) ? this._name.GetHashCode() : 0;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The ComboBox displays this text when no DisplayMember is set.
            return this.Name;
        }

        /// <summary>
        /// Returns true if they are the same.
        /// Only compares the name. It does not compare <see cref="ConnectionParameters"/>
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// True if they are the same.
        /// </returns>
        protected bool Equals(ConnectionParameterValueObject other)
        {
            if (other == null)
            {
                // Equals(object) already screens out null, so only a subclass calling this
                // directly can reach the throw.
                throw new ArgumentNullException("other");
            }

            // Ordinal, case-sensitive. Two null names count as equal.
            return string.Equals(this._name, other._name);
        }
    }
}

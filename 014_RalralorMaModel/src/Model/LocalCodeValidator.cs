namespace Ralralor.Ma.Model
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Checks that a value read from the dissemination database can be stored as a local code,
    /// and records why when it cannot.
    /// </summary>
    public class LocalCodeValidator
    {
        private readonly string _columnName;

        private readonly ICollection<string> _messages;

        private readonly int _maxLength;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalCodeValidator"/> class.
        /// </summary>
        /// <param name="columnName">The column, named in the messages.</param>
        /// <param name="messages">Receives one message per rejected value.</param>
        /// <param name="maxLength">The longest code allowed; zero or less for no limit.</param>
        public LocalCodeValidator(string columnName, ICollection<string> messages, int maxLength)
        {
            this._columnName = columnName;
            this._messages = messages;
            this._maxLength = maxLength;
        }

        /// <summary>
        /// Rejects null, empty and too long values.
        /// </summary>
        /// <param name="localCode">The raw value.</param>
        /// <returns>True when the value can be a local code.</returns>
        public bool IsValidLocalCode(object localCode)
        {
            var code = Convert.IsDBNull(localCode) ? null : Convert.ToString(localCode);
            if (string.IsNullOrEmpty(code))
            {
                this.Reject("an empty or NULL value was skipped.");
                return false;
            }

            if (this._maxLength > 0 && code.Length > this._maxLength)
            {
                this.Reject(string.Format(CultureInfo.InvariantCulture, "the code '{0}' is longer than {1} characters and was skipped.", code, this._maxLength));
                return false;
            }

            return true;
        }

        private void Reject(string reason)
        {
            this._messages.Add(string.Format(CultureInfo.InvariantCulture, "Column '{0}': {1}", this._columnName, reason));
        }
    }
}

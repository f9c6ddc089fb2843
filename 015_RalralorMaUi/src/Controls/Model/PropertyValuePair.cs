namespace Ralralor.Ma.Ui.Controls.Model
{
    /// <summary>
    /// One property name and its value, as shown by <see cref="ObjectInformation"/>.
    /// </summary>
    public class PropertyValuePair
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyValuePair"/> class.
        /// </summary>
        /// <param name="key">The property name.</param>
        /// <param name="value">The property value.</param>
        public PropertyValuePair(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        /// <summary>Gets the property name.</summary>
        public string Key { get; private set; }

        /// <summary>Gets the property value.</summary>
        public string Value { get; private set; }
    }
}

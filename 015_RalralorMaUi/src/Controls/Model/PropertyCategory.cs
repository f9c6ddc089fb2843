namespace Ralralor.Ma.Ui.Controls.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// A named group of property/value rows.
    /// </summary>
    public class PropertyCategory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyCategory"/> class.
        /// </summary>
        /// <param name="name">The category title.</param>
        /// <param name="values">The rows; read once here.</param>
        public PropertyCategory(string name, IEnumerable<PropertyValuePair> values)
        {
            this.Name = name;
            this.Values = new List<PropertyValuePair>(values);
        }

        /// <summary>Gets the category title.</summary>
        public string Name { get; private set; }

        /// <summary>Gets the rows.</summary>
        public IList<PropertyValuePair> Values { get; private set; }
    }
}

namespace Ralralor.Ma.Model
{
    using System;

    /// <summary>
    /// Thrown when a query column name cannot be used as a dataset column name.
    /// </summary>
    [Serializable]
    public class DataSetColumnNameException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataSetColumnNameException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public DataSetColumnNameException(string message)
            : base(message)
        {
        }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;

namespace Ralralor.Ma.PluginAPI.Controller
{
    /// <summary>
    /// Interface to retrieve local codes
    /// </summary>
    public interface ILocalDatabaseController
    {
        /// <summary>
        /// Gets the available codes.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="count">The counted number of codes allowed. Provide 0 for no limit.</param>
        /// <returns>
        /// A list of non null available codes
        /// </returns>
        /// <exception cref="System.InvalidCastException">
        /// The value returned from the column is not string nor convertible to a long or decimal.
        /// </exception>
        List<object> GetAvailableCodes(string tableName, string columnName, int count);

        /// <summary>
        /// Gets the available codes.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="tableInfo">The table info.</param>
        /// <returns>A new Data table with the codes of all columns grouped by their colum names</returns>
        DataTable GetAvailableCodes(string tableName, TranscodingTableInfo tableInfo);

        /// <summary>
        /// Gets the available codes.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="dataSetColumnCollection">The data set column collection.</param>
        /// <returns>A new transcoding code list with the codes of all columns grouped by their colum names</returns>
        TranscodingCodesList GetAvailableCodes(string tableName, Collection<DataSetColumn> dataSetColumnCollection);

        /// <summary>
        /// Gets the available codes with description.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="columnId">The column id.</param>
        /// <param name="strTb">The string tb.</param>
        /// <param name="strRelField">The string rel field.</param>
        /// <param name="strDesc">The string desc.</param>
        /// <returns>The available decriptions</returns>
        /// <exception cref="System.InvalidCastException">
        /// The value returned from the column is not string nor convertible to a long or decimal.
        /// </exception>
        LocalCodesList GetAvailableCodesWithDescription(string tableName, string columnName, long columnId, string strTb, string strRelField, string strDesc);

        /// <summary>
        /// Retrieves a list of available codes but ordered
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>A list of available codes</returns>
        /// <exception cref="System.InvalidCastException">
        /// The value returned from the column is not string nor convertible to a long or decimal.
        /// </exception>
        List<object> GetAvailableOrderedCodes(string tableName, string columnName);

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <param name="tableName">Name of the data set.</param>
        /// <returns>the table schema</returns>
        DataTable GetSchema(string tableName);

        /// <summary>
        /// Read all tables in current database
        /// </summary>
        /// <returns>a datatable of all tables</returns>
        DataTable RetrieveTables();
    }
}

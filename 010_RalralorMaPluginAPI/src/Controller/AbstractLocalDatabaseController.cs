/*
 * Forwards every member of ILocalDatabaseController to a wrapped controller. A vendor subclass
 * overrides only the virtual methods its database handles differently and inherits the rest. The
 * class holds no state besides the wrapped controller, and each method returns the wrapped result
 * unchanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model;

namespace Ralralor.Ma.PluginAPI.Controller
{
    /// <summary>
    /// Base of vendor controllers: hands every call to the decorated controller; vendors
    /// override what their database does differently.
    /// </summary>
    public abstract class AbstractLocalDatabaseController : ILocalDatabaseController
    {
        /// <summary>
        /// The decorated controller.
        /// </summary>
        private readonly ILocalDatabaseController _decoratedController;

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractLocalDatabaseController"/> class.
        /// </summary>
        /// <param name="decoratedController">The decorated controller.</param>
        protected AbstractLocalDatabaseController(ILocalDatabaseController decoratedController)
        {
            // The argument is stored without a null check, so a null controller shows up only when
            // a forwarded method is first called.
            this._decoratedController = decoratedController;
        }

        /// <inheritdoc />
        public virtual List<object> GetAvailableCodes(string tableName, string columnName, int count)
        {
            // The three GetAvailableCodes overloads are separate virtual members, so overriding
            // one leaves the other two still forwarded.
            return this._decoratedController.GetAvailableCodes(tableName, columnName, count);
        }

        /// <inheritdoc />
        public virtual DataTable GetAvailableCodes(string tableName, TranscodingTableInfo tableInfo)
        {
            return this._decoratedController.GetAvailableCodes(tableName, tableInfo);
        }

        /// <inheritdoc />
        public virtual TranscodingCodesList GetAvailableCodes(string tableName, Collection<DataSetColumn> dataSetColumnCollection)
        {
            return this._decoratedController.GetAvailableCodes(tableName, dataSetColumnCollection);
        }

        /// <inheritdoc />
        public virtual LocalCodesList GetAvailableCodesWithDescription(string tableName, string columnName, long columnId, string strTb, string strRelField, string strDesc)
        {
            return this._decoratedController.GetAvailableCodesWithDescription(tableName, columnName, columnId, strTb, strRelField, strDesc);
        }

        /// <inheritdoc />
        public virtual List<object> GetAvailableOrderedCodes(string tableName, string columnName)
        {
            // Overriding GetAvailableCodes does not change this method. Ordered codes still come
            // from the wrapped controller unless this method is overridden too.
            return this._decoratedController.GetAvailableOrderedCodes(tableName, columnName);
        }

        /// <inheritdoc />
        public virtual DataTable GetSchema(string tableName)
        {
            return this._decoratedController.GetSchema(tableName);
        }

        /// <inheritdoc />
        public virtual DataTable RetrieveTables()
        {
            return this._decoratedController.RetrieveTables();
        }
    }
}

namespace Ralralor.Ma.Ui.QueryEditors.Manager
{
    using System.Collections.Generic;

    using Ralralor.Ma.PluginAPI.Controller;
    using Ralralor.Ma.Model.Interface;

    /// <summary>
    /// The constraint manager base.
    /// </summary>
    public abstract class ConstraintManagerBase
    {
        #region Fields

        /// <summary>
        /// Reference to the <see cref="ILocalDatabaseController"/>
        /// </summary>
        private readonly ILocalDatabaseController _localDatabaseController;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstraintManagerBase"/> class.
        /// </summary>
        /// <param name="localDatabaseController">
        /// The local database controller.
        /// </param>
        protected ConstraintManagerBase(ILocalDatabaseController localDatabaseController)
        {
            // Stored without a null check, so a null controller only fails when codes are first
            // requested.
            this._localDatabaseController = localDatabaseController;
        }

        #endregion Constructors

        #region Public Methods and Operators

        /// <summary>
        /// Gets available codes.
        /// </summary>
        /// <param name="columnInstance">
        /// The column instance.
        /// </param>
        /// <returns>
        /// The available constraint codes.
        /// </returns>
        public virtual IEnumerable<object> GetAvailableCodes(IColumnInstance columnInstance)
        {
            // Codes are looked up by table and column name alone, so instances of the same table
            // share codes. columnInstance and its TableInstance must not be null. Derived managers
            // may override this lookup.
            return
                this._localDatabaseController.GetAvailableOrderedCodes(
                    columnInstance.TableInstance.Name, columnInstance.Name);
        }

        #endregion Public Methods and Operators
    }
}

namespace Ralralor.Quavevio.PagedDataView
{
    using System;

    /// <summary>
    /// Event args used by the StatusUpdateEvent in <see cref="PagedListView"/>
    /// </summary>
    public class StatusUpdateEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// The is completed.
        /// </summary>
        private readonly bool _isCompleted;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusUpdateEventArgs"/> class.
        /// </summary>
        /// <param name="isCompleted">
        /// The is completed. Indicate whether the operation is finished
        /// </param>
        public StatusUpdateEventArgs(bool isCompleted)
        {
            // PagedListView passes false when a row fetch starts and true once all pending fetches
            // have come back.
            this._isCompleted = isCompleted;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether the operation is finished.
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                return this._isCompleted;
            }
        }

        #endregion
    }
}

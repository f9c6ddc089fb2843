namespace Ralralor.Quavevio.PagedDataView
{
    using System;

    /// <summary>
    /// This class encapsulates a cache of rows. The cache has two states, fully constructed and under construction. 
    /// 
    /// <para>
    /// When the cache is under construction this means that the cache only holds values from <see cref="_lastRequestedRow"/> to 
    /// the length of the cache.
    /// </para>
    /// 
    /// <para>
    /// To indicate that the cache is in fact under construction the cache holds a <see cref="AsyncResult"/>. From that point accessing the cache 
    /// requires a lock on <see cref="SyncObj"/> because when the cache is under construction the records are added asynchronously.
    /// </para>
    /// </summary>
    public class TableCache
    {
        #region Fields

        /// <summary>
        /// The last requested row.
        /// </summary>
        private readonly int _lastRequestedRow;

        /// <summary>
        /// The synchronise object.
        /// </summary>
        private readonly object _syncObj = new object();

        /// <summary>
        /// The asynchronus call result.
        /// </summary>
        private IAsyncResult asyncResult;

        /// <summary>
        /// The empty values.
        /// </summary>
        private string[] emptyValuesField;

        /// <summary>
        /// The table.
        /// </summary>
        private string[][] tableField;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initialises a new instance of the <see cref="TableCache"/> class.
        /// </summary>
        /// <param name="row">
        /// The initial/first row of this table cache.
        /// </param>
        /// <param name="pageSize">
        /// THe size of this table.
        /// </param>
        public TableCache(int row, int pageSize)
        {
            // Every slot starts as null, meaning the row is not loaded. TryGetCachedRecord reports
            // such a slot as EmptyValues.
            this.Table = new string[pageSize][];
            // This row is slot 0 of Table.
            this._lastRequestedRow = row;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the async result.
        /// </summary>
        public IAsyncResult AsyncResult
        {
            get
            {
                return this.asyncResult;
            }

            set
            {
                this.asyncResult = value;
            }
        }

        /// <summary>
        /// Gets the sync obj.
        /// </summary>
        public object SyncObj
        {
            get
            {
                return this._syncObj;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the empty values
        /// </summary>
        internal string[] EmptyValues
        {
            get
            {
                return this.emptyValuesField;
            }

            set
            {
                this.emptyValuesField = value;
            }
        }

        /// <summary>
        /// Gets the cached table
        /// </summary>
        internal string[][] Table
        {
            get
            {
                return this.tableField;
            }

            private set
            {
                this.tableField = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Get the row. Assumes that the row is in Cache. otherwise it fails.
        /// </summary>
        /// <remarks>
        /// Caller should make sure that Locks before using this
        /// </remarks>
        public string[] GetRow(int row)
        {
            // There is no bounds check: a row outside the cache throws IndexOutOfRangeException,
            // and a slot not yet filled returns null.
            int relRow = this.GetRelativeRow(row);
            return this.Table[relRow];
        }

        /// <summary>
        /// Try to get the item from the cache. It will return null if the item is not cached.
        /// </summary>
        public string[] TryGetCachedRecord(int row)
        {
            int relRow = this.GetRelativeRow(row);
            string[] retval = null;
            // Only a slot from 0 to Table.Length-1 is a hit; anything else returns null.
            if (!(relRow < 0 || relRow >= this.Table.Length))
            {
                // An unfilled slot returns the placeholder, so a page that is still loading counts
                // as cached and no second read is started for it.
                retval = this.Table[relRow] ?? this.EmptyValues;
            }

            return retval;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The get relative row.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private int GetRelativeRow(int row)
        {
            // For example, with a first row of 2048, row 2050 maps to slot 2.
            return row - this._lastRequestedRow;
        }

        #endregion
    }
}

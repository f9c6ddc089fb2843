namespace Ralralor.Quavevio.PagedDataView
{
    using System;
    using System.Collections.Generic;

    using Ralralor.Quavevio.PagedDataView.Properties;

    /// <summary>
    /// Unlike the original implementation this implementation uses lookaside caching. 
    /// This is a watered down version of the original MRU 1024 records page cache. 
    /// <para>This implementation reduces resource usage; avoids caching when a user reads forward then backward the dataset.
    /// This implementation is read-only and forwardly.</para>
    /// </summary>
    public abstract class PagedWrapperBase : IPagedWrapper
    {
        #region Constants

        /// <summary>
        /// The max tables to cache
        /// </summary>
        protected const int MaxTables = 2;

        /// <summary>
        /// The page size.
        /// </summary>
        protected const int PageSize = 1 << 10;

        #endregion

        #region Fields

        /// <summary>
        /// The column name index map.
        /// </summary>
        private readonly Dictionary<string, int> _columnNameIndexMap = new Dictionary<string, int>(StringComparer.Ordinal);

        /// <summary>
        /// The columns.
        /// </summary>
        private readonly List<string> _columns = new List<string>();
        
        /// <summary>
        /// Cache two tables lookaside. Normally readers go forwards. This saves us the trouble of caching all the lines
        /// just to cover the weird case when users go forward and backwards.
        /// </summary>
        private readonly LinkedList<TableCache> _tableCaches = new LinkedList<TableCache>();

        /// <summary>
        /// The canceled.
        /// </summary>
        private bool _canceled;

        /// <summary>
        /// The empty values.
        /// </summary>
        private string[] _emptyValues;

        /// <summary>
        /// The maximum page.
        /// </summary>
        private int _maxPage;

        /// <summary>
        /// The rowCount field
        /// </summary>
        private long _rowCount;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initialises a new instance of the <see cref="PagedWrapperBase"/> class.
        /// </summary>
        /// <param name="rowCount">
        /// The rowCount count.
        /// </param>
        /// <exception cref="ArgumentException">
        /// When rowCount is negative. It can be zero
        /// </exception>
        protected PagedWrapperBase(long rowCount)
        {
            // Zero rows is allowed for an empty dataset; only a negative count is rejected.
            if (rowCount < 0)
            {
                throw new ArgumentException(Resources.ErrorRecordCountNegative, "rowCount");
            }

            this._rowCount = rowCount;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="PagedWrapperBase"/> class.
        /// </summary>
        /// <param name="rowCount">
        /// The rowCount count.
        /// </param>
        /// <param name="columns">
        /// The columns.
        /// </param>
        protected PagedWrapperBase(int rowCount, IEnumerable<string> columns)
            : this(rowCount)
        {
            // Columns keep the order of the given sequence, and that order is the column index
            // used by GetName and the row arrays.
            this._columns.AddRange(columns);
            // One empty string per column. This one array is shared as the placeholder for every
            // row that is not loaded.
            this._emptyValues = new string[this._columns.Count];
            for (int i = 0; i < this._emptyValues.Length; i++)
            {
                this._emptyValues[i] = string.Empty;
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// The new value event.
        /// </summary>
        public event EventHandler NewValueEvent;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the map of column name to indices,
        /// </summary>
        public Dictionary<string, int> ColumnNameIndexMap
        {
            get
            {
                return this._columnNameIndexMap;
            }
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public IList<string> Columns
        {
            get
            {
                return this._columns;
            }
        }

        /// <summary>
        /// Gets The number of columns/fields in the join view
        /// </summary>
        public int FieldCount
        {
            get
            {
                return this._columns.Count;
            }
        }

        /// <summary>
        /// <see cref="IPagedWrapper.RowCount"/>
        /// </summary>
        public long RowCount
        {
            get
            {
                return this._rowCount;
            }
            set
            {
                this._rowCount = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets The maximum number of record to read once and store in memory.
        /// </summary>
        protected internal int MaxPage
        {
            get
            {
                return this._maxPage;
            }

            set
            {
                this._maxPage = value;
            }
        }

        /// <summary>
        /// Gets already canceled.
        /// </summary>
        protected bool Canceled
        {
            get
            {
                return this._canceled;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// <see cref="IDisposable.Dispose()"/>
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the row if it is cached; otherwise starts reading its page in the background and returns null.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>
        /// </returns>
        public virtual string[] GetAsync(int row)
        {
            // After Cancel, the shared empty row is returned and no new read is started.
            if (this.Canceled)
            {
                return this.EmptyValues();
            }

            this.ValidateRowIndex(row);
            // A row of a page that is still loading comes back as the empty placeholder, not null.
            // Getting a value back does not mean the data has arrived.
            string[] cachedRecord = this.TryGetCachedRecord(row);
            if (cachedRecord != null)
            {
                return cachedRecord;
            }

            // At most MaxTables (2) caches are kept; creating one past that drops the oldest.
            var cache = this.CreateTableCache(row);
            var action = new GetRowFunc(this.GetPage);
            // GetPage runs on a thread-pool thread through the delegate, and Done is called when
            // it ends. AsyncResult is stored so Dispose can wait for it.
            cache.AsyncResult = action.BeginInvoke(cache, row, this.Done, action);
            return null;
        }

        /// <summary>
        /// Gets column name index map
        /// </summary>
        /// <param name="col">
        /// The col.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GetName(int col)
        {
            // An index outside 0 to FieldCount-1 throws ArgumentOutOfRangeException.
            return this._columns[col];
        }

        /// <summary>
        /// Gets column name index map
        /// </summary>
        /// <param name="colName">
        /// The name of the column.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int GetOrdinal(string colName)
        {
            // An unknown column name throws KeyNotFoundException.
            return this._columnNameIndexMap[colName];
        }

        /// <summary>
        /// <see cref="IPagedWrapper.GetRecord(int,int)"/>
        /// </summary>
        /// <param name="row">
        /// </param>
        /// <param name="col">
        /// </param>
        public virtual string GetRecord(int row, int col)
        {
            string[] line = this.GetRecord(row);
            if (line != null)
            {
                return line[col];
            }

            // Gives an empty string when no row comes back.
            return string.Empty;
        }

        /// <summary>
        /// <see cref="IPagedWrapper.GetRecord(int)"/>
        /// </summary>
        /// <param name="row">
        /// </param>
        public virtual string[] GetRecord(int row)
        {
            if (this.Canceled)
            {
                return this.EmptyValues();
            }

            this.ValidateRowIndex(row);
            string[] cachedRecord = this.TryGetCachedRecord(row);
            if (cachedRecord != null)
            {
                return cachedRecord;
            }

            var cache = this.CreateTableCache(row);
            // Reads the page on the calling thread and blocks until it is done; the grid calls
            // this on the UI thread.
            return this.GetPage(cache, row);
        }

        /// <summary>
        /// Gets record from row and column name.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <param name="colName">
        /// The col Name.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GetRecord(int row, string colName)
        {
            int col = this.GetOrdinal(colName);

            return this.GetRecord(row, col);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The get first row.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        protected abstract int GetFirstRow(int row);

        /// <summary>
        /// Gets the complete table. The caller doesn't have to worry about locking
        /// </summary>
        protected abstract string[] GetPage(TableCache tableCache, int row);

        /// <summary>
        /// Marks this instance as canceled.
        /// </summary>
        protected void Cancel()
        {
            this._canceled = true;
        }

        /// <summary>
        /// <see cref="IDisposable.Dispose()"/>
        /// </summary>
        /// <param name="disposing">
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancel is set first, so Done stops raising NewValueEvent and new requests stop
                // starting reads while the waits below run.
                this.Cancel();
                foreach (var tableCache in this._tableCaches)
                {
                    // Dispose blocks until every read started for a listed cache has finished.
                    if (tableCache.AsyncResult != null)
                    {
                        // Wait for aborted or finished the completion of GetInternalDataTable
                        tableCache.AsyncResult.AsyncWaitHandle.WaitOne();

                        // Not necessary but it releases the handle more promptly,
                        // rather then relying on finalization.
                        tableCache.AsyncResult.AsyncWaitHandle.Close();
                        tableCache.AsyncResult = null;
                    }
                }
            }
        }

        /// <summary>
        /// The AsyncCallback used by get row
        /// </summary>
        /// <param name="result">
        /// The result.
        /// </param>
        protected void Done(IAsyncResult result)
        {
            // After cancel, no event is raised, because the view that handled it may already be
            // gone.
            if (this._canceled)
            {
                return;
            }

            // Raised on the background thread that ran GetPage; handlers must move to the UI
            // thread themselves.
            this.OnNewValueEvent(EventArgs.Empty);
        }

        /// <summary>
        /// Gets the empty values.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> filled with empty values. The array is the same length as <see cref="FieldCount"/>.
        /// </returns>
        protected string[] EmptyValues()
        {
            // The same array is returned for every empty row, so callers must not change it. It
            // stays null if the row-count-only constructor was used and SetEmptyValues was never
            // called.
            return this._emptyValues;
        }

        /// <summary>
        /// Raises the <see cref="NewValueEvent"/> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        protected void OnNewValueEvent(EventArgs e)
        {
            var handler = this.NewValueEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Allows concrete implementations to set the empty values.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        protected void SetEmptyValues(string[] value)
        {
            // This array is shared by every cache created afterwards, and by the canceled path.
            this._emptyValues = value;
        }

        /// <summary>
        /// Try to get the value from the cache.
        /// </summary>
        /// <param name="row">
        /// The row asked for.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        protected string[] TryGetCachedRecord(int row)
        {
            LinkedListNode<TableCache> linkedListNode = this._tableCaches.First;
            string[] cachedRecord = null;
            // The caches are searched oldest first, and the first one that covers the row wins,
            // placeholder or not.
            for (; linkedListNode != null && cachedRecord == null; cachedRecord = linkedListNode.Value.TryGetCachedRecord(row), linkedListNode = linkedListNode.Next)
            {
            }

            return cachedRecord;
        }

        #endregion

        /// <summary>
        /// Create a new cache and reset data structures where needed.
        /// </summary>
        private TableCache CreateTableCache(int row)
        {
            TableCache cache;
            // The cache spans MaxPage rows from GetFirstRow(row). For example, a first row of 2048
            // with MaxPage 1024 covers rows 2048 to 3071.
            cache = new TableCache(this.GetFirstRow(row), this.MaxPage) { EmptyValues = this.EmptyValues() };

            this._tableCaches.AddLast(cache);
            if (this._tableCaches.Count > MaxTables)
            {
                // The dropped cache is no longer searched, and a read still running for it is not
                // waited for in Dispose.
                this._tableCaches.RemoveFirst();
            }

            return cache;
        }

        /// <summary>
        /// The validate row index.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        private void ValidateRowIndex(int row)
        {
            if (RowCount < row && row < 0)
            {
                throw new ArgumentException(Resources.ErrorInvalidRow + RowCount, "row");
            }
        }

        #region Nested type: GetRowFunc

        /// <summary>
        /// The get page function delegate
        /// </summary>
        private delegate string[] GetRowFunc(TableCache tableCache, int row);

        #endregion
    }
}

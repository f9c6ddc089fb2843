namespace Ralralor.Quavevio.PagedDataView
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Windows.Forms;

    using Ralralor.Ma.Ui.Controls;

    /// <summary>
    /// ListView extension.
    /// </summary>
    public partial class PagedListView : UserControl
    {
        #region Fields

        /// <summary>
        /// The scroll lock.
        /// </summary>
        private readonly object _scrollLock = new object();

        /// <summary>
        /// The stats.
        /// </summary>
        private readonly Stats _stats = new Stats();

        /// <summary>
        /// The status update lock.
        /// </summary>
        private readonly object _statusUpdateLock = new object();

        /// <summary>
        /// The cached items array.
        /// </summary>
        private ListViewItem[] _cachedItems;

        /// <summary>
        /// The index to the first cache item.
        /// </summary>
        private int _firstCacheItem;

        /// <summary>
        /// This boolean flag is set to true during scrolling to prevent interim events.
        /// </summary>
        private bool _isScrolling;

        /// <summary>
        /// The null values to show during scroll
        /// </summary>
        private ListViewItem _nullValues;

        /// <summary>
        /// The paged wrapper.
        /// </summary>
        private IPagedWrapper _pagedWrapper;

        /// <summary>
        /// The grid row count. This is used for virtual mode
        /// </summary>
        private int _rowCount;

        /// <summary>
        /// The status update counter.
        /// </summary>
        private int _statusUpdateCounter;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PagedListView"/> class.
        /// </summary>
        public PagedListView()
        {
            this.InitializeComponent();
            this.listView1.EnableDoubleBuffering();
            // listView1 runs in VirtualMode, so every row it shows is asked for through
            // RetrieveVirtualItem; without this handler no rows appear.
            this.listView1.RetrieveVirtualItem += this.ListView1RetrieveVirtualItem;
            // Disposed is raised from base.Dispose, after the Dispose override has already run
            // Reset.
            this.Disposed += this.OnDisposed;
            // CacheVirtualItems gives the range the ListView is about to show, so those rows can
            // be fetched into _cachedItems ahead of time.
            this.listView1.CacheVirtualItems += this.ListView1OnCacheVirtualItems;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// A new ListViewItem event.
        /// </summary>
        public event EventHandler<NewListViewItemEventArgs> NewListViewItem;

        /// <summary>
        /// A status update event.
        /// </summary>
        public event EventHandler<StatusUpdateEventArgs> StatusUpdateEvent;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the embedded list view.
        /// </summary>
        public ListView EmbeddedListView
        {
            get
            {
                return this.listView1;
            }
        }

        /// <summary>
        /// Gets or sets the paged wrapper.
        /// </summary>
        /// <value>The paged wrapper.</value>
        public IPagedWrapper PagedWrapper
        {
            get
            {
                return this._pagedWrapper;
            }

            set
            {
                // Assigning the same non-null wrapper again does nothing. Going on would let Reset
                // dispose it, and SetupView would then run on the disposed wrapper.
                if (ReferenceEquals(this._pagedWrapper, value) && this._pagedWrapper != null)
                {
                    return;
                }

                // Reset disposes the previous wrapper and clears the columns before the new
                // wrapper is set up, so columns from two wrappers never pile up.
                this.Reset();

                this._pagedWrapper = value;
                if (this._pagedWrapper != null)
                {
                    this.SetupView();
                }
            }
        }

        /// <summary>
        /// Gets or sets the grid row count. This is used for virtual mode
        /// </summary>
        public int RowCount
        {
            get
            {
                return this._rowCount;
            }

            set
            {
                this._rowCount = value;
                if (this.listView1 != null)
                {
                    this.listView1.VirtualListSize = this._rowCount;
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The reset.
        /// </summary>
        public void Reset()
        {
            // Each reset writes the counters to the trace output and then starts them again from
            // zero.
            Trace.WriteLine(this._stats);
            this._stats.Clear();

            if (this.listView1 != null)
            {
                this.listView1.Columns.Clear();
                // A size of zero stops the ListView from asking for rows of the wrapper that is
                // about to be disposed.
                this.listView1.VirtualListSize = 0;
            }

            if (this._pagedWrapper != null)
            {
                // Unsubscribe before disposing, so page reads from the old wrapper no longer
                // repaint this view.
                this._pagedWrapper.NewValueEvent -= this.PagedWrapperOnNewValueEvent;
                // The view owns the wrapper it is given. Reset disposes it, so the caller must not
                // keep using it afterwards.
                this._pagedWrapper.Dispose();
                this._pagedWrapper = null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// <see cref="Control.Dispose"/>
        /// </summary>
        /// <param name="disposing">
        /// Whether the object is disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            if (disposing)
            {
                // Reset also disposes the wrapper and detaches its event handler.
                this.Reset();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the <see cref="StatusUpdateEvent"/>.
        /// </summary>
        /// <param name="e">
        /// The <see cref="StatusUpdateEvent"/> objects.
        /// </param>
        protected virtual void OnStatusUpdateEvent(StatusUpdateEventArgs e)
        {
            EventHandler<StatusUpdateEventArgs> handler = this.StatusUpdateEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Get the item from paged wrapper.
        /// </summary>
        /// <param name="itemIndex">
        /// Index of the item.
        /// </param>
        /// <returns>
        /// The <see cref="ListViewItem"/>
        /// </returns>
        private ListViewItem GetItemFromPagedWrapper(int itemIndex)
        {
            this._stats.ItemsRequested++;
            // A null result means the row's page is not cached yet. Its read has started in the
            // background, and NewValueEvent is raised when the read finishes.
            string[] values = this._pagedWrapper.GetAsync(itemIndex);
            if (values == null)
            {
                this._stats.ItemsFetchedSqlite++;
                this.OnStatusUpdateEvent(new StatusUpdateEventArgs(false));
                // Each pending fetch adds one here. PagedWrapperOnNewValueEvent takes one away and
                // only repaints when the count drops to zero or below.
                lock (this._statusUpdateLock)
                {
                    this._statusUpdateCounter++;
                }

                // A blank row, one empty string per column, is shown until the page arrives. The
                // same instance is returned for every missing row.
                return this._nullValues;
            }

            this._stats.ItemsCache2Hits++;
            // A row with a different number of values than there are columns throws; for example,
            // 5 values for 4 columns.
            if (values.Length != this.listView1.Columns.Count)
            {
                throw new InvalidOperationException(
                    "GetItemFromPagedWrapper number of items do not match the number of columns  for index "
                    + itemIndex);
            }

            var lvi = new ListViewItem(values);
            // Handlers can change the item before it is cached or shown.
            this.OnNewListViewItem(new NewListViewItemEventArgs(lvi));
            return lvi;
        }

        /// <summary>
        /// Handle the <see cref="ListView.CacheVirtualItems"/> event.
        /// </summary>
        private void ListView1OnCacheVirtualItems(
            object sender, CacheVirtualItemsEventArgs cacheVirtualItemsEventArgs)
        {
            // if the items are already cached and the requested range spans the whole cache.
            if (this._cachedItems != null && cacheVirtualItemsEventArgs.StartIndex <= this._firstCacheItem
                && cacheVirtualItemsEventArgs.EndIndex >= this._firstCacheItem + this._cachedItems.Length)
            {
                // no caching needed we're already done.
                return;
            }

            lock (this._scrollLock)
            {
                // While the scrolling flag is set, the cache is left as it is.
                if (this._isScrolling)
                {
                    return;
                }
            }

            // The new cache replaces the old one and covers StartIndex to EndIndex inclusive; for
            // example, 100 to 119 gives 20 items.
            this._firstCacheItem = cacheVirtualItemsEventArgs.StartIndex;
            int newCacheSize = cacheVirtualItemsEventArgs.EndIndex - cacheVirtualItemsEventArgs.StartIndex + 1;
            this._cachedItems = new ListViewItem[newCacheSize];

            // fill the cache.
            for (int i = cacheVirtualItemsEventArgs.StartIndex, j = 0; j < newCacheSize; i++, j++)
            {
                // Entries whose page is not loaded yet hold the shared blank item.
                this._cachedItems[j] = this.GetItemFromPagedWrapper(i);
            }
        }

        /// <summary>
        /// Handle scroll end
        /// </summary>
        private void ListView1OnEndVerticalScroll(object sender, EventArgs eventArgs)
        {
            lock (this._scrollLock)
            {
                this._isScrolling = false;
                this._stats.Unlocks++;
            }

            this.listView1.Invalidate();
        }

        /// <summary>
        /// Handle scroll started
        /// </summary>
        private void ListView1OnStartVerticalScroll(object sender, EventArgs eventArgs)
        {
            lock (this._scrollLock)
            {
                this._isScrolling = true;
                this._stats.LocksRequested++;
            }
        }

        /// <summary>
        /// Handle the <see cref="ListView.RetrieveVirtualItem"/> event.
        /// </summary>
        private void ListView1RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // The cache holds indexes from _firstCacheItem up to, but not including,
            // _firstCacheItem plus its length.
            if (this._cachedItems != null && e.ItemIndex >= this._firstCacheItem
                && e.ItemIndex < this._firstCacheItem + this._cachedItems.Length)
            {
                ListViewItem cached = this._cachedItems[e.ItemIndex - this._firstCacheItem];
                if (!ReferenceEquals(cached, this._nullValues))
                {
                    e.Item = cached;
                    this._stats.ItemsCache1Hits++;
                    return;
                }
            }

            lock (this._scrollLock)
            {
                // While the scrolling flag is set, only the blank item is shown, so the wrapper
                // starts no reads.
                if (this._isScrolling)
                {
                    e.Item = this._nullValues;
                    return;
                }
            }

            e.Item = this.GetItemFromPagedWrapper(e.ItemIndex);
        }

        /// <summary>
        /// Clean earlier on main thread
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event args.</param>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            // Reset in Dispose has normally cleared _pagedWrapper already; the null check keeps it
            // from being disposed twice.
            if (this._pagedWrapper != null)
            {
                this._pagedWrapper.Dispose();
                this._pagedWrapper = null;
            }
        }

        /// <summary>
        /// Raises the <see cref="NewListViewItem"/> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="NewListViewItemEventArgs"/>
        /// </param>
        private void OnNewListViewItem(NewListViewItemEventArgs e)
        {
            EventHandler<NewListViewItemEventArgs> handler = this.NewListViewItem;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// On a new value event this invalidates the Virtual ListView to update the UI.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void PagedWrapperOnNewValueEvent(object sender, EventArgs e)
        {
            // This runs on the background thread that finished the page read. It does nothing once
            // the control or its list is gone, hidden, without a handle or empty, because Invoke
            // needs a live handle.
            if (!this.IsDisposed && this.Visible && this.IsHandleCreated && this.listView1.IsHandleCreated
                && !this.listView1.IsDisposed && this.listView1.VirtualListSize != 0)
            {
                // Only the completion that brings the pending count to zero or below repaints.
                // Many pages finishing close together therefore cause one repaint, not one each.
                lock (this._statusUpdateLock)
                {
                    this._statusUpdateCounter--;
                    if (this._statusUpdateCounter > 0)
                    {
                        return;
                    }
                }

                try
                {
                    // Invoke moves UpdateItems to the UI thread and blocks this background thread
                    // until it returns.
                    if (this.InvokeRequired)
                    {
                        this.Invoke((MethodInvoker)this.UpdateItems);
                    }
                    else
                    {
                        this.UpdateItems();
                    }
                }
                catch (InvalidOperationException ex)
                {
                    Debug.WriteLine("TODO fix thread sync on dispose");
                    Debug.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Setup the virtual view.
        /// </summary>
        private void SetupView()
        {
            // A wrapper with no fields gets no columns and no event handler, and VirtualListSize
            // stays at the zero that Reset set.
            if (this._pagedWrapper.FieldCount == 0)
            {
                return;
            }

            // The count starts again at zero for the new wrapper, so fetches counted for the old
            // one do not hold back the completed status.
            lock (this._statusUpdateLock)
            {
                this._statusUpdateCounter = 0;
            }

            // setup the view.
            this._firstCacheItem = 0;
            // The cached items belong to the previous wrapper, so they are dropped.
            this._cachedItems = null;

            // setup the headers
            var emptyArray = new string[this._pagedWrapper.FieldCount];
            for (int i = 0, len = this._pagedWrapper.FieldCount; i < len; i++)
            {
                var header = new ColumnHeader { Text = this._pagedWrapper.GetName(i) };
                header.Name = header.Text;
                this.listView1.Columns.Add(header);
                // Filling one empty string per column lets _nullValues pass the column count check
                // in GetItemFromPagedWrapper.
                emptyArray[i] = string.Empty;
            }

            // Columns are sized to their headers because no row values are loaded yet.
            this.listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // One shared blank item stands in for every row that is not loaded.
            this._nullValues = new ListViewItem(emptyArray);

            // update the virtual list.
            this.listView1.VirtualListSize = (int)this._pagedWrapper.RowCount;

            // The handler is attached last, so a page that finishes early finds the columns and
            // row count already in place.
            this._pagedWrapper.NewValueEvent += this.PagedWrapperOnNewValueEvent;
        }

        /// <summary>
        /// Update the UI
        /// </summary>
        private void UpdateItems()
        {
            // Runs on the UI thread. Invalidate makes the ListView ask again for visible rows,
            // which the wrapper's cache can now supply. The local cache is dropped, as it may hold
            // blank rows of the page that has just arrived.
            this._cachedItems = null;
            this.listView1.Invalidate();
            lock (this._statusUpdateLock)
            {
                // The completed status is raised only when no fetches are pending. A negative
                // count is set back to zero so it does not offset later fetches.
                if (this._statusUpdateCounter <= 0)
                {
                    this.OnStatusUpdateEvent(new StatusUpdateEventArgs(true));
                    this._statusUpdateCounter = 0;
                }
            }
        }

        #endregion

        /// <summary>
        /// To accommodate the sync issue on caching we need to store some stats to be able to properly debug
        /// </summary>
        private class Stats
        {
            #region Public Properties

            /// <summary>
            /// Gets or sets the items cache 1.
            /// </summary>
            /// <value>The items cache 1.</value>
            public int ItemsCache1Hits { get; set; }

            /// <summary>
            /// Gets or sets the items cache 2.
            /// </summary>
            /// <value>The items cache 2.</value>
            public int ItemsCache2Hits { get; set; }

            /// <summary>
            /// Gets or sets the items fetched sqlite.
            /// </summary>
            /// <value>The items fetched sqlite.</value>
            public int ItemsFetchedSqlite { get; set; }

            /// <summary>
            /// Gets or sets the items requested.
            /// </summary>
            /// <value>The items requested.</value>
            public int ItemsRequested { get; set; }

            /// <summary>
            /// Gets or sets the locks requested.
            /// </summary>
            /// <value>The locks requested.</value>
            public int LocksRequested { get; set; }

            /// <summary>
            /// Gets or sets the unlocks requested.
            /// </summary>
            /// <value>The unlocks requested.</value>
            public int Unlocks { get; set; }

            #endregion

            #region Public Methods and Operators

            /// <summary>
            /// Clear the stats.
            /// </summary>
            public void Clear()
            {
                this.ItemsRequested = 0;
                this.ItemsFetchedSqlite = 0;
                this.ItemsCache1Hits = 0;
                this.ItemsCache2Hits = 0;
                this.LocksRequested = 0;
                this.Unlocks = 0;
            }

            /// <summary>
            /// Converts the stats to a string.
            /// </summary>
            /// <returns>
            /// A string.
            /// </returns>
            public override string ToString()
            {
                // InvariantCulture keeps the numbers formatted the same on every locale.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "Items requested: {0};\nItemsFetchedSqlite: {1};\nItemsCache1Hits: {2};\nItemsCache2Hits: {3};\nLocksRequested: {4};\nUnlocks: {5};\n",
                    this.ItemsRequested,
                    this.ItemsFetchedSqlite,
                    this.ItemsCache1Hits,
                    this.ItemsCache2Hits,
                    this.LocksRequested,
                    this.Unlocks);
            }

            #endregion
        }
    }

    /// <summary>
    /// Partial that actually goes to the UI.
    /// </summary>
    public partial class PagedListView
    {
        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The embedded list view.
        /// </summary>
        private ScrollEventListView listView1;

        #endregion

        #region Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new ScrollEventListView();
            this.SuspendLayout();

            // listView1
            this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView1.CausesValidation = false;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(461, 280);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.VirtualMode = true;

            // PagedListView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Name = "PagedListView";
            this.Size = new System.Drawing.Size(467, 286);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

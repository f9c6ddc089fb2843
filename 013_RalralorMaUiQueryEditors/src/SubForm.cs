using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ralralor.Ma.Ui.Controls;
using Ralralor.Ma.Ui.QueryEditors.Manager;
using Ralralor.Ma.Model.Interface;
using Ralralor.Sri.Utils;

namespace Ralralor.Ma.Ui.QueryEditors
{
    /// <summary>
    /// Child form for database instance containing drop-down list to select a database object
    /// </summary>
    public sealed partial class SubForm : Form, ISubForm
    {
        #region Fields

        /// <summary>
        /// ListViewGroup to use for all available columns.
        /// </summary>
        private readonly ListViewGroup _availableGroup;

        /// <summary>
        /// ManagerForm WeakReference
        /// </summary>
        private readonly ISubFormManager _formManager;

        /// <summary>
        ///     ListViewGroup to use for all mapped columns.
        /// </summary>
        private readonly ListViewGroup _mappedGroup;

        /// <summary>
        ///     ListViewGroup to use for all merged columns.
        /// </summary>
        private readonly ListViewGroup _mergedGroup;

        /// <summary>
        /// tableinstance
        /// </summary>
        private readonly ITableInstance _tableInstance;

        /// <summary>
        /// ListViewGroup to use for all Union columns
        /// </summary>
        private readonly ListViewGroup _unionGroup;

        /// <summary>
        ///  for resize
        /// </summary>
        private int _extraWidth;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SubForm"/> class.
        /// </summary>
        /// <param name="formManager">The form manager.</param>
        public SubForm(ISubFormManager formManager)
        {
            if (formManager == null)
            {
                throw new ArgumentNullException(nameof(formManager));
            }

            // The table instance is taken from the manager, so the null check must come first.
            this._tableInstance = formManager.TableInstance;
            this._formManager = formManager;
            this.InitializeComponent();

            this.listView1.BeginUpdate();
            this.listView1.Columns.Clear();
            this.listView1.Columns.Add("Column Name").AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.listView1.Columns.Add("Type").AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            // create the groups
            this._availableGroup = new ListViewGroup("Available columns");
            this._mappedGroup = new ListViewGroup("Mapped columns");
            this._mergedGroup = new ListViewGroup("Merged columns");
            this._unionGroup = new ListViewGroup("Columns in Union");

            // AddRange order is the display order: available, mapped, union, merged.
            this.listView1.Groups.AddRange(
                new[] { this._availableGroup, this._mappedGroup, this._unionGroup, this._mergedGroup });
          
            this.listView1.EndUpdate();
            this.listView1.MouseDown += this.ListView1OnMouseDown;
            this.listView1.EndVerticalScroll += this.ListView1OnEndVerticalScroll;
            this.listView1.SelectedIndexChanged += this.ListView1OnSelectedIndexChanged;

            // take care of resize
            this.ResizeEnd += this.ResizeEndHandler;
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Occurs when a join is making.
        /// </summary>
        public event EventHandler<JoinEventArgs> AfterRelation;

        /// <summary>
        /// Occurs when a join can be canceled before being performed.
        /// </summary>
        public event EventHandler<CancelRelationEventArgs> BeforeRelation;

        /// <summary>
        /// Occurs when a column is checked
        /// </summary>
        public event EventHandler<ItemCheckedEventArgs> ColumnChecked;

        /// <summary>
        /// Occurs when sub form is activated
        /// </summary>
        public event EventHandler SubFormActivated;

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets the sub form
        /// </summary>
        public Form AsForm
        {
            get { return this; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be merged.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can be merged; otherwise, <c>false</c>.
        /// </value>
        public bool CanBeMerged
        {
            get
            {
                // SelectedListViewItemCollection is non-generic, so it is copied into an array for
                // LINQ. An empty selection passes an empty array to the manager.
                ListViewItem[] items = new ListViewItem[this.SelectedItems.Count];
                this.SelectedItems.CopyTo(items, 0);
                return
                    this._formManager.CanBeMerged(items.Select(this.GetColumnByItem).ToArray());
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance [can unmerge columns].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can unmerge columns]; otherwise, <c>false</c>.
        /// </value>
        public bool CanUnmergeColumns
        {
            get
            {
                // An empty selection returns true, since no item fails the test.
                foreach (ListViewItem selItem in this.SelectedItems)
                {
                    if (!this.GetColumnByItem(selItem).IsMerged())
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gets or sets the columns used in mapping set.
        /// </summary>
        /// <value>
        /// The columns used in mapping set.
        /// </value>
        public ICollection<string> ColumnsUsedInMappingSet { get; set; }

        /// <summary>
        /// Gets the selected items
        /// </summary>
        public ListView.SelectedListViewItemCollection SelectedItems
        {
            get { return this.listView1.SelectedItems; }
        }

        /// <summary>
        /// Gets the table instance.
        /// </summary>
        /// <value>The table instance.</value>
        public ITableInstance TableInstance
        {
            get { return this._tableInstance; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Returns the column by item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The column instance</returns>
        public IColumnInstance GetColumnByItem(ListViewItem item)
        {
            // Returns null for items whose Tag is not a column instance.
            return item.Tag as IColumnInstance;
        }

        /// <summary>
        /// Returns the item by column.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// The item
        /// </returns>
        public ListViewItem GetItemByColumn(IColumnInstance instance)
        {
            // Items are keyed by instance.Name when they are created. IndexOfKey returns -1 when
            // no item has that key, and the method then returns null.
            int index = this.listView1.Items.IndexOfKey(instance.Name);
            if (index > -1)
            {
                return this.listView1.Items[index];
            }

            return null;
        }

        /// <summary>
        /// Reloads the items.
        /// </summary>
        public void ReloadItems()
        {
            // ItemCheck is unhooked while items are rebuilt. Otherwise setting Checked from
            // IsReturned would write IsReturned back, raise ColumnChecked, and let the lock rules
            // in ListView1OnItemCheck change the loaded state. It must stay unhooked until every
            // item is added.
            this.listView1.ItemCheck -= this.ListView1OnItemCheck;
            this.listView1.BeginUpdate();
            var itemCache = new Dictionary<IColumnInstance, ListViewItem>();
            foreach (ListViewItem item in this.listView1.Items)
            {
                IColumnInstance instance = this.GetColumnByItem(item);
                // Dictionary.Add throws if the same column instance backs two items, so each
                // instance may appear at most once in the list.
                itemCache.Add(instance, item);
            }

            this.listView1.Items.Clear();
            foreach (IColumnInstance instance in this._formManager.ColumnInstances)
            {
                ListViewGroup group = this._availableGroup;
                Color color = Color.LightGreen;

                // a mapped column
                if (this.ColumnsUsedInMappingSet.Contains(instance.ID))
                {
                    group = this._mappedGroup;
                    color = Color.Orange;
                }
                else if (DataSetColumnUtils.IsPartOfMerging(instance))
                {
                    // merged column item or a column that was part of a merged.
                    group = this._mergedGroup;
                    color = Color.DarkGray;
                }
                else if (this._tableInstance.HasUnionRelation())
                {
                    // a Table that has a union relation
                    group = this._unionGroup;
                    color = Color.DarkGray;
                }
                else if (instance.IsMerged())
                {
                    // merged column
                    color = Color.LightBlue;
                }

                // take the old list view item from cache. Merged or split
                // will destroy it
                ListViewItem listViewItem;
                // A reused item keeps its original Name key and second subitem. Only Text is
                // refreshed from the instance.
                if (!itemCache.TryGetValue(instance, out listViewItem))
                {
                    listViewItem = new ListViewItem(new[] { instance.Name, instance.Type })
                    {
                        Name = instance.Name,
                        Tag = instance
                    };
                }
                else
                {
                    listViewItem.Text = instance.Name;
                }

                listViewItem.BackColor = color;
                listViewItem.Group = group;
                listViewItem.Checked = instance.IsReturned;

                this.listView1.Items.Add(listViewItem);
            }

            this.listView1.EndUpdate();
            this.listView1.ItemCheck += this.ListView1OnItemCheck;
            ResizeListViewColumns(this.listView1);
        }

        /// <summary>
        /// Titles the bar activate.
        /// </summary>
        /// <param name="activate">if set to <c>true</c> [activate].</param>
        public void TitleBarActivate(bool activate)
        {
            var message = new Message
            {
                HWnd = this.Handle,
                WParam = new IntPtr(Convert.ToInt32(activate)),
                LParam = IntPtr.Zero,
                Msg = 0x86
            };

            // DefWndProc hands the message straight to the default window procedure, so the
            // WndProc override never sees it. WParam is 1 for true and 0 for false.
            this.DefWndProc(ref message);
        }

        /// <summary>
        /// Zooms the specified factor.
        /// </summary>
        /// <param name="factor">The factor.</param>
        public void Zoom(decimal factor)
        {
            Font font = DefaultFont;
            try
            {
                // Only shrinking is supported, and any factor of 1 or more uses DefaultFont. The
                // size is 8 * factor rounded by Convert.ToInt32 to nearest with ties to even, e.g.
                // 0.75 gives 6 and 0.8125 gives 6.5, which rounds to 6. A factor small enough to
                // round to 0 makes the Font constructor throw ArgumentException.
                if (factor < decimal.One)
                {
                    font = new Font(
                        font.FontFamily, Convert.ToInt32(8m * factor), font.Style);
                }

                Font oldFont = null;
                // DefaultFont is shared by all controls, so only a font created here is disposed
                // when it is replaced.
                if (!this.Font.Equals(DefaultFont))
                {
                    oldFont = this.Font;
                }

                this.Font = font;
                if (oldFont != null)
                {
                    oldFont.Dispose();
                }
            }
            catch (Exception)
            {
                if (!ReferenceEquals(font, DefaultFont))
                {
                    font.Dispose();
                }

                throw;
            }

            // Columns are fitted to their content at the new font before the window width is
            // derived from them.
            this.listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.PerformAutoScale();

            // remove events to void s being override by user adjusting column widths.
            this.ResizeEnd -= this.ResizeEndHandler;
            // Example: columns of 150 and 60, _extraWidth 16 and factor 0.5 give 150 + 60 + 8 + 20
            // = 238.
            this.Width = this.listView1.Columns[0].Width + this.listView1.Columns[1].Width
                        + Convert.ToInt32(this._extraWidth * factor) + 20;
            this.ResizeEnd += this.ResizeEndHandler;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.DragEnter" /> event.
        /// </summary>
        /// <param name="drgevent">A <see cref="T:System.Windows.Forms.DragEventArgs" /> that contains the event data.</param>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            drgevent.Effect = DragDropEffects.Link;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This captures the frame width around the docked list, e.g. Width 239 with the list
            // at 223 gives 16. Zoom scales this margin. It is read after base.OnLoad so the form
            // has its loaded size.
            this._extraWidth = this.Width - this.listView1.Width;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Move" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            // Keeps the table instance's stored position in step with every move, including
            // programmatic ones.
            this.TableInstance.XCoordinate = this.Location.X;
            this.TableInstance.YCoordinate = this.Location.Y;
        }

        /// <summary>
        /// Overrides the WndProc method in order to get notifications when user clicks on the window title bar.
        /// Procedure was found at:
        /// http://msdn.microsoft.com/en-us/library/microsoft.public.vstudio.development/thread/d2572b2c-edaa-4e4e-9fa2-d2bc669c2153
        /// http://msdn2.microsoft.com/en-us/library/ms646360.aspx
        /// </summary>
        /// <param name="m">The Windows System.Windows.Forms.Message to process.</param>
        protected override void WndProc(ref Message m)
        {
            var message = (WM)(uint)m.Msg;
            switch (message)
            {
                case WM.NCLBUTTONDOWN:
                    // Clicks on the title bar never reach the list view's MouseDown, so activation
                    // is raised here. base.WndProc still runs afterwards, so the default handling
                    // of the click still happens.
                    this.OnActivated(EventArgs.Empty);
                    break;
                case WM.NCRBUTTONDOWN:
                    this.OnActivated(EventArgs.Empty);
                    // For this message LParam carries the pointer's screen position. Point(int)
                    // takes the low 16 bits as X and the high 16 bits as Y, and
                    // ContextMenuStrip.Show(Point) expects screen coordinates.
                    var point = new Point(GetInt(m.LParam));

                    // make the context menu appear where the mouse was (not in the upper left corner of the screen)
                    this.ContextMenuStrip.Show(point);
                    break;
            }

            base.WndProc(ref m);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Return int32 value from intptr value
        /// </summary>
        /// <param name="ptr">Pointer that holds X, Y coordinates</param>
        /// <returns>4. byte of the pointer values that indicate Y coordinate</returns>
        private static int GetInt(IntPtr ptr)
        {
            if (IntPtr.Size == 8)
            {
                // On 64-bit the cast keeps the low 32 bits, where ToInt32 would throw
                // OverflowException if the upper bits were set.
                return (int)ptr.ToInt64();
            }

            return ptr.ToInt32();
        }

        /// <summary>
        /// Resizes the list view columns.
        /// Static and can be used from multiple top level forms
        /// </summary>
        /// <param name="listView">The listView.</param>
        private static void ResizeListViewColumns(ListView listView)
        {
            if (listView == null)
            {
                return;
            }

            // The client width is split 3:1 between name and type, e.g. 223 gives a unit of 55, so
            // widths 165 and 55 with 3 pixels unused. Below 4 pixels the unit is 1, giving widths
            // 3 and 1. Both columns must exist; the constructor adds exactly two.
            int width = listView.ClientSize.Width;
            int unit = width < 4 ? 1 : width / 4;
            listView.Columns[0].Width = unit * 3;
            listView.Columns[1].Width = unit;
        }

        /// <summary>
        /// Handles DragDrop events of the ListView
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void ListView1DragDrop(object sender, DragEventArgs e)
        {
            // reset of drag effect, or else last target "highlights"
            var listView = sender as ListView;
            e.Effect = DragDropEffects.None;

            if (listView == null)
            {
                return;
            }

            // e.X and e.Y are screen coordinates, but GetItemAt needs client coordinates.
            var mousePoint = listView.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = listView.GetItemAt(mousePoint.X, mousePoint.Y);

            // helper pointers
            IDataObject data = e.Data;
            // The relation type comes from what the BeforeRelation handlers left in the drag data.
            // Only when it is None, or when the drop comes from a source that sets no JoinType, do
            // the modifier keys choose one.
            var joinType = data.GetDataPresent(typeof(JoinType)) ? (JoinType)data.GetData(typeof(JoinType)) : JoinType.None;
            var sourceColumn = data.GetData(typeof(ListViewItem)) as ListViewItem;
            var sourceSubForm = data.GetData(typeof(ISubForm)) as ISubForm;

            // we do not accept drops on ourselves
            if (this.Equals(sourceSubForm))
            {
                // SubForm does not override Equals, so only a drop back onto this same window is
                // refused.
                return;
            }

            if (joinType == JoinType.None)
            {
                // KeyState is matched exactly, so Shift and Ctrl held together (4 + 8 = 12) fall
                // to the default and make an inner join. Ctrl without a dragged column leaves the
                // type None, which ends the drop below.
                switch (e.KeyState)
                {
                    // Shift pressed
                    case 4:
                        joinType = JoinType.Union;
                        break;

                    // Ctrl pressed
                    case 8:
                        if (sourceColumn != null)
                        {
                            joinType = JoinType.TypeC;
                        }
                        break;

                    default:

                        // where key is not pressed or not map. Perform an inner join
                        joinType = JoinType.InnerJoin;
                        break;
                }
            }

            // can't inner join with ourselves and we do not have a list view item to join.
            switch (joinType)
            {
                case JoinType.None:
                    return;
                case JoinType.InnerJoin:
                    // An inner join needs both a dragged column and a target row under the
                    // pointer. Dropping on empty space in the list does nothing.
                    if (sourceColumn != null && item != null)
                    {
                        // workaround: do not allow links on merging.
                        if (DataSetColumnUtils.IsPartOfMerging(this.GetColumnByItem(item)))
                        {
                            return;
                        }

                        e.Effect = DragDropEffects.Link;
                        this.OnAfterRelation(new JoinEventArgs(sourceColumn, item, JoinType.InnerJoin));
                        return;
                    }

                    break;
                case JoinType.Union:
                    if (sourceSubForm != null)
                    {
                        e.Effect = DragDropEffects.Link;
                        this.OnAfterRelation(new JoinEventArgs(sourceSubForm, this, JoinType.Union));
                        return;
                    }

                    break;
                case JoinType.TypeC:
                    if (sourceColumn != null)
                    {
                        e.Effect = DragDropEffects.Link;
                        this.OnAfterRelation(new JoinEventArgs(sourceColumn, this, JoinType.TypeC));
                        return;
                    }

                    break;
                case JoinType.CrossJoin:
                    if (sourceSubForm != null)
                    {
                        e.Effect = DragDropEffects.Link;
                        this.OnAfterRelation(new JoinEventArgs(sourceSubForm, this, joinType));
                    }

                    break;
            }
        }

        /// <summary>
        /// Handles DragEnter events of the ListView.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="E:System.Windows.Forms.Control.DragEnter"/> instance containing the event data.</param>
        private void ListView1DragEnter(object sender, DragEventArgs e)
        {
            // Link is the only effect ItemDrag offers, so without it here the drop would be
            // refused.
            e.Effect = DragDropEffects.Link;
        }

        /// <summary>
        /// Handles the ItemDrag event of the listView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="System.Windows.Forms.ItemDragEventArgs" /> instance containing the event data.</param>
        private void ListView1ItemDrag(object sender, ItemDragEventArgs eventArgs)
        {
            if (!(sender is ListView))
            {
                return;
            }

            // Get the item that is being dragged and cast it as a ListViewItem.
            var item = eventArgs.Item as ListViewItem;
            if (item == null)
            {
                throw new InvalidOperationException("e.Item not ListViewItem");
            }

            // workaround: disallow merged columns drag'n'drop
            if (DataSetColumnUtils.IsPartOfMerging(this.GetColumnByItem(item)))
            {
                // cancel drag "n"drop
                return;
            }

            // ask if we can continue the relation
            var args = new CancelRelationEventArgs(item);
            // Handlers may cancel the drag or set RelationType. That value travels in the drag
            // data and is read by the drop target.
            this.OnBeforeRelation(args);

            if (args.Cancel)
            {
                // cancel drag "n"drop
                return;
            }

            var dragItem = new DataObject();
            // item.GetType() is ListViewItem for items made in ReloadItems, which matches the
            // typeof(ListViewItem) key read on drop.
            dragItem.SetData(item.GetType(), item);
            dragItem.SetData(typeof(ISubForm), this);
            dragItem.SetData(typeof(JoinType), args.RelationType);
            dragItem.SetText(this.Text);

            // Begin the drag-and-drop operation.
            this.DoDragDrop(dragItem, DragDropEffects.Link);
        }

        /// <summary>
        /// Handles the EndVerticalScroll event of the listView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ListView1OnEndVerticalScroll(object sender, EventArgs e)
        {
            // The list's scroll end is reported as the form's own Scroll event with position 0.
            this.OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, 0, ScrollOrientation.VerticalScroll));
        }

        /// <summary>
        /// Handles the ItemCheck event of the ListView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="itemCheckEventArgs">The <see cref="ItemCheckEventArgs"/> instance containing the event data.</param>
        private void ListView1OnItemCheck(object sender, ItemCheckEventArgs itemCheckEventArgs)
        {
            var listView = sender as ListView;
            if (listView == null)
            {
                return;
            }

            // ItemCheck fires before the state changes, so the item still shows the old value; the
            // new one is in NewValue.
            ListViewItem item = listView.Items[itemCheckEventArgs.Index];
            var instance = item.Tag as IColumnInstance;
            if (instance != null)
            {
                // This follows the same precedence as ReloadItems. Mapped columns are forced
                // checked, merged parts are forced unchecked, and union tables keep their current
                // state. Only the last branch writes IsReturned and raises ColumnChecked.
                if (this.ColumnsUsedInMappingSet.Contains(instance.ID))
                {
                    // Do not allow the column to become unchecked if it is used in a mapping
                    itemCheckEventArgs.NewValue = CheckState.Checked;
                }
                else if (DataSetColumnUtils.IsPartOfMerging(instance))
                {
                    itemCheckEventArgs.NewValue = CheckState.Unchecked;
                }
                else if (this._tableInstance.HasUnionRelation())
                {
                    // Do not allow the column to be checked or unchecked if it is used in union
                    itemCheckEventArgs.NewValue = itemCheckEventArgs.CurrentValue;
                }
                else
                {
                    instance.IsReturned = itemCheckEventArgs.NewValue == CheckState.Checked;
                    this.OnColumnChecked(new ItemCheckedEventArgs(item));
                }
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the ListView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="mouseEventArgs">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void ListView1OnMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            this.OnSubFormActivated(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the listView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ListView1OnSelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSubFormActivated(e);
        }

        /// <summary>
        /// Called when [after relation].
        /// </summary>
        /// <param name="e">The <see cref="QueryEditors.JoinEventArgs"/> instance containing the event data.</param>
        private void OnAfterRelation(JoinEventArgs e)
        {
            EventHandler<JoinEventArgs> handler = this.AfterRelation;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when [before relation].
        /// </summary>
        /// <param name="e">The <see cref="QueryEditors.CancelRelationEventArgs"/> instance containing the event data.</param>
        private void OnBeforeRelation(CancelRelationEventArgs e)
        {
            EventHandler<CancelRelationEventArgs> handler = this.BeforeRelation;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when [column checked].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemCheckedEventArgs"/> instance containing the event data.</param>
        private void OnColumnChecked(ItemCheckedEventArgs e)
        {
            EventHandler<ItemCheckedEventArgs> handler = this.ColumnChecked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called when [panel clicked].
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnSubFormActivated(EventArgs e)
        {
            EventHandler handler = this.SubFormActivated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Resize event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ResizeEndHandler(object sender, EventArgs args)
        {
            ResizeListViewColumns(this.listView1);
        }

        #endregion Private Methods
    }
}

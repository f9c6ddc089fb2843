/*
 * Draws one relation between two sub forms of the query editor as a widened line with a small
 * ellipse near its middle, and hit-tests points against that drawing. Each of the four
 * constructors takes one relation kind and picks two endpoint delegates: a column end is placed at
 * a list view row, a table end at the form's side edge. DrawLine asks SourceRightOfDest which form
 * lies further right and passes that flag to both delegates, so the line leaves and enters on
 * facing sides, then rebuilds the shared _outline path. Contains reuses that path and the pen, so
 * it only answers after a DrawLine call; after Dispose, DrawLine returns without drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralralor.Ma.Ui.QueryEditors.Properties;
using Ralralor.Ma.Model.Interface;
using Ralralor.Ma.Model.QueryEditor;

namespace Ralralor.Ma.Ui.QueryEditors
{
    public class RelationRenderEngine : IRelationRenderEngine
    {
        /// <summary>
        /// Only one of the four relation fields is set, by the constructor for that relation kind;
        /// the other three stay null, and each is exposed by the public property of the same name.
        /// </summary>
        private readonly IColumnTableReference _columnTableReference;
        private readonly ICrossJoinRelation _crossJoinRelation;
        /// <summary>
        /// Set only by the item-to-item constructor; the end row is looked up again from this
        /// column at each draw instead of keeping the ListViewItem.
        /// </summary>
        private readonly IColumnInstance _destColumn;
        private readonly ISubForm _destForm;
        /// <summary>
        /// Chosen by the constructor as either item-based or form-based endpoint calculation; each
        /// delegate takes the SourceRightOfDest flag.
        /// </summary>
        private readonly GetPoint _endPositionAction;
        private readonly IColumnMapping _innerJoinMapping;
        private readonly IColumnInstance _sourceColumn;
        private readonly ISubForm _sourceForm;
        private readonly GetPoint _startPositionAction;
        private readonly IUnionRelation _unionRelation;
        /// <summary>
        /// Rebuilt on each DrawLine that draws and read by Contains, so hit-testing matches the
        /// last drawn shape.
        /// </summary>
        private readonly GraphicsPath _outline = new GraphicsPath();
        private SolidBrush _brush;
        /// <summary>
        /// Base pen width in pixels; DrawLine multiplies it by _factor, e.g. 5 × 1.5 gives a 7.5
        /// pixel pen.
        /// </summary>
        private int _border = 5;
        private DashStyle _dashStyle;
        private LineCap _endCap = LineCap.NoAnchor;
        /// <summary>
        /// Scale applied to both the pen width and the ellipse diameter; the default of 1 keeps
        /// them at 5 and 10 pixels.
        /// </summary>
        private decimal _factor = decimal.One;
        private bool _isDisposed;
        private Color _linecolor = Color.Red;
        /// <summary>
        /// Created lazily on the first DrawLine; while it is null Contains returns false.
        /// </summary>
        private Pen _myPen;
        private LineCap _startCap = LineCap.NoAnchor;
        private ToolTip _toolTip;

        /// <summary>
        /// Builds an engine for an inner join mapping between two list view rows. Each item must
        /// sit in a ListView whose form is an ISubForm and must map to a column instance on that
        /// form; otherwise an ArgumentException names the offending argument. Only the columns are
        /// kept, and both endpoints come from list view rows.
        /// </summary>
        public RelationRenderEngine(ListViewItem sourceItem, ListViewItem destItem, IColumnMapping innerJoinMapping)
        {
            if (sourceItem == null)
            {
                throw new ArgumentNullException("sourceItem");
            }

            if (destItem == null)
            {
                throw new ArgumentNullException("destItem");
            }

            if (innerJoinMapping == null)
            {
                throw new ArgumentNullException("innerJoinMapping");
            }

            _innerJoinMapping = innerJoinMapping;
            var sourceListView = sourceItem.ListView;
            if (sourceListView == null)
            {
                throw new ArgumentException(Resources.ExceptionListViewItemNotAttachedToListView, "sourceItem");
            }

            var destListView = destItem.ListView;
            if (destListView == null)
            {
                throw new ArgumentException(Resources.ExceptionListViewItemNotAttachedToListView, "destItem");
            }

            // FindForm returns the containing form; the cast yields null when there is none or it
            // is not an ISubForm.
            _sourceForm = sourceListView.FindForm() as ISubForm;
            if (_sourceForm == null)
            {
                throw new ArgumentException(Resources.ExceptionListViewItemNotAttachedToForm, "sourceItem");
            }

            _destForm = destListView.FindForm() as ISubForm;
            if (_destForm == null)
            {
                throw new ArgumentException(Resources.ExceptionListViewItemNotAttachedToForm, "destItem");
            }

            _sourceColumn = _sourceForm.GetColumnByItem(sourceItem);
            if (_sourceColumn == null)
            {
                throw new ArgumentException(Resources.ExceptionNoColumnInstanceForListViewItem, "sourceItem");
            }

            _destColumn = _destForm.GetColumnByItem(destItem);
            if (_destColumn == null)
            {
                throw new ArgumentException(Resources.ExceptionNoColumnInstanceForListViewItem, "destItem");
            }

            _startPositionAction = GetStartPositionFromItem;
            _endPositionAction = GetEndPositionFromItem;
            Bounds = RectangleF.Empty;
        }

        /// <summary>
        /// Union relations join whole tables, so both endpoints are taken from form edges and no
        /// column lookup happens.
        /// </summary>
        public RelationRenderEngine(ISubForm sourceForm, ISubForm destForm, IUnionRelation unionRelation)
        {
            if (sourceForm == null)
            {
                throw new ArgumentNullException("sourceForm");
            }

            if (destForm == null)
            {
                throw new ArgumentNullException("destForm");
            }

            if (unionRelation == null)
            {
                throw new ArgumentNullException("unionRelation");
            }

            _sourceForm = sourceForm;
            _destForm = destForm;
            _unionRelation = unionRelation;
            _startPositionAction = GetStartPositionFromForm;
            _endPositionAction = GetEndPositionFromForm;
            Bounds = RectangleF.Empty;
        }

        /// <summary>
        /// A column table reference runs from one list view row to a whole form: the start follows
        /// the source row and the end is the destination form's edge. The source checks match those
        /// of the inner join constructor.
        /// </summary>
        public RelationRenderEngine(ListViewItem sourceItem, ISubForm destForm, IColumnTableReference columnTableReference)
        {
            if (sourceItem == null)
            {
                throw new ArgumentNullException("sourceItem");
            }

            if (destForm == null)
            {
                throw new ArgumentNullException("destForm");
            }

            if (columnTableReference == null)
            {
                throw new ArgumentNullException("columnTableReference");
            }

            var sourceListView = sourceItem.ListView;
            if (sourceListView == null)
            {
                throw new ArgumentException(Resources.ExceptionListViewItemNotAttachedToListView, "sourceItem");
            }

            _sourceForm = sourceListView.FindForm() as ISubForm;
            if (_sourceForm == null)
            {
                throw new ArgumentException(Resources.ExceptionListViewItemNotAttachedToForm, "sourceItem");
            }

            _destForm = destForm;
            _columnTableReference = columnTableReference;
            _startPositionAction = GetStartPositionFromItem;
            _endPositionAction = GetEndPositionFromForm;
            _sourceColumn = _sourceForm.GetColumnByItem(sourceItem);
            if (_sourceColumn == null)
            {
                throw new ArgumentException(Resources.ExceptionNoColumnInstanceForListViewItem, "sourceItem");
            }

            Bounds = RectangleF.Empty;
        }

        /// <summary>
        /// Cross joins connect whole forms like unions, so both endpoints come from form edges.
        /// </summary>
        public RelationRenderEngine(ISubForm sourceForm, ISubForm destForm, ICrossJoinRelation crossJoinRelation)
        {
            if (sourceForm == null)
            {
                throw new ArgumentNullException("sourceForm");
            }

            if (destForm == null)
            {
                throw new ArgumentNullException("destForm");
            }

            if (crossJoinRelation == null)
            {
                throw new ArgumentNullException("crossJoinRelation");
            }

            _sourceForm = sourceForm;
            _destForm = destForm;
            _crossJoinRelation = crossJoinRelation;
            _startPositionAction = GetStartPositionFromForm;
            _endPositionAction = GetEndPositionFromForm;
            Bounds = RectangleF.Empty;
        }

        public int Border
        {
            get
            {
                return _border;
            }
            set
            {
                _border = value;
            }
        }

        /// <summary>
        /// Set to RectangleF.Empty by every constructor and by each DrawLine call; this class
        /// assigns it no other value.
        /// </summary>
        public RectangleF Bounds { get; private set; }

        public IColumnTableReference ColumnTableReference
        {
            get
            {
                return _columnTableReference;
            }
        }

        public ICrossJoinRelation CrossJoinRelation
        {
            get
            {
                return _crossJoinRelation;
            }
        }

        /// <summary>
        /// DashStyle, StartCap and EndCap are copied into the pen only when DrawLine first creates
        /// it; changing them after the first draw does not reach the existing pen.
        /// </summary>
        public DashStyle DashStyle
        {
            get
            {
                return _dashStyle;
            }
            set
            {
                _dashStyle = value;
            }
        }

        public ISubForm DestForm
        {
            get
            {
                return _destForm;
            }
        }

        public LineCap EndCap
        {
            get
            {
                return _endCap;
            }
            set
            {
                _endCap = value;
            }
        }

        public decimal Factor
        {
            get
            {
                return _factor;
            }
            set
            {
                _factor = value;
            }
        }

        public IColumnMapping InnerJoinMapping
        {
            get
            {
                return _innerJoinMapping;
            }
        }

        /// <summary>
        /// Creates a brush of the new colour, which DrawLine fills with when it is passed no brush;
        /// the pen takes the colour at its next draw.
        /// </summary>
        public Color Linecolor
        {
            get
            {
                return _linecolor;
            }
            set
            {
                _linecolor = value;
                _brush = new SolidBrush(_linecolor);
            }
        }

        public JoinType RelationType { get; set; }

        public ISubForm SourceForm
        {
            get
            {
                return _sourceForm;
            }
        }

        public LineCap StartCap
        {
            get
            {
                return _startCap;
            }
            set
            {
                _startCap = value;
            }
        }

        public ToolTip ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                _toolTip = value;
            }
        }

        public string ToolTipText { get; set; }

        public IUnionRelation UnionRelation
        {
            get
            {
                return _unionRelation;
            }
        }

        /// <summary>
        /// Compares only the forms' left edges; equal X counts as not right, so the line then runs
        /// from the source's right side to the destination's left side.
        /// </summary>
        private bool SourceRightOfDest
        {
            get
            {
                return _sourceForm.AsForm.Location.X > _destForm.AsForm.Location.X;
            }
        }

        /// <summary>
        /// Tests the point against the widened outline from the last draw stroked with the current
        /// pen, so the hit band reaches past the filled area by the pen's stroke.
        /// </summary>
        public bool Contains(Point p)
        {
            if (_myPen == null)
            {
                return false;
            }

            return _outline.IsOutlineVisible(p, _myPen);
        }

        /// <summary>
        /// Releases drawing resources through Dispose(true) and then marks the engine so later
        /// DrawLine calls return at once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            _isDisposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Draws with the given brush, or with the engine's own Linecolor brush when brush is null.
        /// The pen width is recomputed from Border and Factor on every call, so property changes
        /// between draws take effect. While either form is minimized nothing is drawn and _outline
        /// keeps its previous shape.
        /// </summary>
        public void DrawLine(Graphics graphicsObj, Brush brush)
        {
            if (_isDisposed)
            {
                return;
            }

            if (brush == null)
            {
                if (_brush == null)
                {
                    _brush = new SolidBrush(_linecolor);
                }

                brush = _brush;
            }

            Bounds = RectangleF.Empty;
            if (_myPen == null)
            {
                var pen = new Pen(_linecolor, _border);
                try
                {
                    _myPen = pen;
                    _myPen.DashStyle = _dashStyle;
                    _myPen.StartCap = _startCap;
                    _myPen.EndCap = _endCap;
                }
                catch (Exception)
                {
                    pen.Dispose();
                    throw;
                }
            }

            _myPen.Width = (float)(_border * _factor);
            _myPen.Color = _linecolor;

            if (_sourceForm.AsForm.WindowState != FormWindowState.Minimized && _destForm.AsForm.WindowState != FormWindowState.Minimized)
            {
                var sourceRightOfDest = SourceRightOfDest;
                // Both delegates get the same flag so start and end sit on facing sides; e.g. a
                // source at X=100 with width 200 and a destination at X=400 give false, so
                // form-based ends become (305, source top) and (395, destination top).
                var source = _startPositionAction(sourceRightOfDest);
                var destination = _endPositionAction(sourceRightOfDest);
                // Reset clears the previous shape; Widen then turns the single segment into the
                // band the pen would draw, which is what gets filled and what Contains tests.
                _outline.Reset();
                _outline.AddLine(source, destination);
                _outline.Widen(_myPen);
                // Integer midpoint of the two ends; for (305,40) and (395,80) it is (350,60).
                var point1 = new Point((destination.X + source.X) / 2, (destination.Y + source.Y) / 2);
                // Convert.ToInt32 on a decimal rounds halves to even: a factor of 1.5 gives 15,
                // while 1.25 gives 12.5 and so 12.
                var diameter = Convert.ToInt32(10M * _factor);
                // The ellipse's bounding box starts at the midpoint and 3 pixels higher, so with
                // diameter 10 it spans (350,57) to (360,67) rather than being centred on the line.
                _outline.AddEllipse(point1.X, point1.Y - 3, diameter, diameter);
                // Stroking the path with the pen and then filling it with the brush gives the band
                // an outlined edge and a solid body.
                graphicsObj.DrawPath(_myPen, _outline);
                graphicsObj.FillPath(brush, _outline);
            }
        }

        /// <summary>
        /// Only the disposing branch releases anything; pen and brush are set to null after
        /// disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_myPen != null)
                {
                    _myPen.Dispose();
                    _myPen = null;
                }

                _outline.Dispose();

                if (_brush != null)
                {
                    _brush.Dispose();
                    _brush = null;
                }
            }
        }

        /// <summary>
        /// Clamps the row's Y into the list view's height, so off-screen rows pin the line to the
        /// top or bottom edge; e.g. Y=-40 gives 0 and Y=500 in a 300-pixel list gives 300.
        /// </summary>
        private static int GetItemPosition(ListViewItem item, Control listView)
        {
            var y = item.Position.Y;
            if (y < 0)
            {
                y = 0;
            }
            else if (y > listView.Height)
            {
                y = listView.Height;
            }

            return y;
        }

        /// <summary>
        /// X is 5 pixels left of the form. For Y it takes the list view's location plus the row's
        /// clamped Y, converts that with the list view's PointToScreen and then into the client
        /// coordinates of the form's parent, and adds 5.
        /// </summary>
        private static Point GetLeftListViewItemPosition(ISubForm subForm, ListViewItem item)
        {
            var listView = item.ListView;
            if (listView == null)
            {
                throw new ArgumentException(Resources.ExceptionListViewItemNotAttachedToListView, "item");
            }

            var itemPosition = GetItemPosition(item, listView);
            var location1 = new Point(listView.Location.X, listView.Location.Y + itemPosition);
            var screenLocation = listView.PointToScreen(location1);
            var point = subForm.AsForm.Parent.PointToClient(screenLocation);
            return new Point(subForm.AsForm.Location.X - 5, point.Y + 5);
        }

        /// <summary>
        /// Form-based ends use the form's top Y; true places the point 5 pixels beyond the right
        /// edge, false 5 pixels before the left edge.
        /// </summary>
        private static Point GetPositionFromForm(bool sourceRightOfDest, ISubForm form)
        {
            var location = form.AsForm.Location;
            if (sourceRightOfDest)
            {
                location.Offset(form.AsForm.Size.Width + 5, 0);
            }
            else
            {
                location.Offset(-5, 0);
            }

            return location;
        }

        /// <summary>
        /// True means the other form lies to the left, so the left edge is used; false uses the
        /// right edge.
        /// </summary>
        private static Point GetPositionFromItem(ISubForm subForm, bool sourceRightOfDest, ListViewItem item)
        {
            if (!sourceRightOfDest)
            {
                return GetRightListViewItemPosition(subForm, item);
            }

            return GetLeftListViewItemPosition(subForm, item);
        }

        /// <summary>
        /// Same as the left-side version, except the converted point starts at the list view's
        /// right edge and X lies 5 pixels past the form's right edge.
        /// </summary>
        private static Point GetRightListViewItemPosition(ISubForm subForm, ListViewItem item)
        {
            var listView = item.ListView;
            if (listView == null)
            {
                throw new ArgumentException(Resources.ExceptionListViewItemNotAttachedToListView, "item");
            }

            var itemPosition = GetItemPosition(item, listView);
            var location1 = new Point(listView.Location.X + listView.Size.Width, listView.Location.Y + itemPosition);
            var screenLocation = listView.PointToScreen(location1);
            var point = subForm.AsForm.Parent.PointToClient(screenLocation);
            return new Point(subForm.AsForm.Location.X + subForm.AsForm.Size.Width + 5, point.Y + 5);
        }

        private Point GetEndPositionFromForm(bool sourceRightOfDest)
        {
            return GetPositionFromForm(sourceRightOfDest, _destForm);
        }

        /// <summary>
        /// Inverts the flag because the destination faces the other way: with the source on the
        /// left, the destination ends on its own left edge.
        /// </summary>
        private Point GetEndPositionFromItem(bool sourceRightOfDest)
        {
            var item = _destForm.GetItemByColumn(_destColumn);
            return GetPositionFromItem(_destForm, !sourceRightOfDest, item);
        }

        /// <summary>
        /// Inverted for the same reason: a source left of the destination starts from its own right
        /// edge.
        /// </summary>
        private Point GetStartPositionFromForm(bool sourceRightOfDest)
        {
            return GetPositionFromForm(!sourceRightOfDest, _sourceForm);
        }

        /// <summary>
        /// Looks the row up again for the stored column at each draw, so the point follows
        /// whichever item the form currently maps to that column.
        /// </summary>
        private Point GetStartPositionFromItem(bool sourceRightOfDest)
        {
            var item = _sourceForm.GetItemByColumn(_sourceColumn);
            return GetPositionFromItem(_sourceForm, sourceRightOfDest, item);
        }

        /// <summary>
        /// Every caller passes the SourceRightOfDest value as the argument.
        /// </summary>
        private delegate Point GetPoint(bool sourceLeftOfDest);
    }
}

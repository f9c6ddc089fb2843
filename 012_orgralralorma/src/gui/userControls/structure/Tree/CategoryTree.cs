using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Sdmxsource.Extension.Constant;
using Ralralor.Sri.mutable;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Util.Objects.Container;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Util.Extensions;
using org.ralralor.ma.Extension;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;

namespace org.ralralor.ma.gui.userControls.structure.Tree
{
    using log4net;

    /// <summary>
    ///     Displays Category Schemes and their Categories from the database
    /// </summary>
    public class CategoryTree : UserControl
    {
        /// <summary>
        /// The _log
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(CategoryTree));

        /// <summary>
        ///     The categorisation _manager
        /// </summary>
        private readonly CategorisationManager _categorisationManager;

        /// <summary>
        /// The _mapping store connection manager
        /// </summary>
        private readonly MappingStoreConnectionManager _mappingStoreConnectionManager;

        /// <summary>
        /// All SDMX objects in a single map: stable URN → MappingStore system-id
        /// </summary>
        private readonly IDictionary<string, long> _urnToSystemIdMap;

        /// <summary>
        /// The retrieval manager
        /// </summary>
        private readonly ISdmxMutableObjectRetrievalManager _retrievalManager;

        /// <summary>
        /// The background worker.
        /// </summary>
        private readonly BackgroundWorker _worker;

        /// <summary>
        ///     The mapping store database
        /// </summary>
        private Database _mappingStoreDatabase;

        /// <summary>
        ///     The current language
        /// </summary>
        private string _currentLanguage;

        /// <summary>
        ///     The components
        /// </summary>
        private IContainer components;
        private MaStoreDataSet maStoreDataSet;
        private ImageList imageList1;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStrip3;
        private ToolStripButton showIDsButton;
        private ToolStripButton showNamesButton;
        protected CorrectTreeView treeView1;

        /// <summary>
        ///     The show iDs
        /// </summary>
        private bool showIDs = true;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CategoryTree" /> class.
        /// </summary>
        public CategoryTree()
        {
            InitializeComponent();
            _mappingStoreConnectionManager = new MappingStoreConnectionManager();
            var container = new PluginManager();
            // URN keys compare case-sensitively.
            this._urnToSystemIdMap = new Dictionary<string, long>(StringComparer.Ordinal);
            this._retrievalManager = container.GetInstance<ISdmxMutableObjectRetrievalManager>();
            this._mappingStoreDatabase = container.GetInstance<Database>();
            _categorisationManager = new CategorisationManager(_mappingStoreDatabase);
            // The handler is removed in CategoryTree_Disposed; otherwise the static event would
            // keep this control reachable after disposal.
            LanguageHelper.CurrentLanguageChanged += this.LanguageHelper_CurrentLanguageChanged;
            this.Disposed += this.CategoryTree_Disposed;
            _worker = new BackgroundWorker();
            _worker.DoWork += this.OnCategoryRetrievalWork;
            // When a UI synchronization context is present, RunWorkerCompleted is raised on the
            // thread that started the worker, so PopulateNodes can touch controls here. On failure
            // the error is logged and shown, and the existing nodes stay as they are.
            _worker.RunWorkerCompleted +=
                delegate(object sender, RunWorkerCompletedEventArgs args)
                {
                    if (args.Error != null)
                    {
                        ShowError(args.Error);
                    }
                    else
                    {
                        this.PopulateNodes((IMutableObjects)args.Result);
                    }
                };

            // The worker is not in components, so it is disposed here.
            this.Disposed += (sender, args) => _worker.Dispose();
        }

        /// <summary>
        ///     Occurs when [added node].
        /// </summary>
        public event EventHandler<CategoryTreeEventArgs> AddedNode;

        /// <summary>
        ///     Occurs after the node is selected
        /// </summary>
        public event CategoryTreeEventHandler AfterSelect;

        /// <summary>
        ///     Occurs before node is selected - cancellable
        /// </summary>
        public event CategoryTreeCancelEventHandler BeforeSelect;

        /// <summary>
        ///     Occurs when node is clicked
        /// </summary>
        public event CategoryTreeNodeClickEventHandler NodeClick;

        /// <summary>
        ///     Occurs when [removing node].
        /// </summary>
        public event EventHandler<CategoryTreeCancelEventArgs> RemovingNode;

        /// <summary>
        ///     Occurs when [tree populate completed].
        /// </summary>
        public event EventHandler TreePopulateCompleted;

        /// <summary>
        /// Gets the categorisation manager.
        /// </summary>
        public CategorisationManager CategorisationManager => this._categorisationManager;

        /// <summary>
        /// Gets or sets the category tree mode.
        /// </summary>
        public CategoryTreeModes CategoryTreeMode { get; set; }

        /// <summary>
        ///     Gets or sets the current language.
        /// </summary>
        public string CurrentLanguage
        {
            get
            {
                return _currentLanguage;
            }
            set
            {
                _currentLanguage = value;
                // Re-reads names and descriptions in the new language for every node, recursively.
                TranslateTree(treeView1.Nodes);
            }
        }


        /// <summary>
        ///     Gets the direct access to tree view nodes collection.
        /// </summary>
        /// <value>The nodes.</value>
        public TreeNodeCollection Nodes => treeView1.Nodes;

        public TreeNode SelectedNode
        {
            get
            {
                return this.treeView1.SelectedNode;
            }
            set
            {
                // Focus comes first so the selection is visible, since a TreeView hides the
                // highlight while unfocused by default.
                this.treeView1.Focus();
                this.treeView1.BeginUpdate();
                this.treeView1.SelectedNode = value;
                this.treeView1.EndUpdate();
            }
        }

        /// <summary>
        ///     Gets the selected node custom tag
        /// </summary>
        public NodeTag SelectedNodeTag => this.treeView1.SelectedNode == null ? null : this.treeView1.SelectedNode.Tag as NodeTag;

        /// <summary>
        ///     Gets or sets the color of the background for this control.
        /// </summary>
        /// <value>The color of the back.</value>
        public Color TreeBackColor
        {
            get
            {
                return this.treeView1.BackColor;
            }
            set
            {
                this.treeView1.BackColor = value;
            }
        }

        /// <summary>
        ///     Gets or sets the color of the fore for this control..
        /// </summary>
        /// <value>The color of the fore.</value>
        public Color TreeForeColor
        {
            get
            {
                return this.treeView1.ForeColor;
            }
            set
            {
                this.treeView1.ForeColor = value;
            }
        }

        /// <summary>
        /// Gets the mapping store database.
        /// </summary>
        /// <value>The mapping store database.</value>
        protected Database MappingStoreDatabase => _mappingStoreDatabase;
        /// <summary>
        /// Gets the structures that exist in the MSDB along with the database row ID
        /// </summary>
        protected IDictionary<string, long> URNToSystemIdMap
        {
            get
            {
                return _urnToSystemIdMap;
            }
        }

        /// <summary>
        /// Add a Category node to a Category Scheme
        /// </summary>
        /// <param name="tag">The node tag that will be passed to the new node</param>
        /// <param name="parentNode">The parent node which must be a Category Scheme node</param>
        /// <exception cref="System.ArgumentOutOfRangeException">tag;Category expected but got  + tag.NodeType</exception>
        public void AddCategory(NodeTag tag, TreeNode parentNode)
        {
            switch (tag.NodeType)
            {
                case CategoryTreeNodeType.Category:

                    this.AddCategoryNode(tag, parentNode);
                    break;
                default:
                    // Only Category tags are accepted; schemes go through AddCategoryScheme.
                    throw new ArgumentOutOfRangeException("tag", tag.NodeType, "Category expected but got " + tag.NodeType);
            }
        }

        /// <summary>
        /// Creates a new Category Scheme
        /// </summary>
        /// <param name="tag">The node tag that will be passed to the new node</param>
        public virtual void AddCategoryScheme(NodeTag tag)
        {
            var node = new TreeNode(tag.Id) { Tag = tag };
            var categoryScheme = tag.SdmxObject as IMaintainableMutableObject;
            if (categoryScheme != null)
            {
                node.Name = BuildUrnKey(categoryScheme);
                // Throws ArgumentException when the scheme's URN is already a key. When SdmxObject
                // isn't a maintainable, the node keeps an empty Name, is not mapped and shows the
                // raw id.
                this._urnToSystemIdMap.Add(node.Name, tag.SystemId);
                this.RefreshNode(node);
            }

            treeView1.Nodes.Add(node);
            // Selecting raises BeforeSelect and AfterSelect before AddedNode below.
            treeView1.SelectedNode = node;

            // Only scheme additions raise AddedNode here; AddCategory does not.
            this.OnAddedNode(new CategoryTreeEventArgs() { Node = node, NodeTag = tag });
        }

        /// <summary>
        ///     Adds the node.
        /// </summary>
        /// <param name="node">The node.</param>
        public void AddNode(TreeNode node)
        {
            treeView1.BeginUpdate();
            treeView1.Nodes.Add(node);
            treeView1.EndUpdate();
        }

        /// <summary>
        /// Begins the build tree asynchronous.
        /// </summary>
        /// <param name="currentLanguage">The current language.</param>
        public void BeginBuildTreeAsync(string currentLanguage)
        {
            this._currentLanguage = currentLanguage;
            // The language is stored first so that PopulateNodes picks names in it.
            // BackgroundWorker throws InvalidOperationException if this is called again while a
            // previous build is still running.
            this._worker.RunWorkerAsync(this._retrievalManager);
        }

        /// <summary>
        /// Refreshes the node.
        /// </summary>
        /// <param name="node">The node.</param>
        public void RefreshNode(TreeNode node)
        {
            var tag = node.Tag as NodeTag;
            if (tag != null && tag.SdmxObject != null)
            {
                var textType = tag.SdmxObject.Names.FirstOrDefault(o => string.Equals(this._currentLanguage, o.Locale));
                // The "N/A" fallback is non-empty, so in names mode such a node shows "N/A" rather
                // than its id.
                tag.Name = textType != null ? textType.Value : "N/A";
                var descriptionType = tag.SdmxObject.Descriptions.FirstOrDefault(o => string.Equals(this._currentLanguage, o.Locale));
                tag.Description = descriptionType != null ? descriptionType.Value : string.Empty;
                this.SetupNodeNaming(node, tag);
            }
        }

        /// <summary>
        ///     Removes the node.
        /// </summary>
        /// <param name="selectedNode">The selected node.</param>
        public void RemoveNode(TreeNode selectedNode)
        {
            CategoryTreeCancelEventArgs eventArgs = new CategoryTreeCancelEventArgs()
                                         {
                                             Node = selectedNode,
                                             NodeTag = selectedNode.Tag as NodeTag
                                         };
            this.OnRemovingNode(eventArgs);
            // A RemovingNode handler can set Cancel to keep the node.
            if (eventArgs.Cancel == false)
            {
                treeView1.BeginUpdate();
                // Removed from its own collection: Mono's root collection ignores a nested node.
                selectedNode.Remove();
                treeView1.EndUpdate();
                // Only this node's own URN key is removed; keys of categories beneath it stay in
                // the map.
                this._urnToSystemIdMap.Remove(selectedNode.Name);
            }
        }

        /// <summary>
        ///     Annotations the order selector.
        /// </summary>
        /// <typeparam name="T">
        ///     A type that implements the
        ///     <see cref="Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base.IAnnotableMutableObject" />
        /// </typeparam>
        /// <param name="mutable">The mutable.</param>
        /// <returns>A key value for sorting</returns>
        protected static long AnnotationOrderSelector<T>(T mutable)
            where T : IAnnotableMutableObject
        {
            // The first Order annotation wins. A value that doesn't parse as an invariant integer
            // gives 0, and an item without one also gives 0 (the default of long). For example,
            // orders "2", "x" and none give keys 2, 0, 0. OrderBy is stable, so the two zeros keep
            // their retrieval order and come before 2.
            return mutable.Annotations.Where(o => o.FromAnnotation() == CustomAnnotationType.Order).Select(o =>
                {
                    long result;
                    return long.TryParse(o.ValueFromAnnotation(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
                }).FirstOrDefault();
        }
        /// <summary>
        /// Builds the urn key.
        /// </summary>
        /// <param name="maintainable">The maintainable.</param>
        /// <param name="identifiable">The identifiable.</param>
        /// <returns>A key for the <see cref="URNToSystemIdMap"/> dictionary</returns>
        protected static string BuildUrnKey(ICategorySchemeMutableObject maintainable, ICategoryMutableObject identifiable = null)
        {
            if (identifiable == null)
            {
                return maintainable.StructureType.GenerateUrn(maintainable.AgencyId, maintainable.Id, maintainable.Version).ToString();
            }

            // The URN is taken from the immutable scheme, so it reflects where the category sits
            // in the hierarchy rather than just its own id. The category must already be among the
            // scheme's items, or this throws.
            ICategoryObject categoryObject = FindCategoryObject(maintainable.ImmutableInstance, identifiable.Id);
            if (categoryObject == null)
            {
                throw new InvalidOperationException("Category Scheme does not contain " + identifiable.Id);
            }

            return categoryObject.Urn.ToString();
        }

        /// <summary>
        /// Finds the category object.
        /// </summary>
        /// <param name="categoryScheme">The category scheme.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        protected static ICategoryObject FindCategoryObject(ICategorySchemeObject categoryScheme, string id)
        {
            // The stack is seeded in item order, so the last top-level category is examined first.
            // When the same id occurs more than once, the first one popped is returned.
            var stack = new Stack<ICategoryObject>(categoryScheme.Items);
            while (stack.Count > 0)
            {
                ICategoryObject item = stack.Pop();
                if (item.Id.Equals(id))
                {
                    return item;
                }

                foreach (var item2 in item.Items)
                {
                    stack.Push(item2);
                }
            }

            return null;
        }

        /// <summary>
        ///     Builds the urn key.
        /// </summary>
        /// <param name="maintainable">The maintainable.</param>
        /// <param name="identifiable">The identifiable.</param>
        /// <returns>A key for the <see cref="URNToSystemIdMap" /> dictionary</returns>
        protected static string BuildUrnKey(IMaintainableMutableObject maintainable, IIdentifiableMutableObject identifiable = null)
        {
            if (identifiable == null)
            {
                return maintainable.StructureType.GenerateUrn(maintainable.AgencyId, maintainable.Id, maintainable.Version).ToString();
            }

            // When the arguments are statically typed as a category scheme and a category,
            // overload resolution picks the overload above. This one builds the URN from the
            // single id.
            return identifiable.StructureType.GenerateUrn(maintainable.AgencyId, maintainable.Id, maintainable.Version, identifiable.Id).ToString();
        }

        /// <summary>
        /// Builds the urn key.
        /// </summary>
        /// <param name="maintainableRefObject">The maintainable ref object.</param>
        /// <returns>A key for the <see cref="URNToSystemIdMap"/> dictionary</returns>
        protected static string BuildUrnKey(IStructureReference maintainableRefObject)
        {
            return maintainableRefObject.TargetUrn.ToString();
        }
        protected static void SetParentNode(TreeNode parentNode, TreeNode newNode)
        {
            var parentTag = parentNode.Tag as NodeTag;
            var newTag = newNode.Tag as NodeTag;
            if (newTag != null)
            {
                newTag.Parent = parentTag;
            }
        }

        /// <summary>
        ///     Raises the <see cref="AddedNode" /> event.
        /// </summary>
        /// <param name="e">A <see cref="CategoryTreeEventArgs" /> that contains the event data.</param>
        protected virtual void OnAddedNode(CategoryTreeEventArgs e)
        {
            var handler = this.AddedNode;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        ///     Raises the <see cref="AfterSelect" /> event.
        /// </summary>
        /// <param name="e">A <see cref="CategoryTreeEventArgs" /> that contains the event data.</param>
        protected virtual void OnAfterSelect(CategoryTreeEventArgs e)
        {
            if (AfterSelect != null)
            {
                AfterSelect(this, e);
            }
        }

        /// <summary>
        ///     Raises the <see cref="BeforeSelect" /> event.
        /// </summary>
        /// <param name="e">A <see cref="CategoryTreeCancelEventArgs" /> that contains the event data.</param>
        protected virtual void OnBeforeSelect(CategoryTreeCancelEventArgs e)
        {
            if (BeforeSelect != null)
            {
                BeforeSelect(this, e);
            }
        }

        /// <summary>
        /// Called when [category retrieval work].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
        protected virtual void OnCategoryRetrievalWork(object sender, DoWorkEventArgs args)
        {
            // Runs on the worker thread. The map is emptied and refilled from the database, so
            // keys added earlier by AddCategoryScheme or AddCategory are dropped on every rebuild.
            // Nodes built afterwards read their system ids from this fresh map.
            _urnToSystemIdMap.Clear();
            var manager = (ISdmxMutableObjectRetrievalManager)args.Argument;
            var objects = this.OnMutableObjectsRetrieval(manager);
            // The categorisation manager's maps are keyed by system id, with the URN as the value.
            // Each pair is flipped so the URN becomes the key, e.g. (42, scheme URN) becomes
            // (scheme URN, 42). Categories are added before schemes.
            this._urnToSystemIdMap.AddAll(this._categorisationManager.GetCategoryUrnMap().Select(pair => new KeyValuePair<string, long>(pair.Value, pair.Key)));
            this._urnToSystemIdMap.AddAll(this._categorisationManager.GetCategorySchemeUrnMap().Select(pair => new KeyValuePair<string, long>(pair.Value, pair.Key)));
            args.Result = objects;
        }

        /// <summary>
        /// Called when [mutable objects retrieval].
        /// </summary>
        /// <param name="retrievalManager">The retrieval manager.</param>
        /// <returns></returns>
        protected virtual IMutableObjects OnMutableObjectsRetrieval(ISdmxMutableObjectRetrievalManager retrievalManager) 
        {
            var result = new MutableObjectsImpl();
            // The reference carries no agency, id or version.
            result.CategorySchemes.AddAll(retrievalManager.GetMutableCategorySchemeObjects(new MaintainableRefObjectImpl(),false,false));
            return result;
        }

        /// <summary>
        ///     Raises the <see cref="NodeClick" /> event.
        /// </summary>
        /// <param name="e">A <see cref="CategoryTreeNodeClickEventArgs" /> that contains the event data.</param>
        protected virtual void OnNodeClick(CategoryTreeNodeClickEventArgs e)
        {
            if (NodeClick != null)
            {
                NodeClick(this, e);
            }
        }

        /// <summary>
        ///     Raises the <see cref="RemovingNode" /> event.
        /// </summary>
        /// <param name="e">A <see cref="CategoryTreeCancelEventArgs" /> that contains the event data.</param>
        protected virtual void OnRemovingNode(CategoryTreeCancelEventArgs e)
        {
            var handler = this.RemovingNode;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        ///     Raises the <see cref="TreePopulateCompleted" /> event.
        /// </summary>
        protected virtual void OnTreePopulateCompleted()
        {
            var handler = this.TreePopulateCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Setups the node.
        /// </summary>
        /// <param name="node"> The node. </param>
        /// <param name="mutable"> The mutable object. </param>
        /// <param name="type"> The type. </param>
        protected void SetupNode(TreeNode node, INameableMutableObject mutable, CategoryTreeNodeType type)
        {
            var tag = node.Tag as NodeTag;
            // An existing tag is kept as is, and only its display text is reapplied. For a new
            // tag, the system id stays at its default when the URN isn't in the map.
            if (tag == null)
            {
                tag = new NodeTag { SdmxObject = mutable, NodeType = type };
                node.Tag = tag;
                long systemId;
                if (this._urnToSystemIdMap.TryGetValue(node.Name, out systemId))
                {
                    tag.SystemId = systemId;
                }

                tag.Id = mutable.Id;
                var textType = mutable.Names.FirstOrDefault(o => string.Equals(o.Locale, _currentLanguage));
                tag.Name = textType != null ? textType.Value : "N/A";
                var descriptionType = mutable.Descriptions.FirstOrDefault(o => string.Equals(o.Locale, _currentLanguage));
                tag.Description = descriptionType != null ? descriptionType.Value : string.Empty;

                // Raised for nodes loaded from the database as well as for nodes added later.
                this.OnAddedNode(new CategoryTreeEventArgs { Node = node, NodeTag = tag });
            }

            this.SetupNodeNaming(node, tag);
        }

        /// <summary>
        ///     Sets the node tab parents.
        /// </summary>
        /// <param name="treeView">The TreeView.</param>
        private static void SetNodeTabParents(TreeView treeView)
        {
            var stack = new Stack<TreeNode>();
            foreach (TreeNode node in treeView.Nodes)
            {
                stack.Push(node);
            }

            // Root tags get no Parent. A child without a NodeTag is skipped along with its whole
            // subtree.
            while (stack.Count > 0)
            {
                TreeNode topNode = stack.Pop();
                NodeTag parent = topNode.Tag as NodeTag;
                foreach (TreeNode node in topNode.Nodes)
                {
                    var mynode = node.Tag as NodeTag;
                    if (mynode != null)
                    {
                        mynode.Parent = parent;
                        stack.Push(node);
                    }
                }
            }
        }

        /// <summary>
        ///     Shows the error.
        /// </summary>
        /// <param name="ex">The exception.</param>
        private static void ShowError(Exception ex)
        {
            _log.Error("An error occurred while binding data to Category Tree. The error message was :", ex);
            MessageBox.Show("An error occurred while binding data to Category Tree. The error message was :" + ex.Message, "Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        ///     Adds the category node.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     parentNode
        ///     or
        ///     tag
        /// </exception>
        private void AddCategoryNode(NodeTag tag, TreeNode parentNode)
        {
            if (tag == null)
            {
                throw new ArgumentNullException("tag");
            }

            if (parentNode == null)
            {
                throw new ArgumentNullException("parentNode");
            }

            // The root node's tag must be a NodeTag whose object is a category scheme, and
            // tag.SdmxObject must be a category; otherwise these casts throw.
            var categoryScheme = (ICategorySchemeMutableObject)(parentNode.GetRoot().Tag as NodeTag).SdmxObject;
            var codeListNode = parentNode.Tag as NodeTag;
            var category = (ICategoryMutableObject)tag.SdmxObject;
            if (codeListNode != null)
            {
                // The category is attached to the object model before its node is built, because
                // BuildCategoryNode derives the URN by searching the scheme.
                var parentCategory = codeListNode.SdmxObject as ICategoryMutableObject;
                if (parentCategory != null)
                {
                    parentCategory.AddItem(category);
                }
                else
                {
                    categoryScheme.AddItem(category);
                }
            }

            var node = this.BuildCategoryNode(category, categoryScheme);
            node.Tag = tag;
            this.RefreshNode(node);
            // Dictionary.Add throws ArgumentException if this URN is already mapped.
            this._urnToSystemIdMap.Add(node.Name, tag.SystemId);
            // Counts the leading non-dataflow children, e.g. [C1, C2, D1] gives 2, so the new
            // category goes after the existing categories and before the dataflows. Every child's
            // Tag is cast to NodeTag, so a child without one throws.
            int i = 0;
            foreach (var childNode in parentNode.Nodes)
            {
                // Add all categories (and only categories) before the first dataflow node
                if (((NodeTag)((TreeNode)childNode).Tag).NodeType == CategoryTreeNodeType.Dataflow)
                {
                    break;
                }

                i++;
            }

            parentNode.Nodes.Insert(i, node);
            SetParentNode(parentNode, node);
            treeView1.SelectedNode = node;
        }

        /// <summary>
        /// Builds the category node.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="categoryScheme">The category scheme.</param>
        /// <returns></returns>
        private TreeNode BuildCategoryNode(ICategoryMutableObject category, ICategorySchemeMutableObject categoryScheme)
        {
            var result = new TreeNode(category.Id)
                             {
                                 Name = BuildUrnKey(categoryScheme, category)
                             };
            return result;
        }

        /// <summary>
        ///     Builds the category nodes.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="categoryScheme">The category scheme.</param>
        private void BuildCategoryNodes(TreeNode parent, ICategorySchemeMutableObject categoryScheme)
        {
            var stack = new Stack<Tuple<TreeNode, IList<ICategoryMutableObject>>>();
            stack.Push(new Tuple<TreeNode, IList<ICategoryMutableObject>>(parent, categoryScheme.Items));
            while (stack.Count > 0)
            {
                var nextNode = stack.Pop();
                IList<ICategoryMutableObject> list = nextNode.Item2;
                TreeNode node = nextNode.Item1;
                int index = 0;
                // Siblings are sorted by their Order annotation and inserted at increasing
                // indexes, so the tree order matches the sort. Each child is inserted before
                // SetupNode runs, so AddedNode handlers see a node that is already in the tree.
                // The child's own children are built later, when its entry is popped from the
                // stack.
                foreach (var category in list.OrderBy(AnnotationOrderSelector))
                {
                    var child = this.BuildCategoryNode(category, categoryScheme);
                    node.Nodes.Insert(index++, child);
                    // SetupNode looks up the system id by node.Name, which BuildCategoryNode has
                    // already set to the URN.
                    this.SetupNode(child, category, CategoryTreeNodeType.Category);

                    // Next pass
                    stack.Push(new Tuple<TreeNode, IList<ICategoryMutableObject>>(child, category.Items));
                }
            }
        }

        /// <summary>
        ///     Categories the tree_ disposed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void CategoryTree_Disposed(object sender, EventArgs e)
        {
            LanguageHelper.CurrentLanguageChanged -= this.LanguageHelper_CurrentLanguageChanged;
        }

        /// <summary>
        /// Languages the helper_ current language changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void LanguageHelper_CurrentLanguageChanged(object sender, EventArgs e)
        {
            this.CurrentLanguage = LanguageHelper.CurrentLanguage;
        }

        /// <summary>
        /// Populates the nodes.
        /// </summary>
        /// <param name="objects">The objects.</param>
        private void PopulateNodes(IMutableObjects objects)
        {
            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();
            // Schemes are ordered by the same Order annotation key as categories.
            foreach (var categoryScheme in objects.CategorySchemes.OrderBy(AnnotationOrderSelector))
            {
                var categoryNode = new TreeNode(categoryScheme.Id);
                treeView1.Nodes.Add(categoryNode);

                categoryNode.Name = BuildUrnKey(categoryScheme);
                this.BuildCategoryNodes(categoryNode, categoryScheme);
                // The scheme node is set up after its categories, so its tag is still null while
                // they are built. Parent links are therefore assigned afterwards by
                // SetNodeTabParents rather than node by node.
                this.SetupNode(categoryNode, categoryScheme, CategoryTreeNodeType.CategoryScheme);
            }

            // Raised inside BeginUpdate and before SetNodeTabParents, so handlers see every node
            // and tag, but NodeTag.Parent is not yet set.
            this.OnTreePopulateCompleted();

            treeView1.EndUpdate();
            // Runs after EndUpdate, because the scheme tags only exist once every SetupNode call
            // has finished.
            SetNodeTabParents(treeView1);
            treeView1.Select();
            treeView1.ExpandAll();
        }

        /// <summary>
        /// redraw tree
        /// </summary>
        private void reDrawTree()
        {
            // Reapplies the ID/name mode only; names are not re-read in the current language.
            treeView1.BeginUpdate();

            var nodes = new Stack<TreeNode>();

            foreach (TreeNode node in treeView1.Nodes)
            {
                nodes.Push(node);
            }
            while (nodes.Count > 0)
            {
                var topNode = nodes.Pop();
                var tag = topNode.Tag as NodeTag;
                if (tag != null)
                {
                    this.SetupNodeNaming(topNode, tag);
                }

                foreach (TreeNode node in topNode.Nodes)
                {
                    nodes.Push(node);
                }
            }

            treeView1.EndUpdate();
            SetNodeTabParents(treeView1);
        }

        /// <summary>
        /// Sets up node naming given the current node naming mode
        /// </summary>
        /// <param name="node">the tree node</param>
        /// <param name="tag">the node tag</param>
        private void SetupNodeNaming(TreeNode node, NodeTag tag)
        {
            // Names mode falls back to the id when the name is empty. The description goes on a
            // second tooltip line unless it equals the tooltip already set. For example, id "A",
            // name "Agri" and description "Farm" in IDs mode give text "A" and tooltip
            // "Agri\nFarm".
            if (!this.showIDs && !string.IsNullOrEmpty(tag.Name))
            {
                node.Text = tag.Name;
                node.ToolTipText = tag.Id;
            }
            else
            {
                node.Text = tag.Id;
                node.ToolTipText = tag.Name;
            }

            if (!string.IsNullOrEmpty(tag.Description) && !tag.Description.Equals(node.ToolTipText))
            {
                node.ToolTipText = node.ToolTipText + "\n" + tag.Description;
            }
        }

        /// <summary>
        ///     Shows the category scheme panel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TreeViewEventArgs" /> instance containing the event data.</param>
        private void showCatSchPanel(object sender, TreeViewEventArgs e)
        {
            // Selection events are not forwarded while the designer hosts the control.
            if (!this.DesignMode)
            {
                TreeNode node = this.treeView1.SelectedNode;
                var tag = node == null ? null : node.Tag as NodeTag;
                if (node != null && tag != null)
                {
                    var eventArgs = new CategoryTreeEventArgs();
                    eventArgs.NodeTag = (NodeTag)node.Tag;
                    eventArgs.Node = e.Node;
                    this.OnAfterSelect(eventArgs);
                }
            }
        }

        /// <summary>
        ///     Shows the i ds button_ checked changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void showIDsButton_CheckedChanged(object sender, EventArgs e)
        {
            // set the checkstate of the other corresponding button
            if (showIDsButton.Checked == showNamesButton.Checked)
            {
                showNamesButton.Checked = !showIDsButton.Checked;
            }

            // Setting the other button's Checked raises its CheckedChanged, and only this handler
            // redraws. Clicking Show Names while IDs are shown leaves both checked, so
            // showNamesButton_CheckedChanged unchecks this button, which re-enters here with IDs
            // off and redraws. Clicking the active button leaves both unchecked, so the other one
            // is checked and the mode switches.
            showIDs = showIDsButton.Checked;
            this.reDrawTree();
        }

        /// <summary>
        ///     Shows the names button_ checked changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void showNamesButton_CheckedChanged(object sender, EventArgs e)
        {
            // set checkstate of the other corresponding button
            if (showIDsButton.Checked == showNamesButton.Checked)
            {
                // Changing showIDsButton re-enters showIDsButton_CheckedChanged, which updates
                // showIDs and redraws.
                showIDsButton.Checked = !showNamesButton.Checked;
            }
        }

        /// <summary>
        /// Translates the tree.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        private void TranslateTree(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                this.RefreshNode(node);
                TranslateTree(node.Nodes);
            }
        }

        /// <summary>
        ///     Handles the BeforeSelect event of the treeView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TreeViewCancelEventArgs" /> instance containing the event data.</param>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null && e.Node.Tag is NodeTag)
            {
                var eventArgs = new CategoryTreeCancelEventArgs { Node = e.Node, NodeTag = (NodeTag)e.Node.Tag };
                this.OnBeforeSelect(eventArgs);
                e.Cancel = e.Cancel || eventArgs.Cancel;
            }
        }

        /// <summary>
        ///     Handles the NodeMouseClick event of the treeView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TreeNodeMouseClickEventArgs" /> instance containing the event data.</param>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null && e.Node.Tag is NodeTag)
            {
                var eventArgs = new CategoryTreeNodeClickEventArgs
                {
                    Button = e.Button,
                    Node = e.Node,
                    NodeTag = (NodeTag)e.Node.Tag
                };
                this.OnNodeClick(eventArgs);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
        
        /// <summary>
        ///     Initializes the component.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryTree));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.maStoreDataSet = new MaStoreDataSet();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.showIDsButton = new System.Windows.Forms.ToolStripButton();
            this.showNamesButton = new System.Windows.Forms.ToolStripButton();
            this.treeView1 = new CorrectTreeView();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).BeginInit();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "category.png");
            this.imageList1.Images.SetKeyName(1, "dfd.png");
            this.imageList1.Images.SetKeyName(2, "dsd.png");
            this.imageList1.Images.SetKeyName(3, "mapping_set.png");
            this.imageList1.Images.SetKeyName(4, "dfd_red.png");
            // 
            // maStoreDataSet
            // 
            this.maStoreDataSet.DataSetName = "MaStoreDataSet";
            this.maStoreDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.toolStrip3);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.treeView1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(349, 410);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(349, 460);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStrip3
            // 
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showIDsButton,
            this.showNamesButton});
            this.toolStrip3.Location = new System.Drawing.Point(3, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(151, 25);
            this.toolStrip3.TabIndex = 0;
            // 
            // showIDsButton
            // 
            this.showIDsButton.AutoToolTip = false;
            this.showIDsButton.Checked = true;
            this.showIDsButton.CheckOnClick = true;
            this.showIDsButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showIDsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.showIDsButton.Image = ((System.Drawing.Image)(resources.GetObject("showIDsButton.Image")));
            this.showIDsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showIDsButton.Name = "showIDsButton";
            this.showIDsButton.Size = new System.Drawing.Size(59, 22);
            this.showIDsButton.Text = "Show IDs";
            this.showIDsButton.ToolTipText = "Show the Category and Dataflow IDs at the tree";
            this.showIDsButton.CheckedChanged += new System.EventHandler(this.showIDsButton_CheckedChanged);
            // 
            // showNamesButton
            // 
            this.showNamesButton.AutoToolTip = false;
            this.showNamesButton.CheckOnClick = true;
            this.showNamesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.showNamesButton.Image = ((System.Drawing.Image)(resources.GetObject("showNamesButton.Image")));
            this.showNamesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showNamesButton.Name = "showNamesButton";
            this.showNamesButton.Size = new System.Drawing.Size(80, 22);
            this.showNamesButton.Text = "Show Names";
            this.showNamesButton.ToolTipText = "Show the Names of the Categories and Dataflows";
            this.showNamesButton.CheckedChanged += new System.EventHandler(this.showNamesButton_CheckedChanged);
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(349, 410);
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.showCatSchPanel);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // CategoryTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "CategoryTree";
            this.Size = new System.Drawing.Size(349, 460);
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).EndInit();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Sdmxsource.Extension.Constant;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Util.Extensions;
using org.ralralor.ma.Extension;

namespace org.ralralor.ma.gui.userControls.structure.Tree
{
    /// <summary>
    /// This class extends the <see cref="CategoryTree"/> in order to hold dataflows as well.
    /// </summary>
    public class CategoryDataflowTree : CategoryTree
    {
        /// <summary>
        /// The not in production <see cref="Font"/>
        /// </summary>
        private readonly Font _notInProductionFont;

        /// <summary>
        /// The production <see cref="Font"/>
        /// </summary>
        private readonly Font _productionFont;

        /// <summary>
        /// Category count per dataflow
        /// </summary>
        private readonly IDictionary<string, int> _categoriesPerDataflow = new Dictionary<string, int>(StringComparer.Ordinal);

        /// <summary>The logger</summary>
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(CategoryDataflowTree));

        /// <summary>
        /// The grid that holds the dataflows per category. Not all Dataflows might be in here.
        /// </summary>
        private readonly IDictionary<string, IList<IDataflowMutableObject>> _categoryCategorisationMap = new Dictionary<string, IList<IDataflowMutableObject>>(StringComparer.Ordinal);

        /// <summary>
        /// Holds uncategorized dataflows
        /// </summary>
        private readonly List<IDataflowMutableObject> _uncategorisedDataflows = new List<IDataflowMutableObject>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryDataflowTree"/> class.
        /// </summary>
        public CategoryDataflowTree()
        {
            // Both fonts are derived from the tree font and are shared by every dataflow node.
            // They are disposed only together with the control.
            _productionFont = new Font(this.treeView1.Font, FontStyle.Bold);
            _notInProductionFont = new Font(this.treeView1.Font, FontStyle.Regular);
            this.Disposed += delegate
                {
                    _productionFont.Dispose();
                    _notInProductionFont.Dispose();
                };
        }

        /// <summary>
        /// Adds the dataflow under the category node.
        /// </summary>
        /// <param name="dataflowObject">The dataflow mutable object.</param>
        /// <param name="categoryNode">The category node.</param>
        public void AddDataflow(NodeTag dataflowObject, TreeNode categoryNode)
        {
            IDataflowMutableObject dataflow = (IDataflowMutableObject)dataflowObject.SdmxObject;
            this.URNToSystemIdMap.Add(BuildUrnKey(dataflow), dataflowObject.SystemId);
            // The dataflow is marked non-production before its node is built, because
            // AddDataflowNode chooses the font from the annotations. Swapping these two lines
            // would show a new dataflow in the production font.
            dataflow.SetNonProduction();
            TreeNode newNode = this.AddDataflowNode(categoryNode, dataflow);
            this.treeView1.SelectedNode = newNode;
            SetParentNode(categoryNode, newNode);
        }

        /// <summary>
        /// Sets the data of the specified node according to the dataflow annotations.
        /// </summary>
        /// <param name="dataflowRow">The dataflow row.</param>
        /// <param name="node">The node.</param>
        public void SetDataflowFont(IDataflowMutableObject dataflowRow, TreeNode node)
        {
            // A dataflow counts as in production unless some annotation is NotProduction. A
            // dataflow with no annotations counts as both in production and in use.
            bool isProductionDataflow = dataflowRow.Annotations.All(o => !Equals(o.FromAnnotation(), CustomAnnotationType.NotProduction));
            bool isDataflowInUsage = dataflowRow.Annotations.All(o => !Equals(o.FromAnnotation(), CustomAnnotationType.NotInUsage));
            this.SetDataflowFont(node, isProductionDataflow, isDataflowInUsage);
        }

        /// <summary>
        /// Sets the dataflow in usage or not
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="inUsage">if set to <c>true</c> dataflow in usage; otherwise <c>false</c></param>
        public void SetDataflowInUsage(TreeNode node, bool inUsage)
        {
            NodeTag nodeTag = node.Tag as NodeTag;
            // Nodes that are not dataflows, or that have no SDMX object, are ignored without any
            // error.
            if (nodeTag == null || nodeTag.SdmxObject == null || nodeTag.NodeType != CategoryTreeNodeType.Dataflow)
            {
                return;
            }

            SetDataflowObjectInUsage(inUsage, nodeTag);

            // The same dataflow can appear under several categories. Every node with the same
            // SystemId is restyled so that all copies look the same.
            this.treeView1.ApplyActionToAllNodes(
                treeNode =>
                {
                    var nodeTag1 = treeNode.Tag as NodeTag;
                    if (nodeTag1 != null && nodeTag1.NodeType == CategoryTreeNodeType.Dataflow && nodeTag1.SystemId == nodeTag.SystemId)
                    {
                        SetDataflowFont((IDataflowMutableObject)nodeTag.SdmxObject, treeNode);
                    }
                });
        }

        /// <summary>
        /// Sets the dataflow production or non production
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="isProduction">if set to <c>true</c> dataflow in production; otherwise <c>false</c></param>
        public void SetDataflowProduction(TreeNode node, bool isProduction)
        {
            var nodeTag = node.Tag as NodeTag;
            if (nodeTag == null || nodeTag.SdmxObject == null || nodeTag.NodeType != CategoryTreeNodeType.Dataflow)
            {
                return;
            }

            SetDataflowObjectProduction(isProduction, nodeTag);

            // Every node that shares this dataflow's SystemId is restyled, not only the one that
            // was clicked.
            this.treeView1.ApplyActionToAllNodes(
                treeNode =>
                {
                    var nodeTag1 = treeNode.Tag as NodeTag;
                    if (nodeTag1 != null && nodeTag1.NodeType == CategoryTreeNodeType.Dataflow && nodeTag1.SystemId == nodeTag.SystemId)
                    {
                        SetDataflowFont((IDataflowMutableObject)nodeTag.SdmxObject, treeNode);
                    }
                });
        }

        /// <summary>
        /// Sets the dataflow of the specified tag production or not.
        /// </summary>
        /// <param name="isProduction">if set to <c>true</c> dataflow is in production; otherwise <c>false</c></param>
        /// <param name="tag">The tag.</param>
        private static void SetDataflowObjectProduction(bool isProduction, NodeTag tag)
        {
            IDataflowMutableObject dataflowMutableObject = (IDataflowMutableObject)tag.SdmxObject;
            var annotations = dataflowMutableObject.Annotations
                .Where(o => o.FromAnnotation() == CustomAnnotationType.NotProduction).ToArray();
            // Every NotProduction annotation is removed. A new one is added only when none exists,
            // so repeated calls never stack duplicates.
            if (isProduction)
            {
                dataflowMutableObject.Annotations.RemoveItemList(annotations);
            }
            else if (annotations.Length == 0)
            {
                dataflowMutableObject.Annotations.Add(CustomAnnotationType.NotProduction.ToAnnotation<AnnotationMutableCore>());
            }
        }

        /// <summary>
        /// Sets the dataflow of the specified tag in use or not
        /// </summary>
        /// <param name="inUsage">if set to <c>true</c> dataflow is in use; otherwise <c>false</c></param>
        /// <param name="tag">The tag.</param>
        private static void SetDataflowObjectInUsage(bool inUsage, NodeTag tag)
        {
            IDataflowMutableObject dataflowMutableObject = (IDataflowMutableObject)tag.SdmxObject;
            var annotations = dataflowMutableObject.Annotations.Where(o => o.FromAnnotation() == CustomAnnotationType.NotInUsage).ToArray();
            // Every NotInUsage annotation is removed. A new one is added only when none exists, so
            // repeated calls never stack duplicates.
            if (inUsage)
            {
                dataflowMutableObject.Annotations.RemoveItemList(annotations);
            }
            else if (annotations.Length == 0)
            {
                dataflowMutableObject.Annotations.Add(CustomAnnotationType.NotInUsage.ToAnnotation<AnnotationMutableCore>());
            }
        }

        /// <summary>
        /// Sets the dataflow font.
        /// </summary>
        /// <param name="node">The tree node.</param>
        /// <param name="isProduction">
        ///     if set to <c>true</c> is production.
        /// </param>
        /// <param name="inUsage">
        ///     if set to <c>true</c> is in use.
        /// </param>
        protected void SetDataflowFont(TreeNode node, bool isProduction, bool inUsage)
        {
            node.NodeFont = isProduction ? this._productionFont : this._notInProductionFont;
            // Gray marks a dataflow that is not in use, while TreeForeColor is used for dataflows
            // in use.
            node.ForeColor = inUsage ? TreeForeColor : Color.Gray;
        }

        /// <summary>
        /// Adds a dataflow node under the specified category node
        /// </summary>
        /// <param name="categoryNode">The category node.</param>
        /// <param name="dataflowRow">The dataflow row.</param>
        private TreeNode AddDataflowNode(TreeNode categoryNode, IDataflowMutableObject dataflowRow)
        {
            var node = new TreeNode(dataflowRow.Id);
            categoryNode.Nodes.Add(node);
            var nodeName = BuildUrnKey(dataflowRow);
            // The node name is the URN key. RemoveDataflow and RemoveCategory use it to look up
            // the ordinal-keyed maps, so the key must match BuildUrnKey exactly, including case.
            node.Name = nodeName;
            this.SetupNode(node, dataflowRow, CategoryTreeNodeType.Dataflow);
            SetDataflowFont(dataflowRow, node);
            int dataflowCategories;
            // A dataflow filed under more than one category gets image 4. A count of 1, or no
            // entry at all (uncategorised), gets image 1. For example, three categorisations give
            // a count of 3 and image 4.
            if (this._categoriesPerDataflow.TryGetValue(nodeName, out dataflowCategories) && dataflowCategories > 1)
            {
                node.ImageIndex = 4;
                node.SelectedImageIndex = 4;
            }
            else
            {
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
            }

            return node;
        }

        /// <summary>
        /// Builds the dataflow nodes under the specified category node
        /// </summary>
        /// <param name="node">The category node.</param>
        /// <param name="dataflowList">The dataflow list.</param>
        private void BuildDataflowNodes(TreeNode node, IEnumerable<IDataflowMutableObject> dataflowList)
        {

            foreach (var row in dataflowList)
            {
                this.AddDataflowNode(node, row);
            }
        }

        /// <summary>
        /// Builds the un-categorised dataflows list.
        /// </summary>
        /// <returns>The un-categorised dataflows that are in the current mapping store.</returns>
        private TreeNode BuildUnCategorisedDataflows()
        {
            var node = new TreeNode("Uncategorised");
            // The node type is None, so the OnAddedNode override skips the category lookup while
            // the base handler is still notified.
            var nodeTag = new NodeTag { NodeType = CategoryTreeNodeType.None };
            node.Tag = nodeTag;
            this.OnAddedNode(new CategoryTreeEventArgs { Node = node, NodeTag = nodeTag });
            foreach (var row in this._uncategorisedDataflows)
            {
                this.AddDataflowNode(node, row);
            }

            return node;
        }

        /// <summary>
        /// Handles the added node event needed to add dataflows under the specified category node.
        /// </summary>
        /// <param name="e">The event args</param>
        protected override void OnAddedNode(CategoryTreeEventArgs e)
        {
            base.OnAddedNode(e);
            IList<IDataflowMutableObject> dataflows;
            // Only category nodes get dataflows. The lookup uses the node name, which must equal
            // the category URN key built from the categorisation.
            if (e.NodeTag.NodeType == CategoryTreeNodeType.Category &&
                this._categoryCategorisationMap.TryGetValue(e.Node.Name, out dataflows))
            {
                this.BuildDataflowNodes(e.Node, dataflows);
            }
        }

        /// <inheritdoc />
        protected override void OnCategoryRetrievalWork(object sender, DoWorkEventArgs args)
        {
            base.OnCategoryRetrievalWork(sender, args);
            // The dataflow URN map is added after the base retrieval has run.
            this.URNToSystemIdMap.AddAll(CategorisationManager.GetDataflowUrnMap());
        }

        /// <summary>
        /// Handles the MutableObject retrieval.
        /// </summary>
        /// <param name="retrievalManager">The retrieval mananger to use.</param>
        /// <returns>The <see cref="IMutableObjects"/></returns>
        protected override IMutableObjects OnMutableObjectsRetrieval(ISdmxMutableObjectRetrievalManager retrievalManager)
        {
            var categorisations = retrievalManager.GetMutableCategorisationObjects(new MaintainableRefObjectImpl(), false, false);
            var dataflows = retrievalManager.GetMutableDataflowObjects(new MaintainableRefObjectImpl(), false, false);
            var dataflowGrid = new Dictionary<string, IDataflowMutableObject>();
            foreach (var dataflow in dataflows)
            {
                var urnKey = BuildUrnKey(dataflow);
                // When two dataflows share a URN key, the first one is kept and each later one is
                // only logged.
                if (!dataflowGrid.ContainsKey(urnKey))
                {
                    dataflowGrid.Add(urnKey, dataflow);
                }
                else
                {
                    _log.WarnFormat("Mapping Store inconsistency. Duplicate dataflow detected with URN : {0}", urnKey);
                }
            }

            // All three collections are cleared before they are refilled, so a reload does not add
            // to the counts or lists from the previous load.
            _categoriesPerDataflow.Clear();
            _categoryCategorisationMap.Clear();
            _uncategorisedDataflows.Clear();
            foreach (var cdg in
                categorisations.Where(
                    o => o.StructureReference.MaintainableStructureEnumType == SdmxStructureEnumType.Dataflow).OrderBy(AnnotationOrderSelector<ICategorisationMutableObject>))
            {
                var categoryKey = BuildUrnKey(cdg.CategoryReference);
                var dataflowKey = BuildUrnKey(cdg.StructureReference);
                // The count goes up even when the referenced dataflow is not in dataflowGrid. Such
                // a dataflow still counts as categorised but gets no node.
                IncrementCategoriesPerDataflow(dataflowKey);
                IList<IDataflowMutableObject> dataflowList;
                // A category gets its list on its first categorisation. The list stays empty if
                // none of its dataflows were retrieved.
                if (!_categoryCategorisationMap.TryGetValue(categoryKey, out dataflowList))
                {
                    dataflowList = new List<IDataflowMutableObject>();
                    _categoryCategorisationMap.Add(categoryKey, dataflowList);
                }

                IDataflowMutableObject dataflowItem;
                if (dataflowGrid.TryGetValue(dataflowKey, out dataflowItem))
                {
                    dataflowList.Add(dataflowItem);
                }
            }

            // Uncategorised means no categorisation at all points to this URN key. A dataflow with
            // a zero count never reaches the map.
            _uncategorisedDataflows.AddRange(dataflows.Where(o => !_categoriesPerDataflow.ContainsKey(BuildUrnKey(o))));
            // The categorisation maps are filled before this base call. OnAddedNode reads them, so
            // they must be ready before any category node is added.
            return base.OnMutableObjectsRetrieval(retrievalManager);
        }

        /// <summary>
        /// Handles the Completed event
        /// </summary>
        protected override void OnTreePopulateCompleted()
        {
            base.OnTreePopulateCompleted();
            // The uncategorised group is built only after the whole tree has been populated. It is
            // appended last, and only when it holds at least one dataflow.
            TreeNode unCategorisedNode = this.BuildUnCategorisedDataflows();
            if (unCategorisedNode.Nodes.Count > 0)
            {
                this.treeView1.Nodes.Add(unCategorisedNode);
            }
        }

        /// <summary>
        /// Removes the category from the <see cref="CategoryDataflowTree"/>
        /// </summary>
        /// <param name="node">The node to remove.</param>
        protected void RemoveCategory(TreeNode node)
        {
            this.URNToSystemIdMap.Remove(node.Name);
            var nodeTag = (NodeTag)node.Tag;
            var parentNodeTag = nodeTag.Parent;
            var itemSchemeObject = (ICategoryMutableObject)nodeTag.SdmxObject;
            switch (parentNodeTag.NodeType)
            {
                case CategoryTreeNodeType.CategoryScheme:
                    ((ICategorySchemeMutableObject)parentNodeTag.SdmxObject).Items.Remove(itemSchemeObject);
                    break;
                case CategoryTreeNodeType.Category:
                    ((ICategoryMutableObject)parentNodeTag.SdmxObject).Items.Remove(itemSchemeObject);
                    break;
                default:
                    // A category whose parent is neither a scheme nor a category cannot be
                    // detached, so the removal stops with an exception.
                    throw new ArgumentOutOfRangeException();
            }

            this._categoriesPerDataflow.Remove(node.Name);
        }

        /// <summary>
        /// Removes the dataflow from the <see cref="CategoryDataflowTree"/>.
        /// </summary>
        /// <param name="node">The node to remove</param>
        protected void RemoveDataflow(TreeNode node)
        {
            this.URNToSystemIdMap.Remove(node.Name);
            var dataflow = (IDataflowMutableObject)((NodeTag)node.Tag).SdmxObject;
            // A dataflow in the uncategorised list has no category count to update, so removing it
            // from that list is enough.
            if (!this._uncategorisedDataflows.Remove(dataflow))
            {
                int dataflowCategories;
                if (this._categoriesPerDataflow.TryGetValue(node.Name, out dataflowCategories))
                {
                    // The count drops by one per removal, for example from 3 to 2. The key is
                    // removed once it reaches zero, so a later lookup treats the dataflow as
                    // uncategorised.
                    dataflowCategories--;
                    if (dataflowCategories <= 0)
                    {
                        this._categoriesPerDataflow.Remove(node.Name);
                    }
                    else
                    {
                        this._categoriesPerDataflow[node.Name] = dataflowCategories;
                    }
                }
                // List.Remove takes only the first match in each list, so each category loses at
                // most one entry for this dataflow.
                foreach (var list in _categoryCategorisationMap.Values)
                {
                    list.Remove(dataflow);
                }
            }
        }

        /// <summary>
        /// Increments the number of categories per dataflow.
        /// </summary>
        /// <param name="dataflowKey">The dataflow key/URN.</param>
        private void IncrementCategoriesPerDataflow(string dataflowKey)
        {
            int cat;
            if (!this._categoriesPerDataflow.TryGetValue(dataflowKey, out cat))
            {
                this._categoriesPerDataflow.Add(dataflowKey, 1);
            }
            else
            {
                this._categoriesPerDataflow[dataflowKey] = cat + 1;
            }
        }
    }
}

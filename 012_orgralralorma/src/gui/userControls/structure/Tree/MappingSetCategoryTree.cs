using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using log4net;
using org.ralralor.ma.Manager;
using Ralralor.Ma.Model;

namespace org.ralralor.ma.gui.userControls.structure.Tree
{
	/// <summary>
	/// Tree of categories and dataflows in which each dataflow node that has a mapping set gets a
	/// mapping set child node.
	/// </summary>
	public class MappingSetCategoryTree : CategoryDataflowTree
	{
		/// <summary>
		/// List of known mapping sets.
		/// </summary>
		private Dictionary<string, MappingSetObject> _mappingSets;

		/// <summary>
		/// List of dataflow nodes in the tree view that have an equivalent mapping set.
		/// </summary>
		private Dictionary<string, TreeNode> _dataflowNodes = new Dictionary<string, TreeNode>(StringComparer.Ordinal);
		/// <summary>
		/// Initializes a new instance of the <see cref="MappingSetCategoryTree"/> class.
		/// </summary>
		public MappingSetCategoryTree()
		{
		}

		/// <summary>
		/// Gets or sets the data flow context menu strip.
		/// </summary>
		/// <value>
		/// The data flow context menu strip.
		/// </value>
		public ContextMenuStrip DataFlowContextMenuStrip { get; set; }

		/// <summary>
		/// Gets or sets the mapping set context menu strip.
		/// </summary>
		/// <value>
		/// The mapping set context menu strip.
		/// </value>
		public ContextMenuStrip MappingSetContextMenuStrip { get; set; }

		/// <summary>
		/// Adds the mapping set.
		/// </summary>
		/// <param name="mappingSet">The mapping set.</param>
		/// <param name="clickedNode">The clicked node.</param>
		public void AddMappingSet(MappingSetObject mappingSet, TreeNode clickedNode)
		{
			TreeNode newNode = this.CreateMappingSetNode(mappingSet);
			clickedNode.Nodes.Add(newNode);
			this.treeView1.SelectedNode = newNode;
			CategoryTree.SetParentNode(clickedNode, newNode);
		}

		/// <summary>
		/// Called when [added node].
		/// </summary>
		/// <param name="e">The <see cref="CategoryTreeEventArgs" /> instance containing the event data.</param>
		protected override void OnAddedNode(CategoryTreeEventArgs e)
		{
			base.OnAddedNode(e);
			var tag = e.NodeTag;
			var node = e.Node;
			switch (tag.NodeType)
			{
				case CategoryTreeNodeType.Dataflow:
					node.ContextMenuStrip = this.DataFlowContextMenuStrip;
					MappingSetObject mappingSetObject;
					// check if the dataflow already has an associated mapping set
					if (this._mappingSets.TryGetValue(node.Name, out mappingSetObject))
					{
						// The lookup uses node.Name, so a match needs the dataflow node's Name to
						// equal the dataflow URN string exactly, including case.
						this.AddMappingSet(mappingSetObject, node);
					}

					break;
				case CategoryTreeNodeType.MappingSet:
					node.ContextMenuStrip = this.MappingSetContextMenuStrip;
					break;
			}
		}

		/// <summary>
		/// Called when [category retrieval work].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
		protected override void OnCategoryRetrievalWork(object sender, DoWorkEventArgs args)
		{
			base.OnCategoryRetrievalWork(sender, args);
			// Keyed by the dataflow URN string with ordinal comparison. ToDictionary throws if two
			// mapping sets share one dataflow URN. OnAddedNode for dataflows reads this map, so it
			// must be filled before dataflow nodes are added.
			this._mappingSets = this.CategorisationManager.GetMappingSetEntities().ToDictionary(o => o.DataflowUrn.ToString(), StringComparer.Ordinal);
		}

		/// <summary>
		/// Create a mapping set node based on the DB row
		/// </summary>
		/// <param name="mappingSetRow">Database row</param>
		/// <returns></returns>
		private TreeNode CreateMappingSetNode(MappingSetObject mappingSetRow) {
			TreeNode node = new TreeNode(mappingSetRow.ID);
			this.SetupNode(node, mappingSetRow);
			node.ContextMenuStrip = this.MappingSetContextMenuStrip;
			node.ImageIndex = 3;
			node.SelectedImageIndex = 3;
			return node;
		}

		/// <summary>
		/// Sets up a node for the tree view given the row of a classification.
		/// <code>node</code> will be updated and the <see cref="MappingSetCategoryTree.OnAddedNode"/> event will be triggered.
		/// </summary>
		/// <param name="node">
		/// The node that we want set up. 
		/// </param>
		/// <param name="row">
		///  The set of values that we should consider to setup <paramref name="node"/>
		/// </param>
		private void SetupNode(TreeNode node, MappingSetObject row)
		{
			var tag = node.Tag as NodeTag;

			// A node that already has a NodeTag is treated as already set up. Returning early
			// keeps OnAddedNode from being raised twice for it.
			if (tag != null)
			{
				return;
			}
			tag = new NodeTag();
			tag.NodeType = CategoryTreeNodeType.MappingSet;
			tag.Id = row.ID;

			tag.SystemId = row.SysId;
			tag.Name = row.ID;
			tag.Description = row.Description;

			node.Tag = tag;
			node.Text = tag.Id;
			node.ToolTipText = tag.Description;
			// Only a non-negative SysId gives the node a Name, for example SysId 12 gives "ms12".
			// Otherwise Name stays as the constructor left it.
			if (row.SysId > -1)
			{
				node.Name = "ms" + row.SysId;
			}

			// Raising OnAddedNode here assigns the mapping set context menu through the MappingSet
			// case. CreateMappingSetNode assigns the same menu again afterwards.
			this.OnAddedNode(new CategoryTreeEventArgs { Node = node, NodeTag = tag });
		}
	}
}

/*
 * Data kept in each TreeNode's Tag: the node's ids, name, description, type, SDMX object and a
 * link to the parent node's tag. A new tag starts as type None.
 */
using System.Windows.Forms;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;

namespace org.ralralor.ma.gui.userControls.structure.Tree {
    public class NodeTag {
        public NodeTag() {
            this.NodeType = CategoryTreeNodeType.None;
        }

        public string Description { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }
        public CategoryTreeNodeType NodeType { get; set; }

        public NodeTag Parent { get; set; }

        public INameableMutableObject SdmxObject { get; set; }

        public long SystemId { get; set; }

        /// <summary>
        /// Copies every property except Parent, so the clone's Parent is null; SdmxObject is the
        /// same reference.
        /// </summary>
        public NodeTag Clone()
        {
            return new NodeTag {Description = Description, SdmxObject = SdmxObject, Id = Id, Name = Name, NodeType = NodeType
                , SystemId = SystemId};
        }
    }
}

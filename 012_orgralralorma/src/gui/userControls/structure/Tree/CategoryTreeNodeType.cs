/*
 * None is the last member, so a default-initialized value is CategoryScheme, not None.
 */
namespace org.ralralor.ma.gui.userControls.structure.Tree
{
    public enum CategoryTreeNodeType
    {
        CategoryScheme,
        Category,
        Dataflow,
        MappingSet,
        None
    }
}

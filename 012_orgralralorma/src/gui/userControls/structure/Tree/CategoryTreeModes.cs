/*
 * None is member zero, so an unset value of this type reads as None.
 */
namespace org.ralralor.ma.gui.userControls.structure.Tree
{
    public enum CategoryTreeModes
    {
        None,
        Structure,
        UserManagement,
        MappingSets
    }
}

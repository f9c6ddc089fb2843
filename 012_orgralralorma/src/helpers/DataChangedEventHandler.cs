/*
 * Event signature that carries only the source object, with no arguments.
 */
namespace org.ralralor.ma.helpers
{
    public delegate void DataChangedEventHandler(object source);
}

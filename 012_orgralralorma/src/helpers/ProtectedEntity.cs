/*
 * Names four entity kinds: data set, mapping set, connection and dataflow.
 */
namespace org.ralralor.ma.helpers
{
    public enum ProtectedEntity
    {
        DataSet,
        MappingSet,
        Connection,
        DataFlow
    }
}

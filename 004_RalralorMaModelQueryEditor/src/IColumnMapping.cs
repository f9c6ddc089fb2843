namespace Ralralor.Ma.Model.QueryEditor
{
    using Ralralor.Ma.Model.Interface;

    /// <summary>
    /// One column pair of an inner join. Declared here, not in .Interface, because System.Data has an IColumnMapping too.
    /// </summary>
    public interface IColumnMapping
    {
        IColumnInstance ColumnInstanceFrom { get; set; }

        IColumnInstance ColumnInstanceTo { get; set; }

        IRelation Relation { get; }
    }
}

using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;

namespace org.ralralor.ma.Model
{
    /// <summary>
    /// A dataflow edited in the dataflow dialog, with the category it is put under.
    /// </summary>
    public class DataflowVo
    {
        /// <summary>Gets or sets the DF_ID; set once the dataflow is stored.</summary>
        public long SysId { get; set; }

        /// <summary>Gets or sets the CAT_ID of the category the dataflow is categorised under.</summary>
        public long ParentCategorySysId { get; set; }

        public long CategorySchemeSysId { get; set; }

        /// <summary>Gets or sets the id of that category.</summary>
        public string CategoryId { get; set; }

        public IDataflowMutableObject MutableObject { get; set; }
    }
}

using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;

namespace org.ralralor.ma.Model
{
    /// <summary>
    /// A category edited in the category dialog, with where it sits in the store.
    /// </summary>
    public class CategoryVo
    {
        /// <summary>Gets or sets the CAT_ID; set once the category is stored.</summary>
        public long SysId { get; set; }

        /// <summary>Gets or sets the CAT_ID of the parent category; 0 for a top-level category.</summary>
        public long ParentCategorySysId { get; set; }

        public long CategorySchemeSysId { get; set; }

        /// <summary>Gets or sets the order of the category among its siblings.</summary>
        public long CategoryOrder { get; set; }

        public ICategoryMutableObject MutableObject { get; set; }
    }
}

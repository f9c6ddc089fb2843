// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist
{
    public interface ICodelistMutableObject : IItemSchemeMutableObject<ICodeMutableObject>
    {
        new ICodelistObject ImmutableInstance { get; }
    }

    public interface ICodeMutableObject : IItemMutableObject
    {
        /// <summary>Gets or sets the id of the parent code, null for a top code.</summary>
        string ParentCode { get; set; }
    }

    /// <summary>Hierarchies of codes taken from other codelists.</summary>
    public interface IHierarchicalCodelistMutableObject : IMaintainableMutableObject
    {
        IList<ICodelistRefMutableObject> CodelistRef { get; }

        IList<IHierarchyMutableObject> Hierarchies { get; }

        new IHierarchicalCodelistObject ImmutableInstance { get; }
    }

    /// <summary>A codelist a hierarchical codelist uses, under an alias.</summary>
    public interface ICodelistRefMutableObject : IMutableObject
    {
        string Alias { get; set; }

        IStructureReference CodelistReference { get; set; }
    }

    public interface IHierarchyMutableObject : INameableMutableObject
    {
        IList<ICodeRefMutableObject> HierarchicalCodeObjects { get; }
    }

    /// <summary>A code in a hierarchy, with its child codes.</summary>
    public interface ICodeRefMutableObject : IIdentifiableMutableObject
    {
        /// <summary>Gets or sets the reference to the code, with the code id as child reference.</summary>
        IStructureReference CodeReference { get; set; }

        IList<ICodeRefMutableObject> CodeRefs { get; }
    }
}

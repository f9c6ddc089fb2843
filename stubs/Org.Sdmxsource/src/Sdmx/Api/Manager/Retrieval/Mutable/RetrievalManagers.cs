// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.Complex;
using Org.Sdmxsource.Sdmx.Api.Model.Query;

namespace Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable
{
    /// <summary>Gets mutable structures from a store; null parts of the reference match anything.</summary>
    public interface ISdmxMutableObjectRetrievalManager
    {
        ISet<ICategorySchemeMutableObject> GetMutableCategorySchemeObjects(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub);

        ISet<ICategorisationMutableObject> GetMutableCategorisationObjects(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub);

        ISet<IDataflowMutableObject> GetMutableDataflowObjects(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub);

        /// <summary>Gets the concept scheme, or null when there is none.</summary>
        IConceptSchemeMutableObject GetMutableConceptScheme(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub);

        /// <summary>Gets the codelist, or null when there is none.</summary>
        ICodelistMutableObject GetMutableCodelist(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub);

        /// <summary>Gets the data structure, or null when there is none.</summary>
        IDataStructureMutableObject GetMutableDataStructure(IMaintainableRefObject maintainableReference, bool returnLatest, bool returnStub);
    }

    public interface ICrossReferenceMutableRetrievalManager
    {
        /// <summary>Gets the structures that reference the given one, of the given types or of any type.</summary>
        IList<IMaintainableMutableObject> GetCrossReferencingStructures(IMaintainableMutableObject structure, bool returnStub, params SdmxStructureType[] structures);
    }

    public interface IMutableStructureSearchManager
    {
        IMutableObjects GetMaintainables(IRestStructureQuery structureQuery);
    }

    public interface IAdvancedSdmxMutableObjectRetrievalManager
    {
        ISet<IMaintainableMutableObject> GetMutableMaintainables(IComplexStructureReferenceObject structureReference, ComplexStructureQueryDetail detail);
    }
}

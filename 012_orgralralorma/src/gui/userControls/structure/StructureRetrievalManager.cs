/*
 * Maps tree node tags to SDMX structures. GetMaintainableRef turns a category scheme or dataflow
 * tag into a reference, and GetStructure or GetStructureStub look up a retriever in a dictionary
 * by the requested type T and call it with that reference. Category tags are not fetched; they are
 * built in memory from the tag. Any other node type, a null reference, or a T with no registered
 * retriever yields null.
 */
using System;
using System.Collections.Generic;

using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;

namespace org.ralralor.ma.gui.userControls.structure
{
    using org.ralralor.ma.gui.userControls.structure.Tree;
    using org.ralralor.ma.helpers;
    using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.CategoryScheme;
    using System.Linq;
    using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
    using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
    using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;

    public class StructureRetrievalManager
    {
        /// <summary>
        /// Keyed by the exact interface type passed as T, so asking for a class or a derived
        /// interface finds no entry. The function arguments are the reference, the latest flag and
        /// the stub flag.
        /// </summary>
        private readonly Dictionary<Type, Func<IMaintainableRefObject, bool, bool, IIdentifiableMutableObject>> _keyedByType;

        /// <summary>
        /// Fills the retrievers, one for each structure type that the callers request.
        /// </summary>
        public StructureRetrievalManager(ISdmxMutableObjectRetrievalManager retrievalManager)
        {
            // Category schemes and dataflows come from list queries, so only the first match (or
            // null) is kept. The other three entries use single-object retrieval methods whose
            // signatures fit the delegate directly.
            this._keyedByType = new Dictionary<Type, Func<IMaintainableRefObject, bool, bool, IIdentifiableMutableObject>>
            {
                { typeof(ICategorySchemeMutableObject), (r, latest, stub) => retrievalManager.GetMutableCategorySchemeObjects(r, latest, stub).FirstOrDefault() },
                { typeof(IDataflowMutableObject), (r, latest, stub) => retrievalManager.GetMutableDataflowObjects(r, latest, stub).FirstOrDefault() },
                { typeof(IDataStructureMutableObject), retrievalManager.GetMutableDataStructure },
                { typeof(IConceptSchemeMutableObject), retrievalManager.GetMutableConceptScheme },
                { typeof(ICodelistMutableObject), retrievalManager.GetMutableCodelist }
            };
        }

        /// <summary>
        /// Gets the maintainable refence.
        /// </summary>
        /// <param name="tag">The node tag</param>
        /// <returns>The maintainable reference</returns>
        public IMaintainableRefObject GetMaintainableRef(NodeTag tag)
        {
            // Stays null for node types not handled below, such as Category.
            IMaintainableRefObject maintainableRef = null;
            switch (tag.NodeType)
            {
                case CategoryTreeNodeType.CategoryScheme:
                    var categoryScheme = tag.SdmxObject as ICategorySchemeMutableObject;
                    // Without a category scheme object on the tag, the reference carries only the
                    // tag id, with null agency and version.
                    string id = tag.Id;
                    string agencyId = null;
                    string version = null;
                    if (categoryScheme != null)
                    {
                        id = categoryScheme.Id;
                        agencyId = categoryScheme.AgencyId;
                        version = categoryScheme.Version;
                    }

                    maintainableRef = new MaintainableRefObjectImpl(agencyId, id, version);
                    break;
                case CategoryTreeNodeType.Dataflow:
                    // Unlike the category scheme case, the dataflow id always comes from the tag,
                    // even when a dataflow object is attached.
                    var dataflowWithId = tag.Id;
                    var dataFlow = tag.SdmxObject as IDataflowMutableObject;
                    string agencyForDataflow = null;
                    string versionForDataflow = null;
                    if (dataFlow != null)
                    {
                        agencyForDataflow = dataFlow.AgencyId;
                        versionForDataflow = dataFlow.Version;
                    }

                    maintainableRef = new MaintainableRefObjectImpl(agencyForDataflow, dataflowWithId, versionForDataflow);
                    break;
            }

            return maintainableRef;
        }

        /// <summary>
        /// Gets the structure for the specified node tag.
        /// </summary>
        /// <typeparam name="T">
        /// Type of structure
        /// </typeparam>
        /// <param name="tag">
        /// The tag Node Tag.
        /// </param>
        /// <returns>
        /// The structure as <see cref="IIdentifiableMutableObject"/>
        /// </returns>
        public T GetStructure<T>(NodeTag tag)
            where T : class, IIdentifiableMutableObject
        {
            IMaintainableRefObject maintainableRef = null;
            switch (tag.NodeType)
            {
                case CategoryTreeNodeType.CategoryScheme:
                case CategoryTreeNodeType.Dataflow:
                    maintainableRef = GetMaintainableRef(tag);
                    break;
                case CategoryTreeNodeType.Category:
                    // A category is not retrieved. It is rebuilt from the tag, with its name and
                    // optional description in the current language. If T cannot hold a
                    // CategoryMutableCore, the `as` cast returns null.
                    var category = new CategoryMutableCore { Id = tag.Id };
                    category.AddName(LanguageHelper.CurrentLanguage, tag.Name);
                    if (tag.Description != null)
                    {
                        category.AddDescription(LanguageHelper.CurrentLanguage, tag.Description);
                    }

                    return category as T;
            }

            // For node types other than the three above, maintainableRef is still null here, so
            // the overload returns null.
            return this.GetStructure<T>(maintainableRef);
        }

        /// <summary>
        /// Retrieves the full object for the given reference, with both the latest and stub flags
        /// false. The `as` cast returns null if the retriever yields a type other than T.
        /// </summary>
        public T GetStructure<T>(IMaintainableRefObject maintainableRef)
            where T : class, IIdentifiableMutableObject
        {
            if (maintainableRef != null)
                if (_keyedByType.TryGetValue(typeof(T), out var structureRetriever))
                    return structureRetriever(maintainableRef, false, false) as T;

            return null;
        }
        /// <summary>
        /// Same lookup as GetStructure, but with the stub flag set to true, so the retrieval
        /// manager is asked for a stub instead of the full object.
        /// </summary>
        public T GetStructureStub<T>(IMaintainableRefObject maintainableRef)
        where T : class, IIdentifiableMutableObject
        {
            if (maintainableRef != null)
                if (_keyedByType.TryGetValue(typeof(T), out var structureRetriever))
                    return structureRetriever(maintainableRef, false, true) as T;

            return null;
        }
    }
}

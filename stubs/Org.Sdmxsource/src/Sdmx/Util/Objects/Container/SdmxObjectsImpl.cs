// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Collections.Generic;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.DataStructure;

namespace Org.Sdmxsource.Sdmx.Util.Objects.Container
{
    public class SdmxObjectsImpl : ISdmxObjects
    {
        public ISet<ICodelistObject> Codelists { get; } = new HashSet<ICodelistObject>();

        public ISet<IHierarchicalCodelistObject> HierarchicalCodelists { get; } = new HashSet<IHierarchicalCodelistObject>();

        public ISet<IConceptSchemeObject> ConceptSchemes { get; } = new HashSet<IConceptSchemeObject>();

        public ISet<IDataStructureObject> DataStructures { get; } = new HashSet<IDataStructureObject>();

        public ISet<IDataflowObject> Dataflows { get; } = new HashSet<IDataflowObject>();

        public ISet<ICategorySchemeObject> CategorySchemes { get; } = new HashSet<ICategorySchemeObject>();

        public ISet<ICategorisationObject> Categorisations { get; } = new HashSet<ICategorisationObject>();

        /// <summary>Adds the maintainable to the set of its type.</summary>
        public void AddIdentifiable(IMaintainableObject maintainable)
        {
            // Only these seven kinds are kept here, so any other maintainable, such as an agency
            // scheme or a content constraint, throws, while the library's container holds those
            // kinds too.
            if (!(Add(this.Codelists, maintainable) || Add(this.HierarchicalCodelists, maintainable) || Add(this.ConceptSchemes, maintainable)
                || Add(this.DataStructures, maintainable) || Add(this.Dataflows, maintainable) || Add(this.CategorySchemes, maintainable)
                || Add(this.Categorisations, maintainable)))
            {
                throw new ArgumentException("Unsupported maintainable " + maintainable.GetType().Name, "maintainable");
            }
        }

        /// <summary>Adds the object to the set when it is a T.</summary>
        internal static bool Add<T>(ISet<T> set, object maintainable)
        {
            if (!(maintainable is T))
            {
                return false;
            }

            set.Add((T)maintainable);
            return true;
        }
    }
}

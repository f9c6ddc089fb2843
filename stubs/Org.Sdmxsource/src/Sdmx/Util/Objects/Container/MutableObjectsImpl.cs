// Stand-in for the SDMX source library (Org.Sdmxsource): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects;

namespace Org.Sdmxsource.Sdmx.Util.Objects.Container
{
    public class MutableObjectsImpl : IMutableObjects
    {
        public ISet<ICategorySchemeMutableObject> CategorySchemes { get; } = new HashSet<ICategorySchemeMutableObject>();

        public ISet<IConceptSchemeMutableObject> ConceptSchemes { get; } = new HashSet<IConceptSchemeMutableObject>();

        public ISet<ICodelistMutableObject> Codelists { get; } = new HashSet<ICodelistMutableObject>();

        public ISet<IDataStructureMutableObject> DataStructures { get; } = new HashSet<IDataStructureMutableObject>();

        /// <summary>Gets validated immutable copies of all the maintainables.</summary>
        public ISdmxObjects ImmutableObjects
        {
            get
            {
                var objects = new SdmxObjectsImpl();
                foreach (var maintainable in this.CategorySchemes.Concat<IMaintainableMutableObject>(this.ConceptSchemes).Concat(this.Codelists).Concat(this.DataStructures))
                {
                    objects.AddIdentifiable(maintainable.ImmutableInstance);
                }

                return objects;
            }
        }

        /// <summary>
        /// Only category schemes, concept schemes, codelists and data structures are kept here, so
        /// a dataflow or any other maintainable throws, while the library's container also holds
        /// dataflows, agency schemes and the other maintainable kinds.
        /// </summary>
        public void AddIdentifiable(IMaintainableMutableObject maintainable)
        {
            if (!(SdmxObjectsImpl.Add(this.CategorySchemes, maintainable) || SdmxObjectsImpl.Add(this.ConceptSchemes, maintainable)
                || SdmxObjectsImpl.Add(this.Codelists, maintainable) || SdmxObjectsImpl.Add(this.DataStructures, maintainable)))
            {
                throw new ArgumentException("Unsupported maintainable " + maintainable.GetType().Name, "maintainable");
            }
        }

        public void AddIdentifiables(IEnumerable<IMaintainableMutableObject> maintainables)
        {
            foreach (var maintainable in maintainables)
            {
                this.AddIdentifiable(maintainable);
            }
        }

        public void AddDataStructure(IDataStructureMutableObject dataStructure)
        {
            this.DataStructures.Add(dataStructure);
        }

        public void AddConceptScheme(IConceptSchemeMutableObject conceptScheme)
        {
            this.ConceptSchemes.Add(conceptScheme);
        }
    }
}

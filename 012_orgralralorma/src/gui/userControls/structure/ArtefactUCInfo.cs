/*
 * Loads every maintainable artefact of one SDMX structure type from the mapping store and turns a
 * chosen artefact into property categories for display. The constructor builds an advanced mutable
 * retrieval manager over the mapping store database and fixes the structure type once. Load must
 * run before Maintainables is read, since the set stays null until then. GetMaintainableProperties
 * picks the builder overload from that structure type, so callers should pass artefacts of the
 * same type they loaded.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Ui.Controls.Model;
using Ralralor.Sri.MappingStoreRetrieval;
using Ralralor.Sri.MappingStoreRetrieval.Engine;
using Ralralor.Sri.MappingStoreRetrieval.Factory;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.CategoryScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Codelist;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Datastructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Datastructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.Complex;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Reference.Complex;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;

namespace org.ralralor.ma.gui.userControls.structure
{
    public class ArtefactUCInfo
    {
        private readonly StructureInfoBuilder _infoBuilder;

        private readonly IAdvancedSdmxMutableObjectRetrievalManager _retrievalManager;

        private readonly SdmxStructureType _sdmxStructureType;
        /// <summary>
        /// Null until Load runs; each Load call replaces the whole set with a fresh query result.
        /// </summary>
        private ISet<IMaintainableMutableObject> _maintainables;

        public ArtefactUCInfo(SdmxStructureEnumType sdmxStructure)
        {
            // The database comes from a new connection manager on each construction, and the
            // retrieval manager is bound to it for this object's lifetime.
            var database = new MappingStoreConnectionManager().MappingStoreDatabase;
            var retrievalManager = new AdvancedMutableRetrievalManagerFactory();
            _retrievalManager = retrievalManager.GetRetrievalManager(database);
            _sdmxStructureType = SdmxStructureType.GetFromEnum(sdmxStructure);
            _infoBuilder = new StructureInfoBuilder();
        }

        public string ArtefactName
        {
            get
            {
                return _sdmxStructureType.ToString();
            }
        }

        public string ArtefactPluralName
        {
            get
            {
                // A literal "s" is appended to ArtefactName under the invariant culture, so
                // irregular plurals are not handled.
                return string.Format(CultureInfo.InvariantCulture, "{0}s", ArtefactName);
            }
        }

        public ISet<IMaintainableMutableObject> Maintainables
        {
            get { return this._maintainables; }
        }

        public IList<PropertyCategory> GetMaintainableProperties(IMaintainableMutableObject maintainable)
        {
            // Item-scheme types go to the generic Build with their item type as argument; if the
            // artefact is not of the cast scheme type, the as cast passes null to the builder.
            // Every other type uses the non-generic overload.
            switch (_sdmxStructureType.EnumType)
            {
                case SdmxStructureEnumType.CategoryScheme:
                    return _infoBuilder.Build<ICategoryMutableObject>(maintainable as ICategorySchemeMutableObject);
                case SdmxStructureEnumType.ConceptScheme:
                    return _infoBuilder.Build<IConceptMutableObject>(maintainable as IConceptSchemeMutableObject);
                case SdmxStructureEnumType.CodeList:
                    return _infoBuilder.Build<ICodeMutableObject>(maintainable as ICodelistMutableObject);
                default:
                    return _infoBuilder.Build(maintainable);
            }
        }

        public void Load()
        {
            // Agency, id and the remaining filters are null, so the query is limited only by the
            // structure type held in _sdmxStructureType.
            var complexStructureReferenceObject = new ComplexStructureReferenceCore(null, null,
                new ComplexVersionReferenceCore(TertiaryBool.ParseBoolean(false), null, null, null),
                _sdmxStructureType, null, null, null, null);
            // Full detail asks the retrieval manager for complete artefacts rather than stubs.
            _maintainables = _retrievalManager.GetMutableMaintainables(complexStructureReferenceObject, ComplexStructureQueryDetail.GetFromEnum(ComplexStructureQueryDetailEnumType.Full));
        }
    }
}

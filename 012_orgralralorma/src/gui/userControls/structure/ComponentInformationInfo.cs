/*
 * Loads one component of a data structure through a StructureRetrievalManager and exposes its
 * display categories. Load fetches the data structure and finds the component by id. It then
 * fetches the concept scheme named by the component's concept reference and puts both structures
 * into a new mutable container for ComponentInfoBuilder. Load must run before
 * ComponentPropertyCategories is read, because the builder and the component are assigned only
 * there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ralralor.Ma.Ui.Controls.Model;
using org.ralralor.ma.Extension;
using Ralralor.Sri.MappingStore.Store.Extension;
using log4net;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;
using Org.Sdmxsource.Sdmx.Util.Objects.Container;

namespace org.ralralor.ma.gui.userControls.structure
{
    public class ComponentInformationInfo
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(ComponentInformationInfo));
        private readonly string _componentId;

        private readonly IMaintainableRefObject _dsd;

        private readonly StructureRetrievalManager _manager;

        private IComponentMutableObject _component;

        private ComponentInfoBuilder _componentInfoBuilder;

        /// <summary>
        /// The data structure reference and the manager are checked for null here; the component id
        /// is only tested in Load, when the component lookup returns null.
        /// </summary>
        public ComponentInformationInfo(IMaintainableRefObject dsd, string componentId, StructureRetrievalManager retrievalManager)
        {
            if (dsd == null)
            {
                throw new ArgumentNullException("dsd");
            }

            if (retrievalManager == null)
            {
                throw new ArgumentNullException("retrievalManager");
            }

            _dsd = dsd;
            _componentId = componentId;
            _manager = retrievalManager;
        }

        /// <summary>
        /// Rebuilds the categories on every read instead of caching them.
        /// </summary>
        public IList<PropertyCategory> ComponentPropertyCategories
        {
            get
            {
                return _componentInfoBuilder.Build(_component);
            }
        }

       
        public void Load()
        {
            IDataStructureMutableObject dataStructure =
                            _manager.GetStructure<IDataStructureMutableObject>(_dsd);
            if (dataStructure == null)
            {
                _log.ErrorFormat(
                    CultureInfo.InvariantCulture,
                    "Could not retrieve DSD information for {0} from mapping store", _dsd);
                throw new InvalidOperationException("Could not retrieve DSD information from mapping store.");
            }

            // A fresh container holds only this data structure and, below, the concept scheme of
            // the component's concept, which is what ComponentInfoBuilder searches.
            var mutableObjects = new MutableObjectsImpl();
            mutableObjects.AddDataStructure(dataStructure);
            IComponentMutableObject component = dataStructure.GetComponent(_componentId);
            if (component == null)
            {
                _log.ErrorFormat(
                    CultureInfo.InvariantCulture,
                    "Could not retrieve component information with ID : {1} for DSD {0} from mapping store", _dsd, _componentId);
                throw new InvalidOperationException("Could not retrieve component information from mapping store.");
            }

            IConceptSchemeMutableObject conceptScheme =
                _manager.GetStructure<IConceptSchemeMutableObject>(component.ConceptRef.MaintainableReference);
            mutableObjects.AddConceptScheme(conceptScheme);

            // Both fields are set only after every lookup has succeeded, so a Load that throws
            // leaves them unassigned.
            _component = component;
            _componentInfoBuilder = new ComponentInfoBuilder(mutableObjects);
        }
    }
}

/*
 * Builds the list of property categories shown for one data structure component. Build always
 * starts with general component information and concept identification. It then adds categories
 * that depend on the component type, then representation details when a representation exists, and
 * finally cross-sectional attachment levels. Helpers that do not apply return null, and
 * AddCategory drops those entries. Concept names and the cross-sectional data structure are both
 * read from the IMutableObjects passed to the constructor. That container must hold the concept
 * scheme of the component's concept, or Build throws SdmxException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralralor.Ma.Ui.Controls.Model;
using org.ralralor.ma.Extension;
using Org.Sdmxsource.Sdmx.Api.Builder;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Org.Sdmxsource.Sdmx.Api.Exception;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.ConceptScheme;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.DataStructure;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference;

namespace org.ralralor.ma.gui.userControls.structure
{
    /// <summary>
    /// Builder that returns the component information for a specified component 
    /// </summary>
    public class ComponentInfoBuilder : IBuilder<IList<PropertyCategory>, IComponentMutableObject>
    {
        /// <summary>
        /// Shared container for all lookups: its concept schemes are searched for the component's
        /// concept, and its first data structure decides whether a cross-sectional category is
        /// added.
        /// </summary>
        private readonly IMutableObjects _mutableObjects;

        public ComponentInfoBuilder(IMutableObjects mutableObjects)
        {
            _mutableObjects = mutableObjects;
        }

        /// <summary>
        ///  Will return the property categories of the component information like usage status and attachment levels.
        ///  Will build the required information from the buildFrom <see cref="IComponentMutableObject"/>  
        /// </summary>
        public IList<PropertyCategory> Build(IComponentMutableObject buildFrom)
        {
            // These two categories always come first, in this order; concept identification throws
            // when the concept cannot be found, so Build fails instead of returning a partial
            // list.
            var propertyCategories = new List<PropertyCategory>
            {
                GetComponentInformation(buildFrom),
                GetConceptIdentification(buildFrom)
                };
            // Only dimensions and data attributes get extra categories here; measure dimensions,
            // time dimensions and any other structure type add none.
            switch (buildFrom.StructureType.EnumType)
            {
                case SdmxStructureEnumType.Dimension:
                    AddCategory(propertyCategories, GetConceptRolesCategory(buildFrom));
                    break;
                case SdmxStructureEnumType.MeasureDimension:
                    break;
                case SdmxStructureEnumType.DataAttribute:
                    // Attribute information comes before the concept roles; the cast gives null
                    // for a component that is not an attribute object, GetAttribute then returns
                    // null, and nothing is added.
                    AddCategory(propertyCategories, GetAttribute(buildFrom as IAttributeMutableObject));
                    AddCategory(propertyCategories, GetConceptRolesCategory(buildFrom));
                    break;
                case SdmxStructureEnumType.TimeDimension:
                    break;
            }

            // Each helper returns null when its own part is missing, so a text-only representation
            // adds just the text format category.
            if (buildFrom.Representation != null)
            {
                AddCategory(propertyCategories, GetCodedRepresentation(buildFrom.Representation.Representation));
                AddCategory(propertyCategories, GetTextFormat(buildFrom.Representation.TextFormat));
            }

            // Only the first data structure is examined; when there is none, or it is not a
            // cross-sectional one, the cast gives null and the cross-sectional category is
            // skipped.
            var dataStructure = _mutableObjects.DataStructures.FirstOrDefault() as ICrossSectionalDataStructureMutableObject;

            AddCategory(propertyCategories, GetCrossSectional(buildFrom, dataStructure));
            return propertyCategories;
        }

        /// <summary>
        /// Single null filter: helpers signal a category that does not apply by returning null, and
        /// this keeps such entries out of the list.
        /// </summary>
        private static void AddCategory(ICollection<PropertyCategory> categories, PropertyCategory category)
        {
            if (category != null)
            {
                categories.Add(category);
            }
        }

        /// <summary>
        /// Adds a row only when the nullable value has a value, formatted with the current UI
        /// culture; for example Decimals 2 becomes "2", while a null MaxLength adds no row.
        /// </summary>
        private static void AddValue<T>(ICollection<PropertyValuePair> propertyValuePairs, T? value, string name)
            where T : struct
        {
            if (value.HasValue)
            {
                propertyValuePairs.Add(
                    new PropertyValuePair(name, string.Format(CultureInfo.CurrentUICulture, "{0}", value)));
            }
        }

        /// <summary>
        /// Skips null, empty and whitespace-only strings, so facets such as Pattern appear only
        /// when filled.
        /// </summary>
        private static void AddValue(ICollection<PropertyValuePair> propertyValuePairs, string value, string name)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                propertyValuePairs.Add(
                    new PropertyValuePair(name, string.Format(CultureInfo.CurrentUICulture, "{0}", value)));
            }
        }

        /// <summary>
        /// Adds a row only for a set TertiaryBool and shows its IsTrue flag, so a value set to
        /// false shows as False while an unset one is omitted.
        /// </summary>
        private static void AddValue(
            ICollection<PropertyValuePair> propertyValuePairs,
            TertiaryBool value,
            string name)
        {
            if (value != null && value.IsSet())
            {
                propertyValuePairs.Add(
                    new PropertyValuePair(name, string.Format(CultureInfo.CurrentUICulture, "{0}", value.IsTrue)));
            }
        }

        /// <summary>
        /// Gets the concept roles category.
        /// </summary>
        /// <returns>Return the concept roles category</returns>
        /// <param name="component">
        /// The component.
        /// </param>
        private static PropertyCategory GetConceptRolesCategory(IComponentMutableObject component)
        {
            // Dimensions and attributes expose roles through differently named properties, so the
            // component is tested against each type; any other type leaves the list empty.
            var references = new List<IStructureReference>();
            var dimensionDefinition = component as IDimensionMutableObject;
            if (dimensionDefinition != null)
            {
                references.AddRange(dimensionDefinition.ConceptRole);
            }
            else if (component is IAttributeMutableObject)
            {
                references.AddRange(((IAttributeMutableObject)component).ConceptRoles);
            }

            // Adds one Role row per reference, showing its full id; the category is returned even
            // when empty, so AddCategory never drops it.
            IEnumerable<PropertyValuePair> roles =
                references.Select(reference => new PropertyValuePair("Role", reference.FullId));
            return new PropertyCategory("Concept Roles", roles);
        }

        /// <summary>
        /// Returns null when Build's cast to an attribute fails.
        /// </summary>
        private static PropertyCategory GetAttribute(IAttributeMutableObject attribute)
        {
            if (attribute == null)
            {
                return null;
            }

            var values = new List<PropertyValuePair>
                             {
                                 new PropertyValuePair(
                                     "Assignment Status", 
                                     attribute.AssignmentStatus), 
                                 new PropertyValuePair(
                                     "Relationship", 
                                     attribute.AttachmentLevel.ToString()), 
                             };
            // The attachment level decides the extra row: the group id, the joined dimension
            // references, or the primary measure reference. Any other level keeps only the two
            // fixed rows.
            switch (attribute.AttachmentLevel)
            {
                case AttributeAttachmentLevel.Group:
                    values.Add(
                        new PropertyValuePair("Attachment Group", attribute.AttachmentGroup));
                    break;
                case AttributeAttachmentLevel.DimensionGroup:
                    values.Add(
                        new PropertyValuePair(
                            "Dimension References", 
                            string.Join(", ", attribute.DimensionReferences)));
                    break;
                case AttributeAttachmentLevel.Observation:
                    values.Add(
                        new PropertyValuePair(
                            "PrimaryMeasure Reference", 
                            string.Join(", ", attribute.PrimaryMeasureReference)));
                    break;
            }

            // Check if time format
            var id = attribute.Id ?? attribute.ConceptRef.ChildReference.Id;
            // The id falls back to the concept reference's child id when the attribute has none;
            // an exact, case-sensitive match on TIME_FORMAT adds a flag row.
            if (id == "TIME_FORMAT")
            {
                values.Add(new PropertyValuePair("Is time format", true.ToString(CultureInfo.CurrentUICulture)));
            }

            return new PropertyCategory("Attribute Information", values);
        }

        /// <summary>
        /// Gets the coded representation category.
        /// </summary>
        /// <param name="reference">The codelist reference.</param>
        /// <returns>Return the coded representation category</returns>
        private static PropertyCategory GetCodedRepresentation(IStructureReference reference)
        {
            // A null reference means the component is not coded, so no codelist category is
            // produced.
            if (reference == null)
            {
                return null;
            }

            var values = new List<PropertyValuePair>();
            IMaintainableRefObject codelist = reference.MaintainableReference;
            values.Add(new PropertyValuePair("ID", codelist.MaintainableId));
            values.Add(new PropertyValuePair("Agency ID", codelist.AgencyId));
            values.Add(new PropertyValuePair("Version", codelist.Version));
            // The category is titled with the referenced maintainable's structure type, and its
            // rows give the id, agency and version of that reference.
            return new PropertyCategory(reference.MaintainableStructureEnumType.ToString(), values);
        }

        private static PropertyCategory GetComponentInformation(IComponentMutableObject buildFrom)
        {
            var values = new List<PropertyValuePair>
            {
                new PropertyValuePair("ID", buildFrom.Id),
            };
            // The type text defaults to the structure type's string form and is replaced for a
            // dimension flagged as the frequency dimension.
            string componentType = buildFrom.StructureType.ToString();
            var dimensionMutableObject = buildFrom as IDimensionMutableObject;
            if (dimensionMutableObject != null && dimensionMutableObject.FrequencyDimension)
            {
                componentType = "Frequency Dimension";
            }

            values.Add(new PropertyValuePair("Type", componentType));
            // Coded is True only when both the representation wrapper and its structure reference
            // exist; a text-only representation yields False.
            values.Add(
                new PropertyValuePair(
                    "Coded",
                    (buildFrom.Representation != null && buildFrom.Representation.Representation != null).ToString(
                        CultureInfo.CurrentUICulture)));
            return new PropertyCategory("Component Information", values);
        }

        private static PropertyCategory GetCrossSectional(
            IComponentMutableObject component, 
            ICrossSectionalDataStructureMutableObject dataStructure)
        {
            // Null when Build found no cross-sectional data structure.
            if (dataStructure == null)
            {
                return null;
            }

            var values = new List<PropertyValuePair>();

            // Attachment lists are keyed by component id, falling back to the concept id when the
            // component has no id of its own.
            var id = component.Id ?? component.ConceptRef.ChildReference.Id;
            // Each of the four rows reports whether the id is listed at that level, so a component
            // can show True at several levels or at none.
            values.Add(new PropertyValuePair("DataSet", dataStructure.CrossSectionalAttachDataSet.Contains(id).ToString(CultureInfo.CurrentUICulture)));
            values.Add(new PropertyValuePair("Group", dataStructure.CrossSectionalAttachGroup.Contains(id).ToString(CultureInfo.CurrentUICulture)));
            values.Add(new PropertyValuePair("Section", dataStructure.CrossSectionalAttachSection.Contains(id).ToString(CultureInfo.CurrentUICulture)));
            values.Add(new PropertyValuePair("Observation", dataStructure.CrossSectionalAttachObservation.Contains(id).ToString(CultureInfo.CurrentUICulture)));
            
            IList<string> attachMeasures;
            // The measures row appears only when the id is a key of the map; for example, measures
            // M1 and M2 show as "M1, M2".
            if (dataStructure.AttributeToMeasureMap.TryGetValue(id, out attachMeasures))
            {
                var measures = string.Join(", ", attachMeasures);
                values.Add(new PropertyValuePair("Attached to measure", measures));
            }

            return new PropertyCategory("Cross Sectional attachment levels (SDMX v2.0)", values);
        }

        private static PropertyCategory GetTextFormat(ITextFormatMutableObject textFormat)
        {
            if (textFormat == null)
            {
                return null;
            }
            // Text Type is always shown; every other facet is added only when present.
            var values = new List<PropertyValuePair>()
                             {
                                 new PropertyValuePair(
                                     "Text Type",
                                     textFormat.TextType.EnumType.ToString())
                             };
            AddValue(values, textFormat.Decimals, "Decimals");
            AddValue(values, textFormat.MinLength, "Minimum Length");
            AddValue(values, textFormat.MaxLength, "Maximum Length");
            AddValue(values, textFormat.MinValue, "Minimum Value");
            AddValue(values, textFormat.MaxValue, "Maximum Value");
            AddValue(values, textFormat.Pattern, "Pattern");
            AddValue(values, textFormat.Multilingual, "Is Multilingal");
            AddValue(values, textFormat.Sequence, "Is Sequence");
            AddValue(values, textFormat.TimeInterval, "Time interval");
            AddValue(values, textFormat.Interval, "Interval");
            AddValue(values, textFormat.StartValue, "Start Value");
            AddValue(values, textFormat.EndValue, "End Value");
            return new PropertyCategory("Text format", values);
        }
       
        /// <summary>
        /// An instance method because the concept is resolved through the shared container; a
        /// missing concept throws SdmxException instead of yielding rows without names.
        /// </summary>
        private PropertyCategory GetConceptIdentification(IComponentMutableObject buildFrom)
        {
            var values = new List<PropertyValuePair>();
            IStructureReference conceptRef = buildFrom.ConceptRef;
            values.Add(new PropertyValuePair("ID", conceptRef.ChildReference.Id));
            IConceptMutableObject concept = this.GetConceptMutableObject(conceptRef);
            if (concept == null)
            {
                throw new SdmxException("Concept not found in MutableObjects");
            }

            ITextTypeWrapperMutableObject current = concept.Names.GetCurrent();
            // Row keys embed the locale of the chosen text and are formatted with the invariant
            // culture.
            var nameKey = string.Format(CultureInfo.InvariantCulture, "Name({0})", current.Locale);
            values.Add(new PropertyValuePair(nameKey, current.Value));
            // When there is no current description, the current name is used instead, so the
            // Description row then repeats the name text and its locale.
            ITextTypeWrapperMutableObject textTypeOrDefault = concept.Descriptions.GetCurrent() ?? current;
            var descKey = string.Format(CultureInfo.InvariantCulture, "Description({0})", textTypeOrDefault.Locale);
            values.Add(new PropertyValuePair(descKey, textTypeOrDefault.Value));
            // These scheme rows come from the concept reference itself, not from the resolved
            // scheme object.
            IMaintainableRefObject scheme = conceptRef.MaintainableReference;
            values.Add(new PropertyValuePair("Concept Scheme ID", scheme.MaintainableId));
            values.Add(new PropertyValuePair("Concept Scheme Agency ID", scheme.AgencyId));
            values.Add(new PropertyValuePair("Concept Scheme Version", scheme.Version));
            return new PropertyCategory("Concept Identification", values);
        }

        /// <summary>
        /// A linear search: a scheme must match the reference's id, agency and version exactly
        /// before its items are scanned for the child id. The first match is returned, and null if
        /// no scheme or concept matches.
        /// </summary>
        private IConceptMutableObject GetConceptMutableObject(IStructureReference structureReference)
        {
            IMaintainableRefObject maintainableRefObject = structureReference.MaintainableReference;
            foreach (IConceptSchemeMutableObject scheme in _mutableObjects.ConceptSchemes)
            {
                if (scheme.Id.Equals(maintainableRefObject.MaintainableId)
                    && scheme.AgencyId.Equals(maintainableRefObject.AgencyId)
                    && scheme.Version.Equals(maintainableRefObject.Version))
                {
                    foreach (IConceptMutableObject conceptm in scheme.Items)
                    {
                        if (conceptm.Id.Equals(structureReference.ChildReference.Id))
                        {
                            return conceptm;
                        }
                    }
                }
            }

            return null;
        }
    }
}

using System.Collections.Generic;
using System.Globalization;

using Ralralor.Ma.Ui.Controls.Model;

using org.ralralor.ma.Extension;

using Org.Sdmxsource.Sdmx.Api.Builder;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;

namespace org.ralralor.ma.gui.userControls.structure
{
    /// <summary>
    /// The structure info builder.
    /// </summary>
    public class StructureInfoBuilder : IBuilder<IList<PropertyCategory>, IMaintainableMutableObject>
    {
        /// <summary>
        /// The build.
        /// </summary>
        /// <param name="buildFrom">
        /// The maintainable SDMX object.
        /// </param>
        /// <returns>
        /// The <see cref="IList{T}"/>.
        /// </returns>
        public IList<PropertyCategory> Build(IMaintainableMutableObject buildFrom)
        {
            // The list always holds four categories in this order: Identification, Maintainable
            // information, Names, Descriptions.
            var identification = GetMaintainableIdentification(buildFrom);
            var list = new List<PropertyCategory> { GetIdentificationInformation(identification) };
            var maintainableInformation = GetMaintainableInformation(buildFrom);
            list.Add(GetMaintainablePropertyCategory(maintainableInformation));

            GetTextTypes(buildFrom, list);
            return list;
        }

        /// <summary>
        /// The build.
        /// </summary>
        /// <param name="itemScheme">
        /// The item scheme.
        /// </param>
        /// <typeparam name="T">
        /// The type of <see cref="IItemSchemeMutableObject{T}"/>
        /// </typeparam>
        /// <returns>
        /// The list of properties
        /// </returns>
        public IList<PropertyCategory> Build<T>(IItemSchemeMutableObject<T> itemScheme)
            where T : IItemMutableObject
        {
            var identification = GetMaintainableIdentification(itemScheme);
            var list = new List<PropertyCategory> { GetIdentificationInformation(identification) };
            // A fourth pair, "Is Partial", is appended after Is Final, Valid From and Valid To, so
            // item schemes show one more maintainable row than other maintainables.
            var maintainableInformation = new List<PropertyValuePair>(GetMaintainableInformation(itemScheme))
                                              {
                                                  new PropertyValuePair(
                                                      "Is Partial",
                                                      itemScheme.IsPartial.ToString(
                                                          CultureInfo.CurrentUICulture))
                                              };
            list.Add(GetMaintainablePropertyCategory(maintainableInformation));
            GetTextTypes(itemScheme, list);
            return list;
        }

        /// <summary>
        /// The build.
        /// </summary>
        /// <param name="buildFrom">
        /// The build From.
        /// </param>
        /// <returns>
        /// The list of properties
        /// </returns>
        public IList<PropertyCategory> Build(INameableMutableObject buildFrom)
        {
            // Nameables that are not maintainable get only an ID row and no maintainable category,
            // so the result has three categories: Identification, Names, Descriptions.
            PropertyCategory identification =
                GetIdentificationInformation(
                    new[] { new PropertyValuePair("ID", buildFrom.Id) });
            var list = new List<PropertyCategory> { identification };
            GetTextTypes(buildFrom, list);
            return list;
        }

        /// <summary>
        /// Gets the identification information.
        /// </summary>
        /// <param name="valuePairs">
        /// The value pairs.
        /// </param>
        /// <returns>
        /// The identification information
        /// </returns>
        private static PropertyCategory GetIdentificationInformation(IEnumerable<PropertyValuePair> valuePairs)
        {
            // The category titles are display text shown as group headings.
            return new PropertyCategory("Identification", valuePairs);
        }

        /// <summary>
        /// Gets the maintainable identification.
        /// </summary>
        /// <param name="buildFrom">
        /// The maintainable to build from
        /// </param>
        /// <returns>
        /// The maintainable identification.
        /// </returns>
        private static IEnumerable<PropertyValuePair> GetMaintainableIdentification(IMaintainableMutableObject buildFrom)
        {
            // Identification: ID, Agency, Version
            return new[]
                       {
                           new PropertyValuePair("ID", buildFrom.Id),
                           new PropertyValuePair("Agency", buildFrom.AgencyId),
                           new PropertyValuePair("Version", buildFrom.Version)
                       };
        }

        /// <summary>
        /// The get maintainable information.
        /// </summary>
        /// <param name="buildFrom">
        /// The maintainable mutable object.
        /// </param>
        /// <returns>
        /// The maintainable information <see cref="PropertyCategory"/>.
        /// </returns>
        private static IEnumerable<PropertyValuePair> GetMaintainableInformation(IMaintainableMutableObject buildFrom)
        {
            var maintainableInformation = new List<PropertyValuePair>
                                              {
                                                  new PropertyValuePair(
                                                      "Is Final",
                                                      buildFrom.FinalStructure.IsTrue.ToString(
                                                          CultureInfo.CurrentUICulture)),
                                                  new PropertyValuePair(
                                                      "Valid From",
                                                      buildFrom.StartDate.GetIso8601("N/A")),
                                                  new PropertyValuePair(
                                                      "Valid To",
                                                      buildFrom.EndDate.GetIso8601("N/A"))
                                              };
            return maintainableInformation;
        }

        /// <summary>
        /// Gets the maintainable property category
        /// </summary>
        /// <param name="maintainableInformation">
        /// The maintainable information.
        /// </param>
        /// <returns>
        /// The property category.
        /// </returns>
        private static PropertyCategory GetMaintainablePropertyCategory(IEnumerable<PropertyValuePair> maintainableInformation)
        {
            var identification = new PropertyCategory("Maintainable information", maintainableInformation);
            return identification;
        }

        /// <summary>
        /// Gets the text types.
        /// </summary>
        /// <param name="buildFrom">
        /// The build from.
        /// </param>
        /// <param name="categories">
        /// The output list.
        /// </param>
        private static void GetTextTypes(INameableMutableObject buildFrom, ICollection<PropertyCategory> categories)
        {
            // Name
            ITextTypeWrapperMutableObject current = buildFrom.Names.GetCurrent();
            // Only the current name is shown, with its locale as the property name, even when the
            // object carries names in several languages.
            categories.Add(new PropertyCategory("Names", new[] { new PropertyValuePair(current.Locale, current.Value) }));
            ITextTypeWrapperMutableObject description = buildFrom.Descriptions.GetCurrent();
            // Descriptions follow the same rule: a single entry for the current description, keyed
            // by its locale.
            categories.Add(
                new PropertyCategory(
                    "Descriptions",
                    new[] { new PropertyValuePair(description.Locale, description.Value) }));
        }
    }
}

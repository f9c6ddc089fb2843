namespace Ralralor.Ma.Ui.QueryEditors.Model
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    using Ralralor.Ma.PluginAPI.Model;
    using Ralralor.Ma.PluginAPI.UI;
    using Ralralor.Ma.Ui.QueryEditors.Manager;
    using Ralralor.Ma.Ui.QueryEditors.Properties;

    /// <summary>
    /// The MDI Query Editor model class. See <see cref="IQueryEditor"/>
    /// </summary>
    public class MdiQueryEditor : IQueryEditor
    {
        /// <summary>
        /// Gets the name of the Query Editor.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return "Query Editor";
            }
        }

        /// <summary>
        /// Gets the supported DDB providers list.
        /// </summary>
        /// <value>
        /// The supported DDB providers list.
        /// </value>
        public IList<string> SupportedDdbProvidersList
        {
            get
            {
                // A new list is built on every read, so callers may change it without touching the
                // settings. Cast is needed because StringCollection is not generic.
                return new List<string>(Settings.Default.SupportedProviders.Cast<string>());
            }
        }

        /// <summary>
        /// Creates the base query control.
        /// </summary>
        /// <returns></returns>
        public BaseQueryControl CreateBaseQueryControl()
        {
            // Each call gives a new control with its own manager.
            return new MdiQueryEditorUC(new MdiQueryEditorManager());
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            Type type = typeof(MdiQueryEditorUC);
            // This describes MdiQueryEditorUC, not this class, as "full type name, assembly simple
            // name", with no version, culture or key.
            return string.Format(
                CultureInfo.InvariantCulture, "{0}, {1}", type.FullName, new AssemblyName(type.Assembly.FullName).Name);
        }
    }
}

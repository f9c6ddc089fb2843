namespace Ralralor.Ma.Ui.QueryEditors.Custom.Model
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    using Ralralor.Ma.PluginAPI.Model;
    using Ralralor.Ma.PluginAPI.UI;
    using Ralralor.Ma.Ui.QueryEditors.Custom.Properties;

    /// <summary>
    /// Model for the custom query editor
    /// </summary>
    public class CustomSqlQuery : IQueryEditor
	{
		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get
			{
				return "Custom Query";
			}
		}

		/// <summary>
		/// Gets the supported ddb providers list.
		/// </summary>
		public IList<string> SupportedDdbProvidersList
		{
			get
			{
				// A new list built on every call; changing it leaves the settings unchanged.
				return new List<string>(Settings.Default.SupportedProviders.Cast<string>());
			}
		}

		/// <summary>
		/// The create base query control.
		/// </summary>
		/// <returns>
		/// The <see cref="BaseQueryControl"/>.
		/// </returns>
		public BaseQueryControl CreateBaseQueryControl()
		{
			// A new control on every call; callers own the instance.
			return new CustomQueryEditor();
		}

		/// <summary>
		/// The to string.
		/// </summary>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		public override string ToString()
		{
			Type type = typeof(CustomQueryEditor);
			// Gives the type name of the editor control plus the simple assembly name, with no
			// version, for example "Ns.CustomQueryEditor, AsmName".
			return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", type.FullName, new AssemblyName(type.Assembly.FullName).Name);
		}
	}
}

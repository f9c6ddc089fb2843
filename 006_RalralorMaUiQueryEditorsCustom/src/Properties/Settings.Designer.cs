namespace Ralralor.Ma.Ui.QueryEditors.Custom.Properties
{
    using System.Configuration;


    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Settings"/> class. 
        /// </summary>
        public Settings()
        {
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLS" +
            "chema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>PCAxis</string>\r\n  " +
            "<string>SqlServer</string>\r\n  <string>MySQL</string>\r\n  <string>Oracle</string>\r\n</Arr" +
            "ayOfString>")]
        public global::System.Collections.Specialized.StringCollection SupportedProviders
        {
            get
            {
                return ((global::System.Collections.Specialized.StringCollection)(this["SupportedProviders"]));
            }
        }
    }
}

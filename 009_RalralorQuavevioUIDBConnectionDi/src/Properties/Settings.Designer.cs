namespace Ralralor.Quavevio.UI.DBConnectionDialog.Properties
{
    using global::System;

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Settings"/> class.
        /// </summary>
        public Settings()
        {
        }

        /// <summary>
        /// The default settings instance
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Gets the default.
        /// </summary>
        /// <value>
        /// The default.
        /// </value>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Gets the MySQL provider.
        /// </summary>
        /// <value>
        /// The My SQL provider.
        /// </value>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MySql.Data.MySqlClient")]
        public string MySQLProvider {
            get {
                return ((string)(this["MySQLProvider"]));
            }
        }
        
        /// <summary>
        /// Gets the oracle provider.
        /// </summary>
        /// <value>
        /// The oracle provider.
        /// </value>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System.Data.OracleClient")]
        public string OracleProvider {
            get {
                return ((string)(this["OracleProvider"]));
            }
        }
        
        /// <summary>
        /// Gets the SQL server provider.
        /// </summary>
        /// <value>
        /// The SQL server provider.
        /// </value>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System.Data.SqlClient")]
        public string SqlServerProvider {
            get {
                return ((string)(this["SqlServerProvider"]));
            }
        }
        
        /// <summary>
        /// Gets the SQLite provider.
        /// </summary>
        /// <value>
        /// The SQLite provider.
        /// </value>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System.Data.Sqlite")]
        public string SqliteProvider 
        {
            get {
                return ((string)(this["SqliteProvider"]));
            }
        }
    }
}

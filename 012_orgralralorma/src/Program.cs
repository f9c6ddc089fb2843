using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using log4net.Config;
using org.ralralor.ma.Builder;
using org.ralralor.ma.gui;
using org.ralralor.ma.gui.Dialogs;
using org.ralralor.ma.gui.userControls.structure;
using org.ralralor.ma.Helper;
using org.ralralor.ma.Manager;
using org.ralralor.ma.Properties;
using Ralralor.Ma.PluginAPI.Factory;
using Ralralor.Ma.PluginAPI.Manager;

namespace org.ralralor.ma
{
    /// <summary>
    /// The program's entry point.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Configures logging, loads the plug-ins, registers the services the program resolves and opens the main window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The first-run dialog saves the store connection in a per-user configuration file
            // and switches to it; later starts use it from the beginning.
            string userConfig = Application.LocalUserAppDataPath + "\\MappingAssistant.exe.config";
            if (File.Exists(userConfig))
            {
                AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", userConfig);
                MaStoreConnectionDialog.ResetConfigMechanism(userConfig);
            }

            XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono saves a user setting that was not changed as an empty value: each is marked
            // changed before a save.
            Settings.Default.SettingsSaving += (sender, e) =>
                {
                    foreach (SettingsProperty property in Settings.Default.Properties)
                    {
                        if (property.Attributes[typeof(UserScopedSettingAttribute)] != null)
                        {
                            Settings.Default[property.Name] = Settings.Default[property.Name];
                        }
                    }
                };
            if (Settings.Default.UpdateSettings)
            {
                // Mono keeps no previous versions: its Upgrade blanks every user setting.
                if (Type.GetType("Mono.Runtime") == null)
                {
                    Settings.Default.Upgrade();
                }

                Settings.Default.UpdateSettings = false;
                Settings.Default.Save();
            }

            RegisterServices(new PluginManager());
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Loads the plug-ins from the Plugins folder and registers the services that the store library does not.
        /// </summary>
        /// <param name="pluginManager">The plug-in manager.</param>
        public static void RegisterServices(PluginManager pluginManager)
        {
            var pluginFolder = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Settings.Default.PluginFolder));
            pluginManager.RegisterAll(
                pluginFolder,
                (manager, assemblies) =>
                    {
                        manager.RegisterAll<IDdbProvider>(assemblies);
                        manager.RegisterAll<IQueryEditorFactory>(assemblies);
                    });
            pluginManager.RegisterServiceAsSingleton<IDdbManager<IDdbProvider>, DdbProviderManager>();
            pluginManager.RegisterServiceAsSingleton<IQueryEditorManager, QueryEditorManager>();
            pluginManager.RegisterImplementation<StructurePersistenceWithReport>();
            pluginManager.RegisterImplementation<StructureRetrievalManager>();
            pluginManager.RegisterImplementation<CategorisationFromNodeTagBuilder>();
            pluginManager.RegisterImplementation<RolesImporter>();
        }
    }
}

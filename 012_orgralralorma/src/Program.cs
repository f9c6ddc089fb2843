using System;
using System.IO;
using System.Windows.Forms;
using log4net.Config;
using org.ralralor.ma.Builder;
using org.ralralor.ma.gui;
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
            XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (Settings.Default.UpdateSettings)
            {
                Settings.Default.Upgrade();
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

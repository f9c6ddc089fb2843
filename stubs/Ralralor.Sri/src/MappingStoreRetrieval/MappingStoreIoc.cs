// Stand-in for the maker's mapping-store library: its service container (MappingStoreIoc).
using System;
using System.Collections.Generic;
using System.Configuration;
using DryIoc;
using Org.Sdmxsource.Sdmx.Api.Manager.Persist;
using Org.Sdmxsource.Sdmx.Api.Manager.Retrieval.Mutable;
using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Manager;
using Ralralor.Sri.Mapping.MappingStore.Engine;
using Ralralor.Sri.MappingStore.Store.Engine;
using Ralralor.Sri.MappingStore.Store.Manager;
using Ralralor.Sri.MappingStore.Store.Model;
using Ralralor.Sri.Mapping.MappingStore.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Manager;

namespace Ralralor.Sri.MappingStoreRetrieval
{
    /// <summary>
    /// The container of the mapping-store services. <see cref="ConnectionStringSettings"/> and
    /// <see cref="Database"/> resolve to the program's saved mapping-store connection, read anew on
    /// each resolution so that a changed store is picked up.
    /// </summary>
    public static class MappingStoreIoc
    {
        private static readonly IContainer _container = CreateContainer();

        public static IContainer Container
        {
            get { return _container; }
        }

        private static IContainer CreateContainer()
        {
            var container = new Container();
            container.Register<StoreConnection>(Reuse.Singleton);
            container.Register(Made.Of<StoreConnection, ConnectionStringSettings>(request => ServiceInfo.Of<StoreConnection>(), store => store.GetSettings()));
            container.Register(Made.Of<StoreConnection, Database>(request => ServiceInfo.Of<StoreConnection>(), store => new Database(store.GetSettings())));
            container.Register<IMappingStoreEngine, MappingStoreEngine>();
            container.Register<MaintainableRefRetrieverEngine>();
            container.Register<ISdmxMutableObjectRetrievalManager, MappingStoreMutableRetrievalManager>();
            container.Register<ICrossReferenceMutableRetrievalManager, MappingStoreMutableRetrievalManager>();
            container.Register<IMutableStructureSearchManager, MappingStoreMutableRetrievalManager>();
            container.Register(Made.Of<StoreConnection, IStructurePersistenceManager>(
                request => ServiceInfo.Of<StoreConnection>(), store => new MappingStoreManager(store.GetSettings(), new List<ArtefactImportStatus>())));
            container.Register<IComponentMappingManager, ComponentMappingManager>();
            container.Register<IComponentMappingValidationManager, ComponentMappingValidationManager>();
            return container;
        }

        /// <summary>
        /// Reads the mapping-store connection string that the program saves in its configuration.
        /// </summary>
        internal sealed class StoreConnection
        {
            private const string ConnectionStringName = "org.ralralor.ma.Properties.Settings.maConnectionString";

            public ConnectionStringSettings GetSettings()
            {
                var settings = ReadConfigurationFile() ?? ConfigurationManager.ConnectionStrings[ConnectionStringName];
                if (settings == null)
                {
                    throw new InvalidOperationException("No mapping store connection string " + ConnectionStringName + " is configured.");
                }

                return settings;
            }

            /// <summary>
            /// Reads the program's configuration file anew, since ConfigurationManager keeps a section
            /// once read (Mono's RefreshSection does not reload it). Null outside a program.
            /// </summary>
            private static ConnectionStringSettings ReadConfigurationFile()
            {
                try
                {
                    return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings[ConnectionStringName];
                }
                catch (Exception e) when (e is ArgumentException || e is ConfigurationException)
                {
                    return null;
                }
            }
        }
    }
}

using Ralralor.Ma.PluginAPI.Manager;
using Ralralor.Sri.MappingStoreRetrieval;
using Ralralor.Sri.MappingStoreRetrieval.Factory;
using Ralralor.Sri.MappingStoreRetrieval.Helper;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace org.ralralor.ma.Manager
{
    /// <summary>
    /// The plugin manager.
    /// </summary>
    public class PluginManager
    {
        /// <summary>
        /// The _container.
        /// </summary>
        private static readonly IContainer _container;

        /// <summary>
        /// Initializes static members of the <see cref="PluginManager"/> class.
        /// </summary>
        static PluginManager()
        {
            // Runs once per AppDomain and adds registrations to the shared MappingStoreIoc
            // container.
            var container = MappingStoreIoc.Container;
            container.Register<IRetrievalEngineContainerFactory, RetrievalEngineContainerFactory>();
            // An IRetrievalEngineContainer is built by calling the registered factory with a
            // Database resolved from the container.
            container.Register(Made.Of<IRetrievalEngineContainerFactory, IRetrievalEngineContainer>(
                        request => ServiceInfo.Of<IRetrievalEngineContainerFactory>(),
                        factory => factory.GetRetrievalEngineContainer(Arg.Of<Database>())));
            // Uses the constructor whose arguments can all be resolved, and lets disposable
            // transients be registered without an exception. All later registrations and
            // resolutions go through this container.
            _container = ((IContainer)container).With(rules => rules.With(FactoryMethod.ConstructorWithResolvableArguments).WithoutThrowOnRegisteringDisposableTransient());
        }

        /// <summary>
        /// Gets the service container.
        /// </summary>
        /// <value>The service container.</value>
        public static IContainer IOCContainer
        {
            get
            {
                return _container;
            }
        }

        /// <summary>
        /// Gets the default instance of the specified implementation type.
        /// </summary>
        /// <typeparam name="TService">The specified type.</typeparam>
        /// <returns>The default instance of the specified implementation.</returns>
        [DebuggerStepThrough]
        public TService GetInstance<TService>() where TService : class
        {
            // DryIoc throws when TService cannot be resolved.
            return _container.Resolve<TService>();
        }

        /// <summary>
        /// Gets the all instances of the specified implementation types.
        /// </summary>
        /// <typeparam name="TService">The specified type.</typeparam>
        /// <returns>The all instances of the specified implementation.</returns>
        [DebuggerStepThrough]
        public IEnumerable<TService> GetInstanceAll<TService>() where TService : class
        {
            // Empty when nothing is registered for TService.
            return _container.ResolveMany<TService>();
        }

        /// <summary>
        /// Register TImplementation as TService in the container as a singleton
        /// </summary>
        /// <typeparam name="TService">The service type</typeparam>
        /// <typeparam name="TImplementation">The service implementation</typeparam>
        public void RegisterServiceAsSingleton<TService, TImplementation>()
            where TService : class
            where TImplementation : class, TService
        {
            _container.Register<TService, TImplementation>(Reuse.Singleton);
        }

        /// <summary>
        /// Registers TImplementation as TService in the container
        /// </summary>
        /// <typeparam name="TService">The service type</typeparam>
        /// <typeparam name="TImplementation">The service implementation</typeparam>
        public void RegisterService<TService, TImplementation>() where TService : class where TImplementation : class, TService
        {
            _container.Register<TService, TImplementation>(Reuse.Transient);
        }

        /// <summary>
        /// Retrieves all assemblies from the directory, then performs the given action
        /// </summary>
        /// <param name="pluginDirectory">
        /// The plugin Directory.
        /// </param>
        /// <param name="action">
        /// The action
        /// </param>
        public void RegisterAll(DirectoryInfo pluginDirectory, Action<PluginManager, IEnumerable<Assembly>> action)
        {
            // Assemblies already in the domain are merged in, so their types are offered to the
            // action too.
            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            // Only files whose extension lowercases to ".dll" are loaded. A file that is not a
            // .NET assembly makes GetAssemblyName throw and stops the whole call. Union drops
            // assemblies that are already loaded.
            IEnumerable<Assembly> files =
                (from file in pluginDirectory.GetFiles()
                 where file.Extension.ToLower() == ".dll"
                 select LoadAssembly(file)).Union(loadedAssemblies);

            // ToArray loads every plug-in assembly before the action runs.
            action(this, files.ToArray());
        }

        /// <summary>
        /// For all types that implement T can exist, registers them
        /// </summary>
        /// <typeparam name="T">
        /// Type
        /// </typeparam>
        /// <param name="pluginAssemblies">
        /// Assemblies to load
        /// </param>
        public void RegisterAll<T>(IEnumerable<Assembly> pluginAssemblies)
            where T : class
        {
            // Registers an implementation only for service types equal to T itself, not for its
            // other interfaces or base types.
            _container.RegisterMany(pluginAssemblies, IsOfService<T>);
        }

        /// <summary>
        /// Checks if the given type matches the assembly type
        /// </summary>
        /// <typeparam name="TRequestedType">The requested type</typeparam>
        /// <param name="currentServiceType">
        /// The current Service Type.
        /// </param>
        /// <returns>
        /// True if contains it
        /// </returns>
        private static bool IsOfService<TRequestedType>(Type currentServiceType)
        {
            return currentServiceType == typeof(TRequestedType);
        }

        /// <summary>
        /// Loads the assembly.
        /// </summary>
        /// <param name="assemblyFile">
        /// The assembly file.
        /// </param>
        /// <returns>
        /// The <see cref="Assembly"/>.
        /// </returns>
        private static Assembly LoadAssembly(FileInfo assemblyFile)
        {
            AssemblyName assemblytName = AssemblyName.GetAssemblyName(assemblyFile.FullName);
            return AppDomain.CurrentDomain.Load(assemblytName);
        }

        /// <summary>
        /// The register implementation.
        /// </summary>
        /// <typeparam name="TImplentation">
        /// The implementation
        /// </typeparam>
        public void RegisterImplementation<TImplentation>()
        {
            _container.Register<TImplentation>();
        }

        /// <summary>
        /// The register implementation.
        /// </summary>
        /// <typeparam name="TImplentation">
        /// The implementation
        /// </typeparam>
        public void RegisterImplementationAsSigleton<TImplentation>()
        {
            _container.Register<TImplentation>(Reuse.Singleton);
        }
    }
}

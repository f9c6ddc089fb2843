// Stand-in for the maker's mapping-store library: finds the database provider plug-ins.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DryIoc;
using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Factory;

namespace Ralralor.Sri.Mapping.MappingStore.Factory
{
    /// <summary>
    /// Gives the <see cref="IDatabaseProviderEngine"/> and <see cref="ILocalCodeRetrievalFactory"/>
    /// implementations of the plug-in assemblies, built with constructor injection.
    /// </summary>
    public class DatabaseProviderFactory
    {
        private readonly IContainer _container = new Container();

        public DatabaseProviderFactory(IEnumerable<Assembly> plugIns)
        {
            var assemblies = plugIns.ToList();
            this._container.Register<IDdbSqlBuilderFactory, DdbSqlBuilderFactory>();
            this._container.RegisterMany(
                assemblies,
                type => type == typeof(IDatabaseProviderEngine) || type == typeof(ILocalCodeRetrievalFactory) || assemblies.Contains(type.Assembly));
        }

        /// <summary>The engine whose provider invariant name is <paramref name="providerName"/>, or null.</summary>
        public IDatabaseProviderEngine GetEngine(string providerName)
        {
            return this._container.ResolveMany<IDatabaseProviderEngine>()
                .FirstOrDefault(engine => string.Equals(engine.ProviderName, providerName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The local-code reader that some plug-in gives for the database type, or null.</summary>
        public ILocalCodeRetrieval GetLocalCodeRetrieval(string databaseType)
        {
            return this._container.ResolveMany<ILocalCodeRetrievalFactory>().Select(factory => factory.GetEngine(databaseType)).FirstOrDefault(engine => engine != null);
        }
    }
}

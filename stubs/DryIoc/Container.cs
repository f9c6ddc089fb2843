// Stand-in for the DryIoc container: only the members this program calls.
namespace DryIoc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>Registers services and resolves them with constructor injection.</summary>
    public interface IContainer
    {
        void Register<TService, TImplementation>(Reuse reuse = null) where TImplementation : TService;

        void Register<TImplementation>(Reuse reuse = null);

        void Register<TService>(Made.TypedMade<TService> made, Reuse reuse = null);

        void RegisterMany(IEnumerable<Assembly> implTypeAssemblies, Func<Type, bool> serviceTypeCondition);

        TService Resolve<TService>();

        IEnumerable<TService> ResolveMany<TService>();

        IContainer With(Func<Rules, Rules> configure);
    }

    /// <summary>The container. Containers made by <see cref="With"/> share registrations and singletons.</summary>
    public sealed class Container : IContainer
    {
        private readonly Dictionary<Type, List<Registration>> _registry;

        private readonly Rules _rules;

        /// <summary>
        /// Unlike DryIoc's Container, which is IDisposable and disposes the singletons it created
        /// when it is disposed, this stub has no Dispose, so nothing it builds is ever disposed by
        /// the container.
        /// </summary>
        public Container()
            : this(new Dictionary<Type, List<Registration>>(), Rules.Default)
        {
        }

        private Container(Dictionary<Type, List<Registration>> registry, Rules rules)
        {
            this._registry = registry;
            this._rules = rules;
        }

        public void Register<TService, TImplementation>(Reuse reuse = null) where TImplementation : TService
        {
            this.Add(typeof(TService), new Registration(typeof(TImplementation), null), reuse);
        }

        public void Register<TImplementation>(Reuse reuse = null)
        {
            this.Add(typeof(TImplementation), new Registration(typeof(TImplementation), null), reuse);
        }

        public void Register<TService>(Made.TypedMade<TService> made, Reuse reuse = null)
        {
            this.Add(typeof(TService), new Registration(typeof(TService), made.Factory), reuse);
        }

        /// <summary>Registers every concrete class of the assemblies as each of its own, base and interface types that the condition accepts.</summary>
        public void RegisterMany(IEnumerable<Assembly> implTypeAssemblies, Func<Type, bool> serviceTypeCondition)
        {
            foreach (Type type in implTypeAssemblies.SelectMany(LoadedTypes))
            {
                if (!type.IsClass || type.IsAbstract || type.IsGenericTypeDefinition || type.IsDefined(typeof(CompilerGeneratedAttribute), false))
                {
                    continue;
                }

                var serviceTypes = new List<Type>(type.GetInterfaces());
                for (Type baseType = type; baseType != null && baseType != typeof(object); baseType = baseType.BaseType)
                {
                    serviceTypes.Add(baseType);
                }

                foreach (Type serviceType in serviceTypes.Where(serviceTypeCondition))
                {
                    this.Add(serviceType, new Registration(type, null), null);
                }
            }
        }

        public TService Resolve<TService>()
        {
            return (TService)this.Resolve(typeof(TService));
        }

        /// <summary>Returns one instance of every registration of the service, in registration order.</summary>
        public IEnumerable<TService> ResolveMany<TService>()
        {
            // This builds every instance at once into a list, whereas DryIoc's ResolveMany by
            // default returns a lazy enumerable that creates the instances as it is enumerated.
            return this.Registrations(typeof(TService)).Select(r => (TService)this.Create(r)).ToList();
        }

        public IContainer With(Func<Rules, Rules> configure)
        {
            return new Container(this._registry, configure(this._rules));
        }

        /// <summary>
        /// Only services registered under exactly this type resolve here. DryIoc also supplies
        /// wrappers such as Func&lt;T&gt;, Lazy&lt;T&gt; and IEnumerable&lt;T&gt;, and the
        /// container itself, for unregistered types. This stub throws for any of these, including
        /// when they are constructor parameters.
        /// </summary>
        internal object Resolve(Type serviceType)
        {
            List<Registration> found = this.Registrations(serviceType);
            if (found.Count != 1)
            {
                throw new InvalidOperationException(string.Format(
                    "Unable to resolve {0}: {1}.", serviceType, found.Count == 0 ? "it is not registered" : "it has " + found.Count + " registrations"));
            }

            return this.Create(found[0]);
        }

        private static IEnumerable<Type> LoadedTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private void Add(Type serviceType, Registration registration, Reuse reuse)
        {
            registration.Singleton = reuse == Reuse.Singleton;
            if (!registration.Singleton && this._rules.ThrowOnRegisteringDisposableTransient
                && typeof(IDisposable).IsAssignableFrom(registration.ImplementationType))
            {
                throw new InvalidOperationException("Registering the disposable transient " + registration.ImplementationType + " is not allowed by the rules.");
            }

            lock (this._registry)
            {
                List<Registration> list;
                if (!this._registry.TryGetValue(serviceType, out list))
                {
                    this._registry.Add(serviceType, list = new List<Registration>());
                }

                list.Add(registration);
            }
        }

        private bool IsRegistered(Type serviceType)
        {
            return this.Registrations(serviceType).Count > 0;
        }

        private List<Registration> Registrations(Type serviceType)
        {
            lock (this._registry)
            {
                List<Registration> list;
                return this._registry.TryGetValue(serviceType, out list) ? new List<Registration>(list) : new List<Registration>();
            }
        }

        private object Create(Registration registration)
        {
            if (!registration.Singleton)
            {
                return this.Build(registration);
            }

            lock (registration)
            {
                return registration.Instance ?? (registration.Instance = this.Build(registration));
            }
        }

        private object Build(Registration registration)
        {
            if (registration.Factory != null)
            {
                return registration.Factory(this);
            }

            ConstructorInfo constructor = this.SelectConstructor(registration.ImplementationType);
            return constructor.Invoke(constructor.GetParameters().Select(p => this.Resolve(p.ParameterType)).ToArray());
        }

        /// <summary>By default the single public constructor; with ConstructorWithResolvableArguments the one with most parameters that all resolve.</summary>
        private ConstructorInfo SelectConstructor(Type type)
        {
            ConstructorInfo[] constructors = type.GetConstructors();
            if (!this._rules.ConstructorWithResolvableArguments)
            {
                if (constructors.Length != 1)
                {
                    throw new InvalidOperationException(type + " has " + constructors.Length + " public constructors, expected one.");
                }

                return constructors[0];
            }

            ConstructorInfo constructor = constructors.OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => this.IsRegistered(p.ParameterType)));
            if (constructor == null)
            {
                throw new InvalidOperationException("Unable to resolve " + type + ": no public constructor has only resolvable arguments.");
            }

            return constructor;
        }

        private sealed class Registration
        {
            public readonly Type ImplementationType;

            public readonly Func<Container, object> Factory;

            public bool Singleton;

            public object Instance;

            public Registration(Type implementationType, Func<Container, object> factory)
            {
                this.ImplementationType = implementationType;
                this.Factory = factory;
            }
        }
    }
}

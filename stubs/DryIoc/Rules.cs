// Stand-in for the DryIoc Rules, FactoryMethod and Reuse: only the members this program calls.
namespace DryIoc
{
    /// <summary>Immutable container rules.</summary>
    public sealed class Rules
    {
        internal static readonly Rules Default = new Rules(false, true);

        internal readonly bool ConstructorWithResolvableArguments;

        internal readonly bool ThrowOnRegisteringDisposableTransient;

        private Rules(bool constructorWithResolvableArguments, bool throwOnRegisteringDisposableTransient)
        {
            this.ConstructorWithResolvableArguments = constructorWithResolvableArguments;
            this.ThrowOnRegisteringDisposableTransient = throwOnRegisteringDisposableTransient;
        }

        public Rules With(FactoryMethod factoryMethod)
        {
            return new Rules(factoryMethod == FactoryMethod.ConstructorWithResolvableArguments, this.ThrowOnRegisteringDisposableTransient);
        }

        public Rules WithoutThrowOnRegisteringDisposableTransient()
        {
            return new Rules(this.ConstructorWithResolvableArguments, false);
        }
    }

    /// <summary>How the container picks the constructor.</summary>
    public sealed class FactoryMethod
    {
        /// <summary>The constructor with most parameters whose arguments all resolve.</summary>
        public static readonly FactoryMethod ConstructorWithResolvableArguments = new FactoryMethod();

        private FactoryMethod()
        {
        }
    }

    /// <summary>Lifetime of a registration; none means transient.</summary>
    public sealed class Reuse
    {
        public static readonly Reuse Singleton = new Reuse();

        public static readonly Reuse Transient = new Reuse();

        private Reuse()
        {
        }
    }
}

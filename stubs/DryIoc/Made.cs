// Stand-in for the DryIoc Made, ServiceInfo and Arg factory registrations: only the members this program calls.
namespace DryIoc
{
    using System;
    using System.Linq.Expressions;

    /// <summary>Builds a service by calling a method of a resolved factory.</summary>
    public static class Made
    {
        /// <summary>The service comes from <paramref name="serviceReturningExpr"/> called on the resolved TFactory; each Arg.Of&lt;T&gt;() in it is resolved from the container.</summary>
        public static TypedMade<TService> Of<TFactory, TService>(
            Func<object, ServiceInfo.Typed<TFactory>> getFactoryInfo, Expression<Func<TFactory, TService>> serviceReturningExpr)
        {
            ParameterExpression container = Expression.Parameter(typeof(Container), "container");
            Expression body = new ArgRewriter(container).Visit(serviceReturningExpr.Body);
            Func<TFactory, Container, TService> create =
                Expression.Lambda<Func<TFactory, Container, TService>>(body, serviceReturningExpr.Parameters[0], container).Compile();
            return new TypedMade<TService>(c => create((TFactory)c.Resolve(typeof(TFactory)), c));
        }

        public sealed class TypedMade<TService>
        {
            internal readonly Func<Container, object> Factory;

            internal TypedMade(Func<Container, object> factory)
            {
                this.Factory = factory;
            }
        }

        private sealed class ArgRewriter : ExpressionVisitor
        {
            private readonly ParameterExpression _container;

            public ArgRewriter(ParameterExpression container)
            {
                this._container = container;
            }

            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                if (node.Method.DeclaringType != typeof(Arg))
                {
                    return base.VisitMethodCall(node);
                }

                return Expression.Call(this._container, "Resolve", node.Method.GetGenericArguments());
            }
        }
    }

    /// <summary>Names the service a factory is resolved as.</summary>
    public static class ServiceInfo
    {
        public static Typed<TService> Of<TService>()
        {
            return new Typed<TService>();
        }

        public sealed class Typed<TService>
        {
            internal Typed()
            {
            }
        }
    }

    /// <summary>Marks a factory-method argument that the container resolves.</summary>
    public static class Arg
    {
        public static T Of<T>()
        {
            throw new InvalidOperationException("Arg.Of is only meaningful inside Made.Of.");
        }
    }
}

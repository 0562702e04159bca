// Stand-in for the Ninject package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject.Activation;
using Ninject.Parameters;
using Ninject.Planning.Bindings;

namespace Ninject.Syntax
{
    /// <summary>Where services are resolved: a kernel or a child kernel.</summary>
    public interface IResolutionRoot
    {
        IRequest CreateRequest(Type service, Func<IBindingMetadata, bool> constraint, IEnumerable<IParameter> parameters, bool isOptional, bool isUnique);
        bool CanResolve(IRequest request);
        IEnumerable<object> Resolve(IRequest request);
    }

    /// <summary>Where bindings are declared: a kernel or a module.</summary>
    public interface IBindingRoot
    {
        IBindingToSyntax<T> Bind<T>();
        IBindingToSyntax<T1, T2> Bind<T1, T2>();
        IBindingToSyntax<T1, T2, T3> Bind<T1, T2, T3>();
        IBindingToSyntax<T1, T2, T3, T4> Bind<T1, T2, T3, T4>();
        IBindingToSyntax<object> Bind(params Type[] services);
        IBindingToSyntax<T> Rebind<T>();
        void Unbind(Type service);
        void AddBinding(IBinding binding);
        void RemoveBinding(IBinding binding);
    }

    public interface IBindingToSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T;
        IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation);
        IBindingWhenInNamedWithOrOnSyntax<T> ToSelf();
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToConstant<TImplementation>(TImplementation value) where TImplementation : T;
        IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method);
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T;
    }

    public interface IBindingToSyntax<T1, T2>
    {
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T1, T2;
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T1, T2;
    }

    public interface IBindingToSyntax<T1, T2, T3>
    {
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T1, T2, T3;
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T1, T2, T3;
    }

    public interface IBindingToSyntax<T1, T2, T3, T4>
    {
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T1, T2, T3, T4;
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T1, T2, T3, T4;
    }

    public interface IBindingInSyntax<T>
    {
        IBindingNamedWithOrOnSyntax<T> InSingletonScope();
        IBindingNamedWithOrOnSyntax<T> InTransientScope();
        IBindingNamedWithOrOnSyntax<T> InThreadScope();
        IBindingNamedWithOrOnSyntax<T> InScope(Func<IContext, object> scope);
    }

    public interface IBindingNamedSyntax<T>
    {
        IBindingWithOrOnSyntax<T> Named(string name);
    }

    public interface IBindingWithSyntax<T>
    {
        IBindingWithOrOnSyntax<T> WithConstructorArgument(string name, object value);
        IBindingWithOrOnSyntax<T> WithConstructorArgument(string name, Func<IContext, object> callback);
        IBindingWithOrOnSyntax<T> WithConstructorArgument<TValue>(TValue value);
    }

    public interface IBindingWithOrOnSyntax<T> : IBindingWithSyntax<T>
    {
    }

    public interface IBindingNamedWithOrOnSyntax<T> : IBindingNamedSyntax<T>, IBindingWithOrOnSyntax<T>
    {
    }

    public interface IBindingInNamedWithOrOnSyntax<T> : IBindingInSyntax<T>, IBindingNamedWithOrOnSyntax<T>
    {
    }

    /// <summary>
    /// The fluent chain here offers only To, In, Named and WithConstructorArgument. Real Ninject's
    /// syntax also has When conditions and OnActivation/OnDeactivation handlers, so bindings made
    /// through this stub can be neither conditional nor carry activation actions.
    /// </summary>
    public interface IBindingWhenInNamedWithOrOnSyntax<T> : IBindingInNamedWithOrOnSyntax<T>
    {
    }

    /// <summary>Builds the bindings that Bind declares; kernels and modules derive from it.</summary>
    public abstract class BindingRoot : IBindingRoot
    {
        public abstract void AddBinding(IBinding binding);
        public abstract void RemoveBinding(IBinding binding);
        public abstract void Unbind(Type service);

        public IBindingToSyntax<T> Bind<T>() => new BindingBuilder<T>(AddBindings(typeof(T)));
        public IBindingToSyntax<T1, T2> Bind<T1, T2>() => new BindingBuilder<T1, T2, T2, T2>(AddBindings(typeof(T1), typeof(T2)));
        public IBindingToSyntax<T1, T2, T3> Bind<T1, T2, T3>() => new BindingBuilder<T1, T2, T3, T3>(AddBindings(typeof(T1), typeof(T2), typeof(T3)));
        public IBindingToSyntax<T1, T2, T3, T4> Bind<T1, T2, T3, T4>() => new BindingBuilder<T1, T2, T3, T4>(AddBindings(typeof(T1), typeof(T2), typeof(T3), typeof(T4)));
        public IBindingToSyntax<object> Bind(params Type[] services) => new BindingBuilder<object>(AddBindings(services));

        public IBindingToSyntax<T> Rebind<T>()
        {
            Unbind(typeof(T));
            return Bind<T>();
        }

        private BindingConfiguration AddBindings(params Type[] services)
        {
            if (services == null || services.Length == 0) throw new ArgumentException("At least one service must be bound.", nameof(services));
            var configuration = new BindingConfiguration();
            foreach (var service in services.Distinct())
            {
                AddBinding(new Binding(service, configuration));
            }
            return configuration;
        }
    }

    internal sealed class BindingBuilder<T> : IBindingToSyntax<T>
    {
        private readonly BindingConfiguration _configuration;

        public BindingBuilder(BindingConfiguration configuration)
        {
            _configuration = configuration;
        }

        public IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T
        {
            _configuration.ImplementationType = typeof(TImplementation);
            return new BindingConfigurationBuilder<TImplementation>(_configuration);
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation)
        {
            _configuration.ImplementationType = implementation;
            return new BindingConfigurationBuilder<T>(_configuration);
        }

        /// <summary>Builds the bound service itself (for Bind(type), the type given).</summary>
        public IBindingWhenInNamedWithOrOnSyntax<T> ToSelf() => To((Type)null);

        public IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToConstant<TImplementation>(TImplementation value) where TImplementation : T
        {
            _configuration.Method = context => value;
            // A constant is one object, whatever scope the caller names afterwards.
            _configuration.Scope = ScopeKind.Singleton;
            return new BindingConfigurationBuilder<TImplementation>(_configuration);
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method)
        {
            _configuration.Method = context => method(context);
            return new BindingConfigurationBuilder<T>(_configuration);
        }

        public IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T
        {
            _configuration.Method = context => method(context);
            return new BindingConfigurationBuilder<TImplementation>(_configuration);
        }
    }

    internal sealed class BindingBuilder<T1, T2, T3, T4> : IBindingToSyntax<T1, T2>, IBindingToSyntax<T1, T2, T3>, IBindingToSyntax<T1, T2, T3, T4>
    {
        private readonly BindingConfiguration _configuration;

        public BindingBuilder(BindingConfiguration configuration)
        {
            _configuration = configuration;
        }

        private IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>(Type implementation)
        {
            _configuration.ImplementationType = implementation;
            return new BindingConfigurationBuilder<TImplementation>(_configuration);
        }

        private IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToMethod<TImplementation>(Func<IContext, object> method)
        {
            _configuration.Method = method;
            return new BindingConfigurationBuilder<TImplementation>(_configuration);
        }

        IBindingWhenInNamedWithOrOnSyntax<TImplementation> IBindingToSyntax<T1, T2>.To<TImplementation>() => To<TImplementation>(typeof(TImplementation));
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> IBindingToSyntax<T1, T2, T3>.To<TImplementation>() => To<TImplementation>(typeof(TImplementation));
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> IBindingToSyntax<T1, T2, T3, T4>.To<TImplementation>() => To<TImplementation>(typeof(TImplementation));
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> IBindingToSyntax<T1, T2>.ToMethod<TImplementation>(Func<IContext, TImplementation> method) => ToMethod<TImplementation>(c => method(c));
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> IBindingToSyntax<T1, T2, T3>.ToMethod<TImplementation>(Func<IContext, TImplementation> method) => ToMethod<TImplementation>(c => method(c));
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> IBindingToSyntax<T1, T2, T3, T4>.ToMethod<TImplementation>(Func<IContext, TImplementation> method) => ToMethod<TImplementation>(c => method(c));
    }

    internal sealed class BindingConfigurationBuilder<T> : IBindingWhenInNamedWithOrOnSyntax<T>
    {
        private readonly BindingConfiguration _configuration;

        public BindingConfigurationBuilder(BindingConfiguration configuration)
        {
            _configuration = configuration;
        }

        private IBindingNamedWithOrOnSyntax<T> In(ScopeKind scope, Func<IContext, object> callback = null)
        {
            _configuration.Scope = scope;
            _configuration.ScopeCallback = callback;
            return this;
        }

        public IBindingNamedWithOrOnSyntax<T> InSingletonScope() => In(ScopeKind.Singleton);
        public IBindingNamedWithOrOnSyntax<T> InTransientScope() => In(ScopeKind.Transient);
        public IBindingNamedWithOrOnSyntax<T> InThreadScope() => In(ScopeKind.Thread);
        public IBindingNamedWithOrOnSyntax<T> InScope(Func<IContext, object> scope) => In(ScopeKind.Custom, scope);

        public IBindingWithOrOnSyntax<T> Named(string name)
        {
            _configuration.Metadata.Name = name;
            return this;
        }

        public IBindingWithOrOnSyntax<T> WithConstructorArgument(string name, object value)
        {
            _configuration.Parameters.Add(new ConstructorArgument(name, value));
            return this;
        }

        public IBindingWithOrOnSyntax<T> WithConstructorArgument(string name, Func<IContext, object> callback)
        {
            _configuration.Parameters.Add(new ConstructorArgument(name, callback));
            return this;
        }

        public IBindingWithOrOnSyntax<T> WithConstructorArgument<TValue>(TValue value)
        {
            _configuration.Parameters.Add(new TypeMatchingConstructorArgument(typeof(TValue), value));
            return this;
        }
    }
}

// Stand-in for the Ninject package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Ninject.Activation;
using Ninject.Parameters;
using System.Collections.Generic;

namespace Ninject.Planning.Bindings
{
    /// <summary>What a request's constraint looks at: the binding's name.</summary>
    public interface IBindingMetadata
    {
        string Name { get; set; }
    }

    public class BindingMetadata : IBindingMetadata
    {
        public string Name { get; set; }
    }

    /// <summary>One service bound in a kernel.</summary>
    public interface IBinding
    {
        Type Service { get; }
        IBindingMetadata Metadata { get; }
    }

    internal enum ScopeKind { Transient, Singleton, Thread, Custom }

    /// <summary>
    /// What one Bind call sets up; a Bind of several services shares one configuration, so they
    /// share one instance per scope.
    /// </summary>
    internal sealed class BindingConfiguration
    {
        private readonly object _lock = new object();
        private object _singleton;
        private bool _hasSingleton;
        private readonly ConditionalWeakTable<object, object> _scopedInstances = new ConditionalWeakTable<object, object>();
        private readonly ConditionalWeakTable<Thread, object> _threadInstances = new ConditionalWeakTable<Thread, object>();

        public BindingMetadata Metadata { get; } = new BindingMetadata();
        public Type ImplementationType { get; set; }
        public Func<IContext, object> Method { get; set; }
        public ScopeKind Scope { get; set; }
        public Func<IContext, object> ScopeCallback { get; set; }
        public List<ConstructorArgument> Parameters { get; } = new List<ConstructorArgument>();
        public bool IsImplicit { get; set; }

        public object GetOrCreate(IContext context, Func<object> create)
        {
            switch (Scope)
            {
                case ScopeKind.Singleton:
                    lock (_lock)
                    {
                        if (!_hasSingleton)
                        {
                            _singleton = create();
                            _hasSingleton = true;
                        }
                        return _singleton;
                    }
                case ScopeKind.Thread:
                    lock (_lock)
                    {
                        if (_threadInstances.TryGetValue(Thread.CurrentThread, out var perThread)) return perThread;
                        var created = create();
                        _threadInstances.Add(Thread.CurrentThread, created);
                        return created;
                    }
                case ScopeKind.Custom:
                    var scope = ScopeCallback(context);
                    // A null scope object means no caching, as for a transient binding.
                    if (scope == null) return create();
                    lock (_lock)
                    {
                        if (_scopedInstances.TryGetValue(scope, out var scoped)) return scoped;
                        var created = create();
                        _scopedInstances.Add(scope, created);
                        return created;
                    }
                default:
                    return create();
            }
        }
    }

    internal sealed class Binding : IBinding
    {
        public Binding(Type service, BindingConfiguration configuration)
        {
            Service = service;
            Configuration = configuration;
        }

        public Type Service { get; }
        public BindingConfiguration Configuration { get; }
        public IBindingMetadata Metadata => Configuration.Metadata;
    }
}

namespace Ninject.Planning.Bindings.Resolvers
{
    /// <summary>
    /// Gives a binding for a service that has none; the kernel's own resolver binds an unbound
    /// concrete class to itself.
    /// </summary>
    public interface IMissingBindingResolver
    {
        IEnumerable<IBinding> Resolve(IRequest request);
    }

    internal sealed class SelfBindingResolver : IMissingBindingResolver
    {
        public IEnumerable<IBinding> Resolve(IRequest request)
        {
            var service = request.Service;
            if (!IsSelfBindable(service)) yield break;
            yield return new Binding(service, new BindingConfiguration { ImplementationType = service, IsImplicit = true });
        }

        internal static bool IsSelfBindable(Type service)
        {
            return service.IsClass && !service.IsAbstract && service != typeof(string)
                   && !service.ContainsGenericParameters && !typeof(Delegate).IsAssignableFrom(service)
                   && service.GetConstructors().Length > 0;
        }
    }
}

// Stand-in for the Ninject package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Planning.Bindings;
using Ninject.Planning.Bindings.Resolvers;
using Ninject.Planning.Targets;
using Ninject.Syntax;

namespace Ninject
{
    /// <summary>Thrown when a service cannot be resolved or built.</summary>
    public class ActivationException : Exception
    {
        public ActivationException() { }
        public ActivationException(string message) : base(message) { }
        public ActivationException(string message, Exception innerException) : base(message, innerException) { }
    }

    public interface IKernel : IResolutionRoot, IBindingRoot
    {
        IEnumerable<IBinding> GetBindings(Type service);
        void Load(IEnumerable<INinjectModule> modules);
        void Load(IEnumerable<Assembly> assemblies);
        bool HasModule(string name);
        IEnumerable<INinjectModule> GetModules();
    }

    /// <summary>
    /// Holds the bindings and builds objects by constructor injection. Singletons live in the
    /// binding; an unbound concrete class is bound to itself on first request.
    /// </summary>
    public abstract class KernelBase : BindingRoot, IKernel
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, List<IBinding>> _bindings = new Dictionary<Type, List<IBinding>>();
        private readonly Dictionary<Type, List<IBinding>> _implicitBindings = new Dictionary<Type, List<IBinding>>();
        private readonly List<INinjectModule> _modules = new List<INinjectModule>();
        private readonly IMissingBindingResolver _missingBindingResolver = new SelfBindingResolver();

        [ThreadStatic] private static HashSet<BindingConfiguration> _underConstruction;

        protected KernelBase(params INinjectModule[] modules)
        {
            AddBinding(new Binding(typeof(IKernel), new BindingConfiguration { Method = context => this, Scope = ScopeKind.Singleton }));
            AddBinding(new Binding(typeof(IResolutionRoot), new BindingConfiguration { Method = context => this, Scope = ScopeKind.Singleton }));
            Load(modules);
        }

        #region Bindings

        public override void AddBinding(IBinding binding)
        {
            lock (_lock)
            {
                if (!_bindings.TryGetValue(binding.Service, out var list)) _bindings[binding.Service] = list = new List<IBinding>();
                list.Add(binding);
            }
        }

        public override void RemoveBinding(IBinding binding)
        {
            lock (_lock)
            {
                if (_bindings.TryGetValue(binding.Service, out var list)) list.Remove(binding);
            }
        }

        public override void Unbind(Type service)
        {
            lock (_lock)
            {
                _bindings.Remove(service);
            }
        }

        public IEnumerable<IBinding> GetBindings(Type service)
        {
            lock (_lock)
            {
                // Lists only the bindings stored under exactly this type. Real Ninject's
                // GetBindings also goes through its binding resolvers, so it reports an open
                // generic binding for a closed service. Here a closed generic service shows
                // nothing until a resolution or CanResolve call has stored a closed copy through
                // ExplicitBindingsUnlocked.
                return _bindings.TryGetValue(service, out var list) ? list.ToArray() : new IBinding[0];
            }
        }

        /// <summary>The explicit bindings of a service, closing an open generic binding if need be.</summary>
        private IList<IBinding> ExplicitBindings(Type service)
        {
            lock (_lock)
            {
                return ExplicitBindingsUnlocked(service);
            }
        }

        private IList<IBinding> ExplicitBindingsUnlocked(Type service)
        {
            var bindings = GetBindings(service).ToList();
            if (bindings.Count == 0 && service.IsGenericType && !service.IsGenericTypeDefinition)
            {
                foreach (Binding open in GetBindings(service.GetGenericTypeDefinition()))
                {
                    var configuration = open.Configuration;
                    var closed = new BindingConfiguration
                    {
                        ImplementationType = configuration.ImplementationType != null && configuration.ImplementationType.IsGenericTypeDefinition
                            ? configuration.ImplementationType.MakeGenericType(service.GetGenericArguments())
                            : configuration.ImplementationType,
                        Method = configuration.Method,
                        Scope = configuration.Scope,
                        ScopeCallback = configuration.ScopeCallback
                    };
                    closed.Metadata.Name = configuration.Metadata.Name;
                    closed.Parameters.AddRange(configuration.Parameters);
                    var binding = new Binding(service, closed);
                    AddBinding(binding);
                    bindings.Add(binding);
                }
            }
            return bindings;
        }

        private IList<IBinding> ImplicitBindings(IRequest request)
        {
            lock (_lock)
            {
                if (!_implicitBindings.TryGetValue(request.Service, out var list))
                {
                    _implicitBindings[request.Service] = list = _missingBindingResolver.Resolve(request).ToList();
                }
                return list;
            }
        }

        private static IList<IBinding> Satisfying(IEnumerable<IBinding> bindings, IRequest request)
        {
            return bindings.Where(b => request.Constraint == null || request.Constraint(b.Metadata)).ToList();
        }

        /// <summary>
        /// The bindings that answer a request: the explicit ones, else the self binding of an
        /// unbound concrete class.
        /// </summary>
        protected IList<IBinding> GetSatisfiedBindings(IRequest request)
        {
            var bindings = Satisfying(ExplicitBindings(request.Service), request);
            if (bindings.Count > 0) return bindings;
            return GetImplicitBindings(request);
        }

        protected IList<IBinding> GetExplicitBindings(IRequest request) => Satisfying(ExplicitBindings(request.Service), request);

        protected IList<IBinding> GetImplicitBindings(IRequest request) => Satisfying(ImplicitBindings(request), request);

        #endregion

        #region Modules

        public void Load(IEnumerable<INinjectModule> modules)
        {
            foreach (var module in modules)
            {
                lock (_lock)
                {
                    // Modules are added whatever their name, so loading one twice runs its Load
                    // twice and lists it twice in GetModules. Real Ninject instead throws a
                    // NotSupportedException for a second module of the same name, or for a null or
                    // empty name.
                    _modules.Add(module);
                }
                module.OnLoad(this);
            }
        }

        /// <summary>Loads every module class of each assembly, in the order the assembly lists them.</summary>
        public void Load(IEnumerable<Assembly> assemblies)
        {
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    // Types that cannot load here (a platform-only dependency) are skipped.
                    types = e.Types.Where(t => t != null).ToArray();
                }
                var modules = types
                    .Where(t => typeof(INinjectModule).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                                && t.GetConstructor(Type.EmptyTypes) != null)
                    .Select(t => (INinjectModule)Activator.CreateInstance(t))
                    .ToList();
                Load(modules);
            }
        }

        public bool HasModule(string name)
        {
            lock (_lock)
            {
                return _modules.Any(m => m.Name == name);
            }
        }

        public IEnumerable<INinjectModule> GetModules()
        {
            lock (_lock)
            {
                return _modules.ToArray();
            }
        }

        #endregion

        #region Resolution

        public IRequest CreateRequest(Type service, Func<IBindingMetadata, bool> constraint, IEnumerable<IParameter> parameters, bool isOptional, bool isUnique)
        {
            return new Request(service, constraint, parameters, null, null, isOptional, isUnique);
        }

        public virtual bool CanResolve(IRequest request)
        {
            return GetSatisfiedBindings(request).Count > 0;
        }

        public virtual IEnumerable<object> Resolve(IRequest request)
        {
            var bindings = GetSatisfiedBindings(request);
            if (request.IsUnique)
            {
                // A request without a name or constraint leaves the named bindings out when an
                // unnamed one exists.
                if (bindings.Count > 1 && request.Constraint == null && bindings.Any(b => b.Metadata.Name == null))
                {
                    bindings = bindings.Where(b => b.Metadata.Name == null).ToList();
                }
                if (bindings.Count == 0)
                {
                    if (request.IsOptional) return new object[0];
                    throw new ActivationException($"Error activating {Describe(request.Service)}: no matching bindings are available, and the type is not self-bindable.{DescribePath(request)}");
                }
                if (bindings.Count > 1)
                {
                    if (request.IsOptional) return new object[0];
                    throw new ActivationException($"Error activating {Describe(request.Service)}: more than one matching bindings are available ({string.Join(", ", bindings.Select(b => b.Metadata.Name ?? "unnamed"))}).{DescribePath(request)}");
                }
                return new[] { Activate(request, (Binding)bindings[0]) };
            }
            // As Ninject's, GetAll's instances are activated as the sequence is enumerated.
            return bindings.Select(b => Activate(request, (Binding)b));
        }

        private object Activate(IRequest request, Binding binding)
        {
            var context = new Context(this, request, binding);
            var configuration = binding.Configuration;
            return configuration.GetOrCreate(context, () =>
            {
                var underConstruction = _underConstruction ?? (_underConstruction = new HashSet<BindingConfiguration>());
                if (!underConstruction.Add(configuration))
                {
                    throw new ActivationException($"Error activating {Describe(request.Service)}: a cyclical dependency was detected.{DescribePath(request)}");
                }
                try
                {
                    if (configuration.Method != null) return configuration.Method(context);
                    return Construct(context, configuration.ImplementationType ?? binding.Service, configuration.Parameters);
                }
                finally
                {
                    underConstruction.Remove(configuration);
                }
            });
        }

        /// <summary>
        /// Builds the implementation through the public constructor with the most parameters that
        /// can all be filled; when none can, the longest one, which then reports what is missing.
        /// </summary>
        private object Construct(IContext context, Type implementation, IList<ConstructorArgument> bindingParameters)
        {
            var arguments = context.Request.Parameters.OfType<ConstructorArgument>().Concat(bindingParameters).ToList();
            var constructors = implementation.GetConstructors().OrderByDescending(c => c.GetParameters().Length).ToList();
            if (constructors.Count == 0)
            {
                throw new ActivationException($"Error activating {Describe(implementation)}: it has no public constructor.{DescribePath(context.Request)}");
            }
            // Constructors are ranked only by parameter count and whether every parameter can be
            // filled. Real Ninject's scorer puts a constructor marked [Inject] ahead of all
            // others, which this stub ignores. Where two equally long constructors can both be
            // filled, this takes the one GetConstructors lists first, where real Ninject throws an
            // ActivationException for the ambiguity.
            var constructor = constructors.FirstOrDefault(c => c.GetParameters().All(p => CanFill(context, p, arguments))) ?? constructors[0];
            var values = constructor.GetParameters().Select(p => Fill(context, p, arguments)).ToArray();
            try
            {
                // Only constructor injection happens here. Real Ninject also fills [Inject]-marked
                // properties and methods after construction and runs activation actions; this stub
                // does none of that.
                return constructor.Invoke(values);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private bool CanFill(IContext context, ParameterInfo parameter, IList<ConstructorArgument> arguments)
        {
            var target = new ParameterTarget(parameter);
            if (arguments.Any(a => a.AppliesTo(target))) return true;
            if (ElementTypeOfList(parameter.ParameterType) != null) return true;
            return CanResolve(ChildRequest(context, target, true)) || parameter.HasDefaultValue;
        }

        private object Fill(IContext context, ParameterInfo parameter, IList<ConstructorArgument> arguments)
        {
            var target = new ParameterTarget(parameter);
            var argument = arguments.FirstOrDefault(a => a.AppliesTo(target));
            if (argument != null) return argument.GetValue(context, target);

            var elementType = ElementTypeOfList(parameter.ParameterType);
            if (elementType != null)
            {
                var request = new Request(elementType, null, null, context.Request, target, true, false);
                var items = Resolve(request).ToList();
                var array = Array.CreateInstance(elementType, items.Count);
                for (var i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                if (parameter.ParameterType.IsArray || parameter.ParameterType.IsInterface) return array;
                return Activator.CreateInstance(parameter.ParameterType, array);
            }

            var childRequest = ChildRequest(context, target, parameter.HasDefaultValue);
            var resolved = Resolve(childRequest).ToList();
            return resolved.Count > 0 ? resolved[0] : parameter.DefaultValue;
        }

        private static IRequest ChildRequest(IContext context, ITarget target, bool isOptional)
        {
            return new Request(target.Type, null, null, context.Request, target, isOptional, true);
        }

        /// <summary>The element type of an IEnumerable&lt;T&gt;, ICollection&lt;T&gt;, IList&lt;T&gt;, List&lt;T&gt; or T[] parameter.</summary>
        private static Type ElementTypeOfList(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            if (!type.IsGenericType) return null;
            var definition = type.GetGenericTypeDefinition();
            if (definition == typeof(IEnumerable<>) || definition == typeof(ICollection<>) || definition == typeof(IList<>)
                || definition == typeof(IReadOnlyCollection<>) || definition == typeof(IReadOnlyList<>) || definition == typeof(List<>))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        private static string Describe(Type type)
        {
            if (!type.IsGenericType) return type.FullName ?? type.Name;
            var name = type.GetGenericTypeDefinition().FullName ?? type.Name;
            return name.Substring(0, name.IndexOf('`')) + "<" + string.Join(", ", type.GetGenericArguments().Select(Describe)) + ">";
        }

        private static string DescribePath(IRequest request)
        {
            var steps = new List<string>();
            for (var current = request; current != null; current = current.ParentRequest)
            {
                steps.Add(current.Target != null ? $"parameter {current.Target.Name} ({Describe(current.Service)})" : $"request for {Describe(current.Service)}");
            }
            return steps.Count > 1 ? " Path: " + string.Join(" <- ", steps) + "." : "";
        }

        #endregion
    }

    public class StandardKernel : KernelBase
    {
        /// <summary>
        /// Takes no INinjectSettings and loads no extensions. Real Ninject's StandardKernel also
        /// binds its own components and, by default, loads extension modules found in assemblies
        /// beside the application.
        /// </summary>
        public StandardKernel(params INinjectModule[] modules) : base(modules)
        {
        }
    }

    /// <summary>Loads modules into a kernel.</summary>
    public static class ModuleLoadExtensions
    {
        public static void Load(this IKernel kernel, params INinjectModule[] modules) => kernel.Load((IEnumerable<INinjectModule>)modules);

        public static void Load(this IKernel kernel, params Assembly[] assemblies) => kernel.Load((IEnumerable<Assembly>)assemblies);
    }
}

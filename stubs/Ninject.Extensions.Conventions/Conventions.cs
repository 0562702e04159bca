// Stand-in for the Ninject.Extensions.Conventions package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Ninject.Extensions.Conventions.BindingGenerators;
using Ninject.Syntax;

namespace Ninject.Extensions.Conventions.BindingGenerators
{
    /// <summary>Makes the bindings of one selected type.</summary>
    public interface IBindingGenerator
    {
        IEnumerable<IBindingWhenInNamedWithOrOnSyntax<object>> CreateBindings(Type type, IBindingRoot bindingRoot);
    }
}

namespace Ninject.Extensions.Conventions
{
    /// <summary>kernel.Bind(x => x.From...().Select(...).BindWith(generator)).</summary>
    public static class ExtensionsForIBindingRoot
    {
        public static void Bind(this IBindingRoot bindingRoot, Action<IFromSyntax> configure)
        {
            configure(new ConventionSyntax(bindingRoot));
        }
    }

    public interface IFromSyntax
    {
        /// <summary>Takes the types of the assembly whose code makes this call.</summary>
        ISelectSyntax FromThisAssembly();
    }

    public interface ISelectSyntax
    {
        /// <summary>Keeps the concrete classes that the filter accepts.</summary>
        IBindSyntax Select(Func<Type, bool> filter);
    }

    public interface IBindSyntax
    {
        /// <summary>Hands each kept class to the generator, which binds it.</summary>
        void BindWith(IBindingGenerator generator);
    }

    internal sealed class ConventionSyntax : IFromSyntax, ISelectSyntax, IBindSyntax
    {
        private readonly IBindingRoot _bindingRoot;
        private IEnumerable<Type> _types = Enumerable.Empty<Type>();

        public ConventionSyntax(IBindingRoot bindingRoot)
        {
            _bindingRoot = bindingRoot;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISelectSyntax FromThisAssembly()
        {
            var assembly = Assembly.GetCallingAssembly();
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            _types = types.Where(t => t.IsClass && !t.IsAbstract).ToList();
            return this;
        }

        public IBindSyntax Select(Func<Type, bool> filter)
        {
            _types = _types.Where(filter).ToList();
            return this;
        }

        public void BindWith(IBindingGenerator generator)
        {
            foreach (var type in _types)
            {
                // The generator's bindings are made as it is enumerated.
                generator.CreateBindings(type, _bindingRoot).ToList();
            }
        }
    }
}

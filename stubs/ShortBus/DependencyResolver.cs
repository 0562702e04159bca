// Stand-in for the ShortBus package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;

namespace ShortBus
{
    /// <summary>Where the mediator finds its handlers and interceptors.</summary>
    public interface IDependencyResolver
    {
        object GetInstance(Type type);
        IEnumerable<T> GetInstances<T>();
    }

    /// <summary>The resolver the application sets once at start-up, for code that has none injected.</summary>
    public static class DependencyResolver
    {
        public static IDependencyResolver Current { get; private set; }

        public static void SetResolver(IDependencyResolver resolver)
        {
            Current = resolver;
        }
    }
}

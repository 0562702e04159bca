// Stand-in for the Ninject.Web.Mvc package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Ninject.Syntax;

namespace Ninject.Web.Mvc.FilterBindingSyntax
{
    /// <summary>A global filter bound in the kernel: its type, scope and order.</summary>
    public sealed class FilterBinding
    {
        public FilterBinding(Type filterType, FilterScope scope, int? order)
        {
            FilterType = filterType;
            Scope = scope;
            Order = order;
        }

        public Type FilterType { get; }
        public FilterScope Scope { get; }
        public int? Order { get; }
    }

    public static class BindingRootExtensions
    {
        /// <summary>
        /// Binds a filter that applies to every action, built from the kernel each time MVC asks
        /// for filters. NinjectFilterProvider hands it to MVC.
        /// </summary>
        public static void BindFilter<T>(this IBindingRoot bindingRoot, FilterScope scope, int? order)
        {
            bindingRoot.Bind<FilterBinding>().ToConstant(new FilterBinding(typeof(T), scope, order));
        }
    }
}

namespace Ninject.Web.Mvc
{
    using Ninject.Web.Mvc.FilterBindingSyntax;

    /// <summary>Gives MVC the filters bound with BindFilter; added to FilterProviders.Providers at start-up.</summary>
    public class NinjectFilterProvider : IFilterProvider
    {
        private readonly IKernel _kernel;

        public NinjectFilterProvider(IKernel kernel)
        {
            _kernel = kernel;
        }

        public IEnumerable<Filter> GetFilters(ControllerContext controllerContext, ActionDescriptor actionDescriptor)
        {
            // No filter bound: asking for all would self-bind the concrete FilterBinding.
            if (!_kernel.GetBindings(typeof(FilterBinding)).Any())
            {
                return new Filter[0];
            }

            return _kernel.GetAll<FilterBinding>()
                .Select(binding => new Filter(_kernel.Get(binding.FilterType), binding.Scope, binding.Order))
                .ToList();
        }
    }
}

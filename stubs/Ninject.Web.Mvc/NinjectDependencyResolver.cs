// Stand-in for the Ninject.Web.Mvc package, not served by any registry here: its MVC dependency resolver, so that
// DependencyResolver.Current (ResourceHelper) and MVC's controller activation resolve through the kernel.
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Ninject.Syntax;

namespace Ninject.Web.Mvc
{
    /// <summary>
    /// MVC dependency resolver over the kernel; set with DependencyResolver.SetResolver at start-up.
    /// An unbound service gives null (or nothing) so that MVC falls back on its own defaults.
    /// </summary>
    public class NinjectDependencyResolver : IDependencyResolver
    {
        private readonly IResolutionRoot _resolutionRoot;

        public NinjectDependencyResolver(IResolutionRoot resolutionRoot)
        {
            _resolutionRoot = resolutionRoot;
        }

        public object GetService(Type serviceType)
        {
            return _resolutionRoot.TryGet(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return _resolutionRoot.GetAll(serviceType);
        }
    }
}

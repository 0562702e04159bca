/*
 * Lets SignalR resolve services through the Ninject kernel, falling back to SignalR's default
 * resolver. A single service comes from the kernel when it can build one, otherwise from the
 * default; lists put the kernel's instances before the default ones.
 */
using System.Linq;
using Microsoft.AspNet.SignalR;
using Ninject;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    public class NinjectSignalrDependencyResolver : DefaultDependencyResolver
    {
        private readonly global::Ninject.IKernel _kernel;
        public NinjectSignalrDependencyResolver(global::Ninject.IKernel kernel)
        {
            _kernel = kernel;
        }

        public override object GetService(System.Type serviceType)
        {
            return _kernel.TryGet(serviceType) ?? base.GetService(serviceType);
        }

        public override System.Collections.Generic.IEnumerable<object> GetServices(System.Type serviceType)
        {
            return _kernel.GetAll(serviceType).Concat(base.GetServices(serviceType));
        }
    }
}

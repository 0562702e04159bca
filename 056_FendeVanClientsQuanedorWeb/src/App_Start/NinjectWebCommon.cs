using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Microsoft.AspNet.SignalR;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using Ninject.Web.Mvc;
using ShortBus;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject;

namespace FendeVan.Clients.Quanedor.Web.App_Start
{
    /// <summary>
    /// Builds the application's Ninject kernel once, at the start of the application, and hands it
    /// to MVC, ShortBus and SignalR.
    /// </summary>
    public static class NinjectWebCommon
    {
        private static readonly object _lock = new object();
        private static IKernel _kernel;

        /// <summary>
        /// Creates the kernel and sets the resolvers; a second call keeps the first kernel.
        /// </summary>
        public static void Start()
        {
            var kernel = GetKernel();

            System.Web.Mvc.DependencyResolver.SetResolver(new global::Ninject.Web.Mvc.NinjectDependencyResolver(kernel));
            FilterProviders.Providers.Add(new NinjectFilterProvider(kernel));
            ShortBus.DependencyResolver.SetResolver(kernel.Get<ShortBus.IDependencyResolver>());
            GlobalHost.DependencyResolver = new NinjectSignalrDependencyResolver(kernel);
        }

        /// <summary>
        /// The application's kernel, created on the first call.
        /// </summary>
        public static IKernel GetKernel()
        {
            lock (_lock)
            {
                if (_kernel == null)
                {
                    _kernel = CreateKernel();
                }
                return _kernel;
            }
        }

        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            // FendeVan.Core's convention bindings ask for this generator while its modules load.
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            RegisterServices(kernel);
            kernel.Load(Assembly.GetExecutingAssembly());
            FendeVantaticKernel.Kernel = kernel;
            return kernel;
        }

        /// <summary>
        /// The mediator (its resolver is FendeVan.Core's), and the IPA services beside the web's assembly (the modules
        /// of each VALVIVIO.IPA.Service assembly).
        /// </summary>
        private static void RegisterServices(IKernel kernel)
        {
            kernel.Bind<IMediator>().To<Mediator>().InSingletonScope();
            var bin = Path.GetDirectoryName(new Uri(typeof(NinjectWebCommon).Assembly.CodeBase).LocalPath);
            kernel.Load(Directory.GetFiles(bin, "VALVIVIO.IPA.Service.*.dll").Select(Assembly.LoadFrom));
        }
    }
}

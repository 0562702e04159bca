using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Microsoft.AspNet.SignalR;
using Ninject;
using Ninject.Modules;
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
            // The [Bind] attribute bindings first, then the core assembly's modules: where a module
            // binds a service the attributes also bind (under the same name), the module's stands.
            var coreAssembly = typeof(AttributeBindingModule).Assembly;
            kernel.Load(new AttributeBindingModule());
            var attributeBindings = coreAssembly.GetTypes().Where(t => t.GetCustomAttributes(typeof(FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions.BindAttribute), true).Any())
                .SelectMany(t => t.GetInterfaces().Select(i => i.IsGenericType ? i.GetGenericTypeDefinition() : i).Concat(t.GetInterfaces()).Concat(new[] { t }))
                .Distinct().SelectMany(kernel.GetBindings).ToList();
            kernel.Load(coreAssembly.GetTypes().Where(t => typeof(INinjectModule).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(AttributeBindingModule) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (INinjectModule)Activator.CreateInstance(t)));
            // 034's IPA policy product extension, built into the core's assembly, inherits the core's
            // [Bind] name "PolicyProduct", which AcordFactory asks when it reads a product: the
            // Quanedor site reads its products with it alone, one per product.
            foreach (var binding in kernel.GetBindings(typeof(IOLifEExtension)).Where(b => b.Metadata.Name == "PolicyProduct").ToList())
            {
                kernel.RemoveBinding(binding);
            }
            kernel.Bind<IOLifEExtension>().To<IPAPolicyProductOLifEExtension>().Named("PolicyProduct");
            // So too 014's IPAPolicyProductLimitator inherits the core's [Bind] name "PolicyProductLimitator"
            // (LimitatorFactory fails on two limitators of one type): the web's ValidationModule binds the one it uses.
            foreach (var binding in kernel.GetBindings(typeof(ILimitator)).Where(b => b.Metadata.Name == "PolicyProductLimitator").ToList())
            {
                kernel.RemoveBinding(binding);
            }
            RegisterServices(kernel);
            // The web's own HttpContextCurrentInformationService (CoreModuleWeb) stands for the core's.
            kernel.Unbind(typeof(FendeVan.Core.Repositories.Services.ICurrentInformationService));
            kernel.Load(Assembly.GetExecutingAssembly());
            foreach (var binding in attributeBindings.Where(b => kernel.GetBindings(b.Service).Any(m => m != b && !attributeBindings.Contains(m) && m.Metadata.Name == b.Metadata.Name)))
            {
                kernel.RemoveBinding(binding);
            }
            BindDefaultInterfaces(kernel);
            FendeVanStaticKernel.Kernel = kernel;
            return kernel;
        }

        /// <summary>
        /// The web's own assemblers, workflows and components that no module binds (IRepresentant,
        /// IAssembleurRequete, the search assemblers, ...) take the interface of their name (IName for
        /// Name), one instance each, as the modules bind their neighbours.
        /// </summary>
        private static void BindDefaultInterfaces(IKernel kernel)
        {
            foreach (var type in Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))
            {
                var service = type.GetInterfaces().FirstOrDefault(i => i.Name == "I" + type.Name && i.Assembly == type.Assembly);
                if (service != null && !kernel.GetBindings(service).Any())
                {
                    kernel.Bind(service).To(type).InSingletonScope();
                }
            }
        }

        /// <summary>
        /// The mediators (their resolver is FendeVan.Core's), and the IPA services beside the web's assembly (the modules
        /// of each VALVIVIO.IPA.Service assembly); the calculation services' own kernel.
        /// </summary>
        private static void RegisterServices(IKernel kernel)
        {
            kernel.Bind<IMediator>().To<Mediator>().InSingletonScope();
            // The core's mediator, which the core's handlers take (UpdateInsuredCommandHandler...); the
            // notifications it holds when asked are those of the request.
            kernel.Bind<FendeVan.Core.Infrastructure.ShortBus.IFendeVanMediator>().To<FendeVan.Core.Infrastructure.ShortBus.FendeVanMediator>().InSingletonScope();
            kernel.Bind<FendeVan.Core.Infrastructure.ShortBus.INotificationRepository>().To<FendeVan.Core.Infrastructure.ShortBus.InMemoryNotificationRepository>().InScope(context => System.Web.HttpContext.Current);
            var bin = Path.GetDirectoryName(new Uri(typeof(NinjectWebCommon).Assembly.CodeBase).LocalPath);
            kernel.Load(Directory.GetFiles(bin, "VALVIVIO.IPA.Service.*.dll").Select(Assembly.LoadFrom));
            // The calculation services resolve their components from a kernel of their own
            // (InjectionKernel), which CalculIllustrationServer's factory reads: filled once here.
            VALVIVIO.IPA.Service.Calcul.Infrastructure.InjectionDependences.Initialiser();
        }
    }
}

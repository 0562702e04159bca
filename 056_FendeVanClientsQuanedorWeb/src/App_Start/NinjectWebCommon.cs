using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Illustration.Requests.Helpers;
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.AgentRoles.Queries.Helpers;
using FendeVan.Core.Workflows.Agents.Commands;
using FendeVan.Core.Workflows.Agents.Queries;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers;
using FendeVan.Core.Workflows.Permissions.Helpers;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using FendeVan.Core.Workflows.Reports.Helpers;
using FendeVan.Core.Workflows.RolePermissions.Queries.Helpers;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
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
            // The web's HelperModule binds helpers that the core's [Bind]s bind too: the web's stand.
            foreach (var helper in new[] { typeof(IValidationHelper), typeof(IValidationResultHelper), typeof(IValidateCaseHelper), typeof(IAdjustmentHelper),
                typeof(IPortfolioAuthorizeHelper), typeof(IGenerateReportHelper), typeof(IReportFileHelper), typeof(IReportDataDocumentHelper),
                typeof(IPersistenceHelper), typeof(IPersistenceMappingHelper), typeof(IGuidHelper) })
            {
                kernel.Unbind(helper);
            }
            kernel.Load(Assembly.GetExecutingAssembly());
            BindDefaultInterfaces(kernel);
            BindCoreQueryHelpers(kernel);
            FendeVantaticKernel.Kernel = kernel;
            return kernel;
        }

        /// <summary>
        /// The web's own assemblers, workflows and components that no module binds (IRepresentant,
        /// IAssembleurRequete, the search assemblers, ...) take the interface of their name (IName for
        /// Name, the web's or the client layer's, as 014's IAssembleurRequeteServiceProtection), one
        /// instance each, as the modules bind their neighbours.
        /// </summary>
        private static void BindDefaultInterfaces(IKernel kernel)
        {
            foreach (var type in Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))
            {
                var service = type.GetInterfaces().FirstOrDefault(i => i.Name == "I" + type.Name);
                if (service != null && !kernel.GetBindings(service).Any())
                {
                    kernel.Bind(service).To(type).InSingletonScope();
                }
            }
        }

        /// <summary>
        /// The core's query helpers as 014's QueryHelperModule binds them, and the agent query the
        /// global filter sends as 014's QueryHandlerModule binds it, while those modules are not in
        /// the build (they await their client helpers and handlers); once in, they bind them. So too the
        /// guest agent that the guest sign-in creates, as the web's CommandHandlerModule binds it.
        /// </summary>
        private static void BindCoreQueryHelpers(IKernel kernel)
        {
            if (!kernel.GetBindings(typeof(IAsyncRequestHandler<CreateGuestAgentCommand, CreateAgentCommandResponse>)).Any())
            {
                kernel.Bind<IAsyncRequestHandler<CreateGuestAgentCommand, CreateAgentCommandResponse>>().To<CreateGuestAgentCommandHandler>().InSingletonScope().WithConstructorArgument("defaultRole", "Guest");
            }
            if (!kernel.GetBindings(typeof(IRequestHandler<AgentQuery, AgentQueryResponse>)).Any())
            {
                kernel.Bind<IAsyncRequestHandler<AgentQuery, AgentQueryResponse>, IRequestHandler<AgentQuery, AgentQueryResponse>>().To<AgentQueryHandler>().InSingletonScope();
            }
            if (kernel.GetBindings(typeof(IAgentQueryHelper)).Any())
            {
                return;
            }
            kernel.Bind<IRolePermissionsQueryHelper>().To<RolePermissionsQueryHelper>().InSingletonScope();
            kernel.Bind<IRolesQueryHelper>().To<RolesQueryHelper>().InSingletonScope();
            kernel.Bind<IAgentRolesQueryHelper>().To<AgentRolesQueryHelper>().InSingletonScope();
            kernel.Bind<IAgentQueryHelper>().To<AgentQueryHelper>().InSingletonScope();
            kernel.Bind<IRolesCachingHelper>().To<RolesCachingHelper>().InSingletonScope();
            kernel.Bind<IPermissionsQueryHelper>().To<PermissionsQueryHelper>().InSingletonScope();
            kernel.Bind<IPermissionsCachingHelper>().To<PermissionsCachingHelper>().InSingletonScope();
            kernel.Bind<IProductPermissionsCachingHelper>().To<ProductPermissionsCachingHelper>().InSingletonScope();
            kernel.Bind<IProductPermissionsQueryHelper>().To<ProductPermissionsQueryHelper>().InSingletonScope();
            kernel.Bind<IDesktopTokenQueryHelper>().To<DesktopTokenQueryHelpers>().InSingletonScope();
            kernel.Bind<IPortfolioQueryHelper>().To<PortfolioQueryHelper>().InSingletonScope();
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

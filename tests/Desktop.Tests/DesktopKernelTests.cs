/*
 * Builds the desktop Ninject kernel and checks that it resolves the services the start needs, the
 * synchronisation handlers, the named handlers, and the persistences by product group.
 * DesktopKernel is shared with the migration tests. It loads an explicit list of modules, then
 * every module of two assemblies, then the attribute bindings. It also installs the new kernel as
 * FendeVanStaticKernel.Kernel, so static lookups see whichever kernel was built last.
 */
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Persistence.Commands;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Desktop.CoreNew.BusinessWorkflow;
using FendeVan.Desktop.CoreNew.Helpers;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using FendeVan.Desktop.CoreNew.Providers.Settings;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using FendeVan.Engine.Library.Interface;
using FendeVan.Shared.Infrastructure.Ninject;
using Ninject;
using Ninject.Modules;
using ShortBus;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Ninject;
using VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler.Helpers;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The desktop's kernel, built as App.LoadNinject builds it from the modules of 016, 055 and 061
    /// (but 016's ViewModule, whose WPF windows do not load under Mono), resolves what AppHelper
    /// takes to start the desktop and the persistence the synchronisation copies portfolios with.
    /// </summary>
    public class DesktopKernelTests
    {
        [Fact]
        public void The_modules_of_the_desktop_load_together_and_resolve_what_the_start_takes()
        {
            // Each test gets a fresh kernel; only the static kernel is shared between tests.
            var kernel = DesktopKernel();

            // What AppHelper takes but the WPF classes (ComponentHelper's NotificationHelper, CommandLineProvider).
            Assert.IsType<UpdateHelper>(kernel.Get<IUpdateHelper>());
            // Ninject's Get throws when nothing can be activated, so these pass only if every
            // dependency of each service also resolves.
            Assert.NotNull(kernel.Get<IResourceTool>());
            Assert.NotNull(kernel.Get<ISettingsProvider>());
            Assert.NotNull(kernel.Get<IApplicationProvider>());
            Assert.NotNull(kernel.Get<IOutilValidationSignature>());
            Assert.NotNull(kernel.Get<IKnownFoldersHelper>());
            Assert.NotNull(kernel.Get<IConceptUpdateHelper>());
            Assert.NotNull(kernel.Get<IWebServerProvider>());
            Assert.NotNull(kernel.Get<IDatabaseProvider>());
            Assert.NotNull(kernel.Get<IIllustrationServer>());
            Assert.NotNull(kernel.Get<IConciergeConcept>());
            // The synchronisation handlers, whose helpers the core's [Bind] attributes bind.
            Assert.NotNull(kernel.Get<IAsyncRequestHandler<FendeVan.Core.Workflows.Synchronization.Commands.SyncSetPortfolioCommand, FendeVan.Core.Workflows.Synchronization.Commands.SyncSetPortfolioCommandResponse>>());
            Assert.NotNull(kernel.Get<IAsyncRequestHandler<FendeVan.Core.Workflows.Synchronization.Commands.SyncValidatePortfolioCommand, FendeVan.Core.Workflows.Synchronization.Commands.SyncValidatePortfolioCommandResponse>>());

            // IsType checks the exact class, so a subclass bound here would fail.
            Assert.IsType<FendeVan.Core.Engines.Validation.ValidatorFactory>(kernel.Get<FendeVan.Core.Engines.Validation.IFendeVanValidatorFactory>());
            // This configuration is requested under the binding name PersistenceAutoMapper.
            Assert.IsType<FendeVan.Clients.Quanedor.Core.Infrastructure.AutoMapper.PersistenceWorkflowAutoMapperConfiguration>(
                kernel.Get<FendeVan.Core.Infrastructure.AutoMapper.IAutoMapperConfiguration>("PersistenceAutoMapper"));

            // The Quanedor handlers are the unnamed ones, the TalbeRio ones answer to their name.
            Assert.IsType<FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands.DeletePolicyCommandHandler>(
                kernel.Get<IAsyncRequestHandler<DeletePolicyCommand, DeletePolicyCommandResponse>>());
            // The binding name is the product group's enum name, so the group selects the handler.
            Assert.IsType<FendeVan.Core.Workflows.Persistence.Commands.TalbeRio.NewPolicyFromExistingPolicyCommandHandler>(
                kernel.Get<IAsyncRequestHandler<NewPolicyFromExistingPolicyCommand, NewPolicyFromExistingPolicyCommandResponse>>(PolicyProductGroupCode.TalbeRio.ToString()));
            // The policy persistences stand in the persistence child kernel, found by product group
            // when nothing is bound for the policy's product code.
            Assert.IsType<FendeVan.Clients.Quanedor.Core.Engines.Persistence.PortfolioPersistence>(kernel.Get<IPortfolioPersistence>());
            // The factory is resolved from the main kernel and resolves the persistences for a
            // product code and group.
            var persistenceFactory = kernel.Get<IPersistenceFactory>();
            // The same product code 1037400017 gives the Quanedor persistence under the IPA group
            // and the TalbeRio persistence under TalbeRio, so the group decides here.
            Assert.IsType<FendeVan.Clients.Quanedor.Core.Engines.Persistence.PolicyPersistence>(
                persistenceFactory.GetInstance<IPolicyPersistence>("1037400017", PolicyProductGroupCode.IPA));
            Assert.IsType<FendeVan.Core.Engines.Persistence.TalbeRio.PolicyPersistence>(
                persistenceFactory.GetInstance<IPolicyPersistence>("1037400017", PolicyProductGroupCode.TalbeRio));
        }

        /// <summary>
        /// Internal so that DatabaseMigrationProviderTests can build the same kernel for its
        /// migrator.
        /// </summary>
        internal static IKernel DesktopKernel()
        {
            var kernel = new StandardKernel();
            // These modules are created directly rather than found by scanning, so a module left
            // out of this list is never loaded.
            kernel.Load(new INinjectModule[]
            {
                new AutoMapperConfigurationModule(), new CommandHelperModule(), new CommandModule(), new CommandPersistenceHandlerModule(),
                new CoreModule(), new DbContextModule(), new HandlerModule(), new HelperModule(), new NotificationModule(),
                new PersistenceModule(), new ProviderModule(), new QueryHelperModule(), new QueryModule(), new ToolModule(), new ValidationModule(), new ViewModelModule()
            });
            // Load(Assembly) loads every Ninject module found in that assembly.
            kernel.Load(typeof(VALVIVIO.IPA.UpdateConcept.Injection.NinjectModule).Assembly);
            kernel.Load(typeof(FendeVan.Desktop.CoreNew.Infrastructure.Ninject.CoreModule).Assembly);
            // Runs after all modules are loaded, so the attribute bindings are added to a kernel
            // that already holds the module bindings.
            CoreModule.LoadAttributeBindings(kernel);
            // This is replaced on every call, so code resolving through the static kernel uses the
            // last kernel built.
            FendeVanStaticKernel.Kernel = kernel;
            return kernel;
        }
    }
}

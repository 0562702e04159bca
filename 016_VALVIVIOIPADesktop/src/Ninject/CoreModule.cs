/*
 * Registers the application's core services with Ninject as singletons. LoadAttributeBindings then
 * merges in the [Bind]-attributed bindings of the assembly that holds AttributeBindingModule, so
 * that any module binding for the same service and name is the one that survives. Load is the
 * usual module entry point, while LoadAttributeBindings is a separate static call made on the
 * kernel.
 */
using System.Linq;
using System.Resources;
using VALVIVIO.IPA.Desktop.Constants;
using VALVIVIO.IPA.Service.Calcul.Engines.IIllustrationServer;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using FendeVan.Desktop.CoreNew.Providers.Settings;
using FendeVan.Desktop.CoreNew.Servers.LocalWebServer;
using FendeVan.Engine.Library.Interface;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using global::Ninject;
using global::Ninject.Extensions.Conventions.BindingGenerators;
using ShortBus;
using ShortBus.Ninject;
using VALVIVIO.IPA.Desktop.Providers.Settings;

namespace VALVIVIO.IPA.Desktop.Ninject
{
    /// <summary>
    /// The core module holds all the common injection of the application
    /// </summary>
    public class CoreModule : global::Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            Bind<IMediator>().To<Mediator>().InSingletonScope();
            Bind<IPolicySpecificMediatorHelper>().To<PolicySpecificMediatorHelper>().InSingletonScope();
            Bind<IDependencyResolver>().To<NinjectDependencyResolver>().InSingletonScope(); // ShortBus needs this one        
            Bind<IIllustrationServer>().To<CalculIllustrationServer>().InSingletonScope();
            Bind<ICurrentInformationService>().To<DesktopContextCurrentInformationService>().InSingletonScope();
            // The persistence factory (PersistenceModule) resolves through it; the web binds it by the Core's [Bind].
            Bind<FendeVan.Shared.Infrastructure.Ninject.IFendeVanKernel>().To<FendeVan.Core.Infrastructure.Ninject.FendeVanKernel>().InSingletonScope();
            // The core's contexts stamp the dates of what they save with it (the migrations' seeds
            // among them); the web binds it by the Core's [Bind].
            Bind<IDateTimeHelper>().To<DateTimeHelper>().InSingletonScope();
            Bind<IPolicyProductManagerFactory>().To<PolicyProductManagerFactory>().InSingletonScope();
            Bind<IMediatorRepository>().To<MediatorRepository>().InSingletonScope();
            Bind<IWebServer>().To<WebServerIisExpress>().InSingletonScope();
            // Resolves to the application's generated resource manager, so injected consumers read
            // the same resources as Properties.Resources.
            Bind<ResourceManager>().ToMethod(ctx => Properties.Resources.ResourceManager).InSingletonScope();
            Bind<ISettingsProvider>().To<SettingsProvider>().InSingletonScope();
        }

        /// <summary>
        /// The core's [Bind] attribute bindings (the synchronisation handlers' helpers among them),
        /// as the site's NinjectWebCommon loads them: where a module binds a service the attributes
        /// also bind (under the same name), the module's binding stands. Loaded after the modules,
        /// some of which resolve their services while they load.
        /// </summary>
        public static void LoadAttributeBindings(IKernel kernel)
        {
            // Collects every type in that assembly carrying BindAttribute, inherited attributes
            // included. For each one it takes its interfaces in both closed and open generic form
            // plus the type itself, removing duplicates; these are the services the attribute
            // module may bind.
            var services = typeof(AttributeBindingModule).Assembly.GetTypes().Where(t => t.GetCustomAttributes(typeof(BindAttribute), true).Any())
                .SelectMany(t => t.GetInterfaces().Select(i => i.IsGenericType ? i.GetGenericTypeDefinition() : i).Concat(t.GetInterfaces()).Concat(new[] { t }))
                .Distinct().ToList();
            // Snapshot of the bindings already present for those services, taken before the
            // attribute module loads so that its additions can be told apart afterwards.
            var moduleBindings = services.SelectMany(kernel.GetBindings).ToList();
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(new AttributeBindingModule());
            // Removes each newly added binding whose service and name equal a pre-existing one,
            // such as an attribute binding for IDateTimeHelper beside the one from Load. New
            // bindings for services no module bound, or bound under another name, stay. ToList
            // fixes the set before any removal.
            foreach (var binding in services.SelectMany(kernel.GetBindings).Except(moduleBindings)
                .Where(b => moduleBindings.Any(m => m.Service == b.Service && m.Metadata.Name == b.Metadata.Name)).ToList())
            {
                kernel.RemoveBinding(binding);
            }
        }
    }
}

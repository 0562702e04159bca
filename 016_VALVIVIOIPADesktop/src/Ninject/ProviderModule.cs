/*
 * Binds each of the application's provider interfaces to one shared instance. These cover the
 * application, synchronization, web server, tabs, claims, the command line and the two update
 * service clients.
 */
using VALVIVIO.IPA.Desktop.Constants;
using VALVIVIO.IPA.Desktop.Providers;
using VALVIVIO.IPA.Desktop.Providers.DesktopClaims;
using VALVIVIO.IPA.Desktop.Providers.Tabs;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.Synchronization;
using FendeVan.Desktop.CoreNew.Providers.Update;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using Ninject;

namespace VALVIVIO.IPA.Desktop.Ninject
{
    /// <summary>
    /// The provider module holds all the common injection for the providers
    /// </summary>
    public class ProviderModule : global::Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            Bind<IApplicationProvider>().To<ApplicationProvider>().InSingletonScope();
            Bind<ISynchronizationProvider>().To<IPASynchronizationProvider>().InSingletonScope();
            // Being a singleton, this WebServerProvider is the same one that ComponentHelper
            // starts, checks with IsStarted and stops on dispose.
            Bind<IWebServerProvider>().To<WebServerProvider>().InSingletonScope();
            Bind<ITabsProvider>().To<TabsProvider>().InSingletonScope();
            Bind<IDesktopClaimsProvider>().To<DesktopClaimsProvider>().InSingletonScope();
            Bind<IUpdateServiceClient>().To<UpdateServiceClient>().InSingletonScope();
            Bind<ICommandLineProvider>().To<CommandLineProvider>().InSingletonScope();
            Bind<IUpdateConceptServiceClient>().To<UpdateConceptServiceClient>().InSingletonScope();
        }
    }
}

/*
 * Binds the desktop helper interfaces to their implementations, each as a singleton, so every
 * consumer resolved from the kernel shares one instance per helper. ComponentHelper, DialogHelper,
 * LocalWebBrowserHelper and UrlHelper are among them.
 */
using VALVIVIO.IPA.Desktop.CoreNew.Providers.Databases;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Notifications;
using VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler.Helpers;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Desktop.CoreNew.Helpers;
using FendeVan.Desktop.CoreNew.Providers.LocalWebsite;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Helpers;
using UrlHelper = VALVIVIO.IPA.Desktop.Helpers.UrlHelper;
using Ninject;
using ShortBus;

namespace VALVIVIO.IPA.Desktop.Ninject
{
    /// <summary>
    /// The helper module holds all the common injection for the helper class
    /// </summary>
    public class HelperModule : global::Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            // A single binding for two services with singleton scope, so the same AppHelper
            // instance serves as IAppHelper and also handles UpdateServiceWindowNotification.
            Bind<IAppHelper, INotificationHandler<UpdateServiceWindowNotification>>().To<AppHelper>().InSingletonScope();
            // As a singleton, ComponentHelper and the database provider it creates in its
            // constructor each exist once for the application.
            Bind<IComponentHelper>().To<ComponentHelper>().InSingletonScope();
            Bind<IVersionHelper>().To<VersionHelper>().InSingletonScope();
            Bind<ISynchronizationProviderHelper>().To<IPASynchronizationProviderHelper>().InSingletonScope();
            Bind<ILocalWebsiteProviderHelper>().To<LocalWebsiteProviderHelper>().InSingletonScope();
            Bind<INotificationHelper>().To<NotificationHelper>().InSingletonScope();
            Bind<ILocalWebBrowserHelper>().To<LocalWebBrowserHelper>().InSingletonScope();
            Bind<IDialogHelper>().To<DialogHelper>().InSingletonScope();
            Bind<IPortfolioHelper>().To<PortfolioHelper>().InSingletonScope();
            // The fully qualified name fixes which UpdateHelper class is bound.
            Bind<IUpdateHelper>().To<FendeVan.Desktop.CoreNew.Helpers.UpdateHelper>().InSingletonScope();
            // UrlHelper here is the alias declared in the usings, naming the class in the
            // application's Helpers namespace.
            Bind<IUrlHelper>().To<UrlHelper>().InSingletonScope();
            Bind<IUpdateServiceConfigurationHelper>().To<UpdateServiceConfigurationHelper>().InSingletonScope();
            Bind<IValidationResultHelper>().To<ValidationResultHelper>().InSingletonScope();
            Bind<IValidationHelper>().To<ValidationHelper>().InSingletonScope();
            Bind<IPersistenceMappingHelper>().To<PersistenceMappingHelper>().InSingletonScope();
            Bind<IPersistenceHelper>().To<PersistenceHelper>().InSingletonScope();
            Bind<IPortfolioAuthorizeHelper>().To<PortfolioAuthorizeHelper>().InSingletonScope();
            Bind<IKnownFoldersHelper>().To<KnownFoldersHelper>().InSingletonScope();
            Bind<IConceptUpdateHelper>().To<ConceptUpdateHelper>().InSingletonScope();
        }
    }
}

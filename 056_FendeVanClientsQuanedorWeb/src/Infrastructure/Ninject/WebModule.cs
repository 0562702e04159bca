/*
 * Registers the MVC filters and an HTTP module with Ninject.
 */
using System.Web;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Filters;
using FendeVan.Clients.Quanedor.Web.Infrastructure.HttpModules;
using Ninject.Modules;
using Ninject.Web.Mvc.FilterBindingSyntax;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    public class WebModule : NinjectModule
    {
        public override void Load()
        {
            RegisterGlobalFilters();
            RegisterHttpModules();
        }

        private void RegisterGlobalFilters()
        {
            /*LE BindingRootExtension ne semble pas visible à partir du framework.
              Documentation du NinjectMVC : https://github.com/ninject/Ninject.Web.Mvc/wiki/Configuring-filters*/
            this.BindFilter<ActionLoggingFilter>(System.Web.Mvc.FilterScope.Controller, 0);
            // MVC sorts filters by their order value before their scope, so 0, 1 and 4 rank these
            // three filters relative to one another.
            this.BindFilter<GlobalHandleErrorAttribute>(System.Web.Mvc.FilterScope.Global, 1);

            this.BindFilter<SetCurrentUserInformationFilter>(System.Web.Mvc.FilterScope.Global, 4);
        }

        private void RegisterHttpModules()
        {
            // No scope is given, so each resolution creates a new module instance.
            this.Bind<IHttpModule>().To<SignalRFormsAuthenticationCleanerModule>();
        }
    }
}

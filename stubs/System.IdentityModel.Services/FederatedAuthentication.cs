// Stand-in for the .NET Framework's System.IdentityModel.Services.FederatedAuthentication (WIF),
// which Mono lacks: the application's sign-in modules, as the web app's LoginController reaches them.
using System.Linq;
using System.Web;

namespace System.IdentityModel.Services
{
    /// <summary>The sign-in modules the application registered (Web.config, system.webServer/modules or system.web/httpModules).</summary>
    public static class FederatedAuthentication
    {
        public static SessionAuthenticationModule SessionAuthenticationModule
        {
            get { return Module<SessionAuthenticationModule>(); }
        }

        public static WSFederationAuthenticationModule WSFederationAuthenticationModule
        {
            get { return Module<WSFederationAuthenticationModule>(); }
        }

        /// <summary>The registered module of that type; one not registered still works for the current request.</summary>
        private static T Module<T>() where T : class, IHttpModule, new()
        {
            var application = HttpContext.Current != null ? HttpContext.Current.ApplicationInstance : null;
            if (application != null)
            {
                var modules = application.Modules;
                var module = modules.AllKeys.Select(key => modules[key]).OfType<T>().FirstOrDefault();
                if (module != null) return module;
            }
            return new T();
        }
    }
}

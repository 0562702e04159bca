using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using FendeVan.Clients.Quanedor.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Properties;
using Ninject;
using Xunit;

namespace Web.Tests
{
    public class LanguageSwitchTests
    {
        private class Requete : HttpRequestBase
        {
            public Uri Referent;
            public override Uri UrlReferrer => Referent;
        }

        private class Contexte : HttpContextBase
        {
            public Requete Demande = new Requete();
            public override HttpRequestBase Request => Demande;
        }

        private class RequeteNavigateur : HttpRequestBase
        {
            public string[] Langues;
            private readonly HttpCookieCollection _temoins = new HttpCookieCollection();
            public override string[] UserLanguages => Langues;
            public override HttpCookieCollection Cookies => _temoins;
        }

        private class ReponseNavigateur : HttpResponseBase
        {
            private readonly HttpCookieCollection _temoins = new HttpCookieCollection();
            public override HttpCookieCollection Cookies => _temoins;
        }

        private class ContexteNavigateur : HttpContextBase
        {
            public RequeteNavigateur Demande = new RequeteNavigateur();
            private readonly ReponseNavigateur _reponse = new ReponseNavigateur();
            public override HttpRequestBase Request => Demande;
            public override HttpResponseBase Response => _reponse;
        }

        /// <summary>
        /// The layout's language link (Labels' menu.changer_langue.culture, through
        /// LocalizationController.ChangeLanguage, referred by the page): the French home page's
        /// link leads to the English one and the English page's link back to the French one.
        /// </summary>
        [Fact]
        public void Language_link_leads_from_each_home_page_to_the_other_language()
        {
            SiteCatalog.Make();  // before the host's paths are set, which make Mono read the web's configuration
            lock (RouteTable.Routes)
            {
                if (RouteTable.Routes.Count == 0)
                {
                    RouteConfig.RegisterRoutes(RouteTable.Routes);
                }
            }

            // The host's application path, under which the controller replays the referrer.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                foreach (var (culture, depuis, vers) in new[] { ("fr-CA", "/fr/Accueil", "en"), ("en-CA", "/en/Accueil", "fr") })
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                    var contexte = new Contexte();
                    contexte.Demande.Referent = new Uri("http://127.0.0.1" + depuis);
                    var controleur = new LocalizationController();
                    controleur.ControllerContext = new ControllerContext(contexte, new RouteData(), controleur);

                    var redirection = (RedirectToRouteResult)controleur.ChangeLanguage(Labels.menu_changer_langue_culture);

                    Assert.Equal(vers, redirection.RouteValues["lang"]);
                    Assert.Equal("Accueil", redirection.RouteValues["controller"]);
                }
            }
            finally
            {
                AppDomain.CurrentDomain.SetData(".appVPath", null);
                AppDomain.CurrentDomain.SetData(".appPath", null);
            }
        }

        /// <summary>
        /// A page asked without a language in its address nor a culture cookie takes the browser's
        /// first language ("en-US": en-CA); a first language shorter than two letters (the "*" of
        /// Accept-Language) gives the default culture (fr-CA) instead of failing the page.
        /// </summary>
        [Fact]
        public void Page_without_language_takes_the_browsers_first_or_the_default()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var controleur = NinjectWebCommon.GetKernel().Get<RapportController>();
            var initialiser = typeof(BaseController).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance);

            var (interfaceAvant, formatsAvant) = (Thread.CurrentThread.CurrentUICulture, Thread.CurrentThread.CurrentCulture);
            try
            {
                foreach (var (langues, culture) in new[] { (new[] { "en-US", "fr" }, "en-CA"), (new[] { "*" }, "fr-CA") })
                {
                    var contexte = new ContexteNavigateur();
                    contexte.Demande.Langues = langues;

                    initialiser.Invoke(controleur, new object[] { new RequestContext(contexte, new RouteData()) });

                    Assert.Equal(culture, Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.Equal(culture, contexte.Response.Cookies["culture"].Value);
                }
            }
            finally
            {
                (Thread.CurrentThread.CurrentUICulture, Thread.CurrentThread.CurrentCulture) = (interfaceAvant, formatsAvant);
            }
        }
    }
}

using System;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using FendeVan.Clients.Quanedor.Web;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Properties;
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
    }
}

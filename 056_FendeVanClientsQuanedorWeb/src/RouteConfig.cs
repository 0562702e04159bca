/*
 * Builds the MVC routing table. Requests for .axd handlers, favicon.ico and the exact path
 * Services are ignored. Attribute routes are registered first, then the conventional routes in
 * order, and the first route that fits a request is used. CultureConstraint tests a route value
 * against a regex and refuses the default culture when a URL is being generated.
 */
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace FendeVan.Clients.Quanedor.Web
{
    public class RouteConfig
    {
        /// <summary>
        /// Enregistrement des routes
        /// </summary>
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.IgnoreRoute("favicon.ico");

            routes.MapMvcAttributeRoutes();
            
            routes.IgnoreRoute("Services");


            // Matches URLs such as fr/Client/12345/Index, where lang must be fr or en and policyId
            // must be all digits. A URL like fr/Client/Index has a non-numeric third segment, so
            // it fails here and falls through to the next route.
            routes.MapRoute("DefaultWithCulture", "{lang}/{controller}/{policyId}/{action}/{id}",
                new {
                    controller = "Accueil",
                    action = "Index",
                    id = UrlParameter.Optional,
                    policyId = string.Empty },
                    new { lang = "fr|en", policyId = "[0-9]+" } // Routes peuvent ou non avoir un numéro de police en troisième position
                );

            // Gives policyId an empty default, so an action that takes that parameter receives a
            // value on URLs that have no policy number.
            routes.MapRoute("DefaultWithoutPolicyId", "{lang}/{controller}/{action}/{id}",
               new
               {
                   controller = "Accueil",
                   action = "Index",
                   id = UrlParameter.Optional,
                   policyId = string.Empty
               },
               new { lang = "fr|en" }
            );

            // Takes URLs without a culture, such as Client/Index. With its defaults, the site root
            // goes to Accueil/Index.
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Accueil", action = "Index", id = UrlParameter.Optional
            });

            // Registered after Default. A URL like fr/Initialisation/InitContexte/a/b/c/d has
            // seven segments, more than any earlier route allows (at most five), so it reaches
            // this route. optionProductCode has no default, which makes all seven segments
            // required.
            routes.MapRoute(
                "RouteDeFusion", // Route name
                "{lang}/Initialisation/InitContexte/{plateforme}/{famille}/{productCode}/{optionProductCode}", // URL with parameters
                new
                {
                    controller = "Initialisation",
                    action = "InitContexte",
                    plateforme = string.Empty,
                    famille = string.Empty,
                    productCode = string.Empty,
                    id = UrlParameter.Optional,
                    policyId = string.Empty
                },
                new { lang = "fr|en" }
            );

        }

        private class CultureConstraint : IRouteConstraint
        {
            private readonly string defaultCulture;
            private readonly string pattern;

            public CultureConstraint(string defaultCulture, string pattern)
            {
                this.defaultCulture = defaultCulture;
                this.pattern = pattern;
            }

            public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
            {
                // When a URL is being generated and the value equals defaultCulture, the
                // constraint fails and the route is skipped. Otherwise the value is tested against
                // the pattern with ^ and $ added around it.
                if (routeDirection == RouteDirection.UrlGeneration && defaultCulture.Equals(values[parameterName]))
                {
                    return false;
                }

                return Regex.IsMatch((string)values[parameterName], "^" + pattern + "$");
            }
        }
    }
}

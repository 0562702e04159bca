/*
 * Switches the interface language by finding again the route of the page the user came from and
 * redirecting to it with a new lang value. The referrer URL is wrapped in a throwaway HttpContext
 * so the route table can match it. Attribute-routed pages get special handling for the
 * first-connection Clients page and for Accueil.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    [SessionState(System.Web.SessionState.SessionStateBehavior.Disabled)]
    public class LocalizationController : Controller
    {
        #region Public methods

        [Route("ChangeLanguage/{language}")]
        public ActionResult ChangeLanguage(string language)
        {
            var culture = LocalizationHelper.GetCultureFromLanguage(language);

            // A detached request and response are built from the referrer so the route table can
            // be matched against the previous page without touching the current request.
            var httpRequest = new HttpRequest(null, Request.UrlReferrer.AbsoluteUri, Request.UrlReferrer.Query);
            var httpResponse = new HttpResponse(new StringWriter());
            var httpContext = new HttpContext(httpRequest, httpResponse);

            RouteData routeData = RouteTable.Routes.GetRouteData(new HttpContextWrapper(httpContext));

            RouteValueDictionary routeValueDictionary;

            // Attribute-routed matches are nested under MS_DirectRouteMatches. When no match is
            // listed, the illustration page is shown in the new language.
            if(routeData.Values.ContainsKey("MS_DirectRouteMatches"))
            {
                var routeValue = routeData.Values["MS_DirectRouteMatches"] as IEnumerable<RouteData>;
                var routeChoice = routeValue.FirstOrDefault();
                if(routeChoice == null)
                {
                    return RedirectToAction("Afficher", "illustration", new { lang = culture.TwoLetterISOLanguageName.ToLower() });
                }

                if(routeChoice.Values.ContainsValue("AfficherClientsPremiereConnexion"))
                {
                    // For a referrer like "/fr/Clients/123", Segments are "/", "fr/", "Clients/",
                    // "123/", so index 3 gives "123" and index 2 gives "Clients". The user lands
                    // on the normal AfficherClients page.
                    var policyId = httpRequest.Url.Segments[3].Replace("/", "");
                    var lang = culture.TwoLetterISOLanguageName.ToLower();
                    var controller = httpRequest.Url.Segments[2].Replace("/", "");                    

                    return RedirectToAction("AfficherClients", controller, new { policyId, lang });
                }

                routeValueDictionary = routeChoice.Values;

                if(routeChoice.Values.ContainsValue("Accueil"))
                {
                    // Uri.Query keeps its leading '?', and it is passed here as the query string.
                    // When policyId comes first in the referrer's query, its key is therefore
                    // parsed as "?policyId".
                    routeValueDictionary["policyId"] = httpRequest.Params["?policyId"];
                    routeValueDictionary["ongletCourant"] = httpRequest.Params["ongletCourant"];
                    routeValueDictionary["index"] = httpRequest.Params["index"];
                }
            }
            else
            {
                routeValueDictionary = routeData.Values;
            }

            // Only the language changes; every other matched route value is reused for the
            // redirect.
            routeValueDictionary["lang"] = culture.TwoLetterISOLanguageName.ToLower();

            return RedirectToRoute(routeValueDictionary);
        }

        #endregion
    }
}

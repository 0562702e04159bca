/*
 * Serves the home page under a language-prefixed route and settles the request culture before any
 * action runs. Initialize takes the culture from the route's lang value, else from a "culture"
 * request cookie, else from the browser's first preferred language, falling back to the default
 * culture each time the candidate is unsupported. It puts that culture on the current thread and,
 * in the route and no-cookie cases, in a one-year response cookie. OnActionExecuting then
 * redirects requests lacking a lang value to Index with the culture's two-letter language. The
 * constructor builds the ContexteViewModel shared through ViewBag, and Index adds the selected
 * illustration to it.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Web.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{

    [RoutePrefix("{lang}/Accueil")]
    public class AccueilController : Controller
    {

        protected readonly IConfigurationProduit _serviceConfigurationProduit;

        public AccueilController(IConfigurationProduit serviceConfigurationProduit)
        {
            _serviceConfigurationProduit = serviceConfigurationProduit;

            // The view model goes into ViewBag.ContexteVue by reference, so values set later on
            // Contexte, such as IllustrationSelectionnee in Index, reach the view.
            Contexte = new ContexteViewModel();
            Contexte.Illustration = new IllustrationViewModel() { PolicyProductCode = "0", PolicyId = 0 };
            ViewBag.ContexteVue = Contexte;
            // Empty defaults let views read these keys even when an action does not set them, as
            // in the parameterless Index.
            ViewBag.policyID = "";
            ViewBag.lang = "";
            ViewBag.ongletCourant = "";


            // Runs two configuration service calls each time the controller is constructed, that
            // is for every request to it.
            Contexte.NbreMaxIllustrationsOuvertes = ObtenirMaxIllustrationsOuvertes();
        }

        public ContexteViewModel Contexte { get; set; }

        [HttpGet]
        [Route]
        public ActionResult Index(string policyId, string parcoursId, string lang, string ongletCourant, int index = 1)
        {
            ViewBag.policyID = policyId;
            // The journey id is kept only when no policy is given; with a policy the view gets
            // policyID alone.
            if (string.IsNullOrEmpty(policyId))
            {
                ViewBag.parcoursId = parcoursId;
            }
            ViewBag.lang = lang;
            ViewBag.ongletCourant = ongletCourant;

            ViewBag.index = index;
            
            // "42" gives 42, and null or "" gives 0; a non-numeric value makes Int32.Parse throw
            // FormatException.
            Contexte.IllustrationSelectionnee = string.IsNullOrEmpty(policyId) ? 0 : Int32.Parse(policyId);
            

            // Information sur le profil 'première connexion'
            if (HttpContext.Items["firstconnect"] != null)
            {
                ViewBag.PremiereConnexion = true;
            }


            return View("Accueil");
        }

        /// <summary>
        /// Same first-connection check as the routed Index, but the ViewBag keys keep the
        /// constructor's empty defaults.
        /// </summary>
        public ActionResult Index()
        {
            if (HttpContext.Items["firstconnect"] != null)
            {
                ViewBag.PremiereConnexion = true;
            }


            return View("Accueil");
        }

        /// <summary>
        /// Action appelée lors d'une connexion avec SSO
        /// </summary>
        /// <returns></returns>
        [Authorize]
        [HttpGet]
        public ActionResult Connect()
        {
            return new EmptyResult();
        }

        [HttpGet]
        public JsonResult EstConnecteParSSO()
        {
            // Boolean.ToString yields "True" or "False", so the JSON body is the string "true" or
            // "false".
            var output = Thread.CurrentPrincipal.Identity.IsAuthenticated.ToString().ToLower();

            return Json(output, JsonRequestBehavior.AllowGet);
        }

        protected override void Initialize(RequestContext filterContext)
        {
            CultureInfo cultureCourant;
            string valeur = string.Empty;
            RouteValueDictionary routeValues = filterContext.RouteData.Values;

            // With attribute routing, the matched route values sit under MS_DirectRouteMatches and
            // lang is read from the first match.
            if (filterContext.RouteData.Values.ContainsKey("MS_DirectRouteMatches"))
            {
                routeValues = ((List<RouteData>)routeValues["MS_DirectRouteMatches"]).First().Values;
            }

            if (routeValues.ContainsKey("lang") && routeValues["lang"] != null)
            {
                // Only the first two characters are kept and forced to Canada: "fr" gives "fr-CA"
                // and "en-US" gives "en-CA"; a value shorter than two characters makes Substring
                // throw.
                valeur = routeValues["lang"].ToString().Substring(0, 2) + "-CA";
                if (Infrastructure.Helpers.LocalizationHelper.CultureIsSupported(valeur))
                {
                    cultureCourant = new CultureInfo(valeur);
                }
                else
                {
                    cultureCourant = Infrastructure.Helpers.LocalizationHelper.GetDefaultCulture();
                }

                //mettre à jour le cookie correspondant
                HttpCookie langueCookie = filterContext.HttpContext.Response.Cookies["culture"];
                // Removes any culture cookie already added to this response so only the new one is
                // sent.
                if (langueCookie != null)
                {
                    filterContext.HttpContext.Response.Cookies.Remove("culture");
                }

                langueCookie = new HttpCookie("culture", cultureCourant.Name)
                {
                    Expires = DateTime.Now.AddYears(1)
                };

                filterContext.HttpContext.Response.Cookies.Add(langueCookie);
            }
            else
            {
                HttpCookie langueCookie = filterContext.HttpContext.Request.Cookies["culture"];
                if (langueCookie == null)
                {
                    if (filterContext.HttpContext.Request.UserLanguages != null && filterContext.HttpContext.Request.UserLanguages.Length > 0)
                    {
                        // A first preference of "en-GB" gives "en-CA"; with no preferences valeur
                        // stays empty and the default culture is used.
                        valeur = filterContext.HttpContext.Request.UserLanguages[0].Substring(0, 2) + "-CA";
                    }

                    if (!string.IsNullOrWhiteSpace(valeur) && Infrastructure.Helpers.LocalizationHelper.CultureIsSupported(valeur))
                    {
                        cultureCourant = new CultureInfo(valeur);
                    }
                    else
                    {
                        cultureCourant = Infrastructure.Helpers.LocalizationHelper.GetDefaultCulture();
                    }

                    langueCookie = new HttpCookie("culture", cultureCourant.Name)
                    {
                        Expires = DateTime.Now.AddYears(1)
                    };
                    filterContext.HttpContext.Response.Cookies.Add(langueCookie);
                }
                else
                {
                    // An existing cookie is trusted as-is and not rewritten, so its expiry is not
                    // extended.
                    cultureCourant = Infrastructure.Helpers.LocalizationHelper.CultureIsSupported(langueCookie.Value)
                        ? CultureInfo.CreateSpecificCulture(langueCookie.Value)
                        : Infrastructure.Helpers.LocalizationHelper.GetDefaultCulture();
                }
            }

            // The UI culture drives resource lookup, while CurrentCulture, built separately from
            // the same name, drives formatting.
            Thread.CurrentThread.CurrentUICulture = cultureCourant;
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(cultureCourant.Name);

            // The short date pattern is overridden on both cultures only when the UI culture's
            // date format is writable.
            if (!Thread.CurrentThread.CurrentUICulture.DateTimeFormat.IsReadOnly)
            {
                Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern = Properties.Settings.Culture_ShortDatePattern;
                Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = Properties.Settings.Culture_ShortDatePattern;
            }

            base.Initialize(filterContext);
        }

        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            base.OnActionExecuting(filterContext);
            RouteValueDictionary values = filterContext.RouteData.Values;

            if (filterContext.RouteData.Values.ContainsKey("MS_DirectRouteMatches"))
            {
                values = ((List<RouteData>)values["MS_DirectRouteMatches"]).First().Values;
            }

            // For example, "/Accueil" under a French culture is redirected to Index with lang
            // "fr".
            if (!(values.ContainsKey("lang") && values["lang"] != null))
            {
                filterContext.Result = RedirectToAction("Index", "Accueil", new { lang = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() });
            }
        }

        private int ObtenirMaxIllustrationsOuvertes()
        {
            // The platform code from the first call selects the limits read in the second.
            var codePlateforme = _serviceConfigurationProduit.ObtenirPlateformeParDefaut().Donnees;
            var configPlateforme = _serviceConfigurationProduit.ObtenirLimites(codePlateforme).Donnees;
            return configPlateforme.IPAMaxIllustrationsOuvertes;
        }
    }
}

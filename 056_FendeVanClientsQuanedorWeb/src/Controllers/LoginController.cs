#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IdentityModel.Services;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Common.Logging;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using SessionAuthenticationModule = System.IdentityModel.Services.SessionAuthenticationModule;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Commands;
using ShortBus;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;

#endregion

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    [RoutePrefix("{lang}/Login")]
    public class LoginController : Controller
    {
        #region Fields

        private readonly ILog _log = LogManager.GetLogger(typeof(MvcApplication));

        private const string CODE_RESEAU_PUBLIQUE = "1";  // Représentation d'un réseau "Public"

        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IContexteUtilisateur _contexteUtilisateur;
        private readonly ICoordonneesRepresentant _coordonneesRepresentant;

        #endregion

        public LoginController(IMediator mediator, ICurrentInformationService currentInformationService, IContexteUtilisateur contexteUtilisateur, ICoordonneesRepresentant coordonneesRepresentant)
        {
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _contexteUtilisateur = contexteUtilisateur;
            _coordonneesRepresentant = coordonneesRepresentant;
        }

        #region Overriden methods

        protected override void Initialize(RequestContext filterContext)
        {
            CultureInfo cultureInfo;
            string langage = string.Empty;

            // Correction dû au bug de dotNet qui lance 2 événements en même temps si la route contient DSInitContextRoute
            RouteValueDictionary rvd = filterContext.RouteData.Values;
            // Attribute routes put the matched routes under MS_DirectRouteMatches, so "lang" is
            // read from the first direct match rather than the outer route data.
            if (filterContext.RouteData.Values.ContainsKey("MS_DirectRouteMatches"))
            {
                rvd = ((List<RouteData>) rvd["MS_DirectRouteMatches"]).First().Values;
            }

            if (rvd.ContainsKey("lang") && rvd["lang"] != null)
            {
                // Only the first two characters of the route value are kept and forced to the
                // Canadian region, so "fr" or "fr-FR" both become "fr-CA". A value shorter than
                // two characters throws here.
                langage = rvd["lang"].ToString().Substring(0,2) + "-CA";
                if (LocalizationHelper.CultureIsSupported(langage))
                {
                    cultureInfo = new CultureInfo(langage);
                }
                else
                {
                    cultureInfo = LocalizationHelper.GetDefaultCulture();
                }
                // The culture chosen from the route is stored for a year, so later requests
                // without a language segment keep the same culture.
                var cookie = new HttpCookie("culture", cultureInfo.Name) {Expires = DateTime.Now.AddYears(1)};
                filterContext.HttpContext.Response.Cookies.Add(cookie);
            }
            else
            {
                var cookieResponse = filterContext.HttpContext.Request.Cookies["culture"];

                // Order of precedence: route value, then the culture cookie, then the browser's
                // first preferred language, then the default culture.
                if (cookieResponse == null)
                {
                    if (filterContext.HttpContext.Request.UserLanguages != null && filterContext.HttpContext.Request.UserLanguages.Length > 0)
                    {
                        // Only the first entry of the browser list is tried; "en-US;q=0.8" becomes
                        // "en-CA". If that culture is unsupported, the default applies, and no
                        // other entry is tried.
                        langage = filterContext.HttpContext.Request.UserLanguages[0].Substring(0,2) + "-CA";
                    }
             
                    if (!string.IsNullOrWhiteSpace(langage) &&
                        LocalizationHelper.CultureIsSupported(langage))
                    {
                        cultureInfo = new CultureInfo(langage);
                    }
                    else
                    {
                        cultureInfo = LocalizationHelper.GetDefaultCulture();
                    }

                    var cookie = new HttpCookie("culture", cultureInfo.Name) {Expires = DateTime.Now.AddYears(1)};
                    filterContext.HttpContext.Response.Cookies.Add(cookie);
                }
                else
                {
                    // The cookie value is checked again on every request, since the client can
                    // change it; an unsupported value falls back to the default without rewriting
                    // the cookie.
                    cultureInfo = LocalizationHelper.CultureIsSupported(cookieResponse.Value)
                                      ? CultureInfo.CreateSpecificCulture(cookieResponse.Value)
                                      : LocalizationHelper.GetDefaultCulture();
                }

            }

            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(cultureInfo.Name);

            // Cultures returned from the culture cache are read-only and would throw on
            // assignment, so the short date pattern is overridden only when the format can be
            // changed.
            if (!Thread.CurrentThread.CurrentUICulture.DateTimeFormat.IsReadOnly)
            {
                Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern = Settings.Culture_ShortDatePattern;
                Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = Settings.Culture_ShortDatePattern;
            }

            // The thread culture must be set before base initialization so that the action and its
            // views use it.
            base.Initialize(filterContext);
        }
        #endregion

        #region Actions

        /// <summary>
        /// Accès direct au site.
        /// </summary>
        /// <returns></returns>
        [HttpGet, Route]
        public async Task<ActionResult> AccesInvite()
        {
            // S'assurer que le principal est anonyme
            if (!Thread.CurrentPrincipal.Identity.IsAuthenticated)
            {
                // Each guest gets its own guest agent, whose code ("Guest " and a new GUID) gives
                // the guest session a distinct name and identity-provider value. In desktop mode the
                // session is the desktop's agent, the one the local user context reads (the agent of
                // the latest desktop token, or "Guest").
                string appSignature;
                if (_currentInformationService.IsDesktopMode)
                {
                    appSignature = _contexteUtilisateur.ObtenirProfilUtilisateur().CodeUtilisateur;
                }
                else
                {
                    var agentInvite = (await _mediator.RequestThrowAsync(new CreateGuestAgentCommand())).Data;
                    appSignature = agentInvite.AgentCode;
                    // The guest agent's business card, with the sign-in's names, added as a first
                    // connection adds one (a new illustration reads the agent's card); the business
                    // cards' clean-up job deletes it once its time to live has passed.
                    await _coordonneesRepresentant.ModifierCoordonneesRepresentant(new CoordonneesRepresentant
                    {
                        AgentId = agentInvite.AgentId,
                        Prenom = Labels.authentification_prenom_invite,
                        Nom = Labels.authentification_nom_invite,
                        EstNouveau = true
                    });
                }
                var claims = new List<Claim>
                                 {
                                     new Claim(ClaimTypes.Name, appSignature),
                                     new Claim(ClaimTypes.AuthenticationInstant, 
                                     DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")),
                                     new Claim(ClaimTypes.AuthenticationMethod, "Invite"),
                                     new Claim(VALVIVIOClaimTypes.NomFamilleUsager, Labels.authentification_nom_invite),
                                     new Claim(VALVIVIOClaimTypes.PrenomUsager, Labels.authentification_prenom_invite),
                                     new Claim(VALVIVIOClaimTypes.ReseauDistribution, CODE_RESEAU_PUBLIQUE),
                                     new Claim(VALVIVIOClaimTypes.FonctionnalitesPermises, "DSIGN_IACCESSITE"),
                                     new Claim(ClaimTypes.NameIdentifier, "Invite"),
                                     new Claim("http://schemas.microsoft.com/accesscontrolservice/2010/07/claims/identityprovider",
                                               appSignature),
                                     new Claim("http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/resAllow", "~/")
                                 };

                // Guests get only the public network code and the single permission
                // DSIGN_IACCESSITE.
                var ppal = new ClaimsPrincipal(new ClaimsIdentity(claims, "invite"));

                // Dans le cas d'un accès invité, on iniatilise les différents contexte d'application
                var settings = FederatedAuthentication.WSFederationAuthenticationModule;
                const string webContext = @"ContexteInvite";


                // MODE, on crée un cookie permanent
                SessionSecurityToken sst = FederatedAuthentication.SessionAuthenticationModule.CreateSessionSecurityToken(ppal, webContext,
                                                                                                  DateTime.Now.ToUniversalTime(),
                                                                                                  DateTime.Now.ToUniversalTime().AddHours(12),
                                                                                                  settings.PersistentCookiesOnPassiveRedirects);
                // The whole token is kept in the cookie itself rather than as a server-side
                // reference, so no session store is needed.
                sst.IsReferenceMode = false;  // REALLY IMPORTANT so we're not writting the cookie in the database
                FederatedAuthentication.SessionAuthenticationModule.WriteSessionTokenToCookie(sst);


                // Il y a le cookie CreationPoliceContexte qui est créé si l'accès se fait avec SAIA.
                // SAIA fait une action sur IACCESSIT pour créer le contexte de police, puis redirige l'usager sur le site Glas
                // mais l'IP n'est plus la même. En conservant le cookie CreationPoliceContexte, on transfert l'autorisation d'accès.
                // À noter que le contexte du site IACCESSIT est effacé lors des redirections dans Soluris.
                HttpCookie cookie = Request.Cookies["CreationPoliceContexte"];
                // When the CreationPoliceContexte cookie is present, its value is used as the
                // return address after the guest session is created.
                if (cookie != null)
                {
                    _log.Debug("Suppression Cookie CreationPoliceContexte");
                    string db_ref = cookie.Value;  // Normalement le numéro de dossier
                    if (Response.Cookies["CreationPoliceContexte"] != null)
                    {
                        // The cookie is removed from the outgoing response collection only, and
                        // the value is used once for the redirect.
                        Response.Cookies.Remove("CreationPoliceContexte");
                    }
                    // Only local addresses are followed; any other value falls through to the site
                    // root.
                    if (EstUrlLocale(db_ref))
                    {
                        return Redirect(db_ref);
                    }
                }
            }

            // Already authenticated users, and guests with no usable return address, go to the
            // site root.
            return Redirect("~/");
        }

        private bool EstUrlLocale(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }
            if (Url.IsLocalUrl(url))
            {
                return true;
            }
            string debut = url.TrimStart();
            Uri uri;
            // Relative paths that do not start with a slash or backslash, such as "Dossier/12",
            // are also accepted as local.
            return !debut.StartsWith("/") && !debut.StartsWith("\\") && Uri.TryCreate(url, UriKind.Relative, out uri);
        }

        public ActionResult Connexion()
        {
            // Removing the session cookie first makes the context initialization run again with a
            // fresh sign-in.
            FederatedAuthentication.SessionAuthenticationModule.SignOut();

            return RedirectToAction("InitContexte", "Initialisation");
        }
        #endregion
    }
}

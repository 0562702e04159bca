/*
 * Supplies the shared plumbing for the site's authorized MVC controllers. Initialize picks each
 * request's culture from the route's lang value, then the culture cookie, then the browser's
 * preferred language, and applies it to the thread with a configured short date pattern. The
 * constructor builds a ContexteViewModel and publishes it in ViewBag.ContexteVue.
 * InitialiserContexte later fills that same instance with the selected policy's illustration,
 * special-quote flag and connected agent, so actions call it before rendering. The calculation
 * helpers all end in ActualiserPrimes, which sends an IPAActualiserPrimesCommand through the
 * mediator with different recalculation, projection and save flags, and the file helpers shape
 * download responses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Routing;
using AutoMapper;
using Ninject;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Web.BusinessComponents;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Policies.Queries;
using ShortBus;
using VALVIVIO.Fwk.IXRARIX.IdentityModel;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    /// <summary>
    /// Every action requires an authenticated user and runs without session state, and responses
    /// are sent with zero duration and no-store, so culture and context are rebuilt on each
    /// request.
    /// </summary>
    [Authorize]
    [SessionState(System.Web.SessionState.SessionStateBehavior.Disabled)]
    [OutputCache(Duration = 0, VaryByParam = "*", NoStore = true)]
    public abstract class BaseController : Controller
    {
        /// <summary>
        /// Supplied by derived controllers' constructors; the ones after the request assembler have
        /// null defaults and can stay null.
        /// </summary>
        protected readonly IMediator _mediator;
        protected readonly ICurrentInformationService _currentInformationService;
        protected readonly IProtection _serviceProtection;
        protected readonly ICotationSpecialePolice _serviceCotationSpecialePolice;
        protected readonly IAssembleurRequete _assembleurRequete;
        protected readonly IProduitPolice _serviceProduitPolice;
        protected readonly IProduitProtection _serviceProduitProtection;
        protected readonly IConfigurationProduit _serviceConfigurationProduit;
        protected readonly ISommaireHelper _sommaireHelper;
        /// <summary>
        /// Not injected: the properties below resolve these from the Ninject kernel on first use
        /// and keep the instance for the controller's lifetime.
        /// </summary>
        private IMimeType _mimeType;
        private IDataProvider _dataProvider;
        private IEntiteAutorisation _entiteAutorisation;

        /// <summary>
        /// The constructor calls ObtenirMaxIllustrationsOuvertes, which dereferences
        /// _serviceConfigurationProduit, so a derived controller must pass that service even though
        /// its parameter defaults to null.
        /// </summary>
        protected BaseController(IMediator mediator, 
            ICurrentInformationService currentInformationService, 
            IProtection serviceProtection, 
            ICotationSpecialePolice serviceCotationSpecialePolice,
            IAssembleurRequete assembleurRequete,
            OngletNavigation? onglet = null,
            IProduitPolice serviceProduitPolice = null,
            IProduitProtection serviceProduitProtection = null,
            IConfigurationProduit serviceConfigurationProduit = null,
            ISommaireHelper sommaireHelper = null)
        {
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _assembleurRequete = assembleurRequete;
            _serviceProduitPolice = serviceProduitPolice;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _sommaireHelper = sommaireHelper;
            _serviceProtection = serviceProtection;
            _serviceCotationSpecialePolice = serviceCotationSpecialePolice;
            
            // The open-illustration limit is read from product configuration when the controller
            // is created; InitialiserContexte reads it again when a policy is selected.
            Contexte = new ContexteViewModel
            {
                NbreMaxIllustrationsOuvertes = ObtenirMaxIllustrationsOuvertes()
            };

            // A null onglet leaves the tab at the ContexteViewModel default; InitialiserContexte
            // can still change it later.
            if (onglet != null)
            {
                Contexte.OngletNavigation = onglet.Value;
            }

            // Published at once so views rendered without InitialiserContexte still find a context
            // object.
            ViewBag.ContexteVue = Contexte;
        }

        protected IMimeType MimeType
        {
            // The null-coalescing assignment makes the kernel lookup happen at most once per
            // controller instance.
            get { return _mimeType ?? (_mimeType = App_Start.NinjectWebCommon.GetKernel().Get<IMimeType>()); }
        }

        protected IDataProvider DataProvider
        {
            get { return _dataProvider ?? (_dataProvider = App_Start.NinjectWebCommon.GetKernel().Get<IDataProvider>()); }
        }

        protected IEntiteAutorisation EntiteAutorisation
        {
            get { return _entiteAutorisation ?? (_entiteAutorisation = App_Start.NinjectWebCommon.GetKernel().Get<IEntiteAutorisation>()); }
            // Assigning replaces the cached instance; assigning null makes the next get resolve
            // from the kernel again.
            set { _entiteAutorisation = value; }
        }

        /// <summary>
        /// Get-only, so InitialiserContexte and the constructor mutate one shared instance rather
        /// than replacing it.
        /// </summary>
        public ContexteViewModel Contexte { get; }

        /// <summary>
        /// Runs before any action executes. Culture priority is: the route's lang value (which also
        /// rewrites the cookie), then an existing culture cookie, then the browser's first
        /// language, then LocalizationHelper's default.
        /// </summary>
        protected override void Initialize(System.Web.Routing.RequestContext filterContext)
        {
            CultureInfo culture;

            // Stays empty when no usable language is found; the IsNullOrWhiteSpace check below
            // then sends the request to the default culture.
            var code = string.Empty;

            // Try to read the culture from route
            var routeValues = filterContext.RouteData.Values;

            // Gestion du DirectRouter, quand on intervient via les URls qui sont construite par .NetCore
            if (filterContext.RouteData.Values.ContainsKey("MS_DirectRouteMatches"))
            {
                // With direct-route matches, only the first match's values are searched for lang.
                routeValues = ((List<RouteData>) routeValues["MS_DirectRouteMatches"]).First().Values;
            }

            // Only the first two letters of lang are kept and "-CA" is appended, so "en" or
            // "en-US" both become "en-CA" and "fr-FR" becomes "fr-CA".
            if (routeValues.ContainsKey("lang") && routeValues["lang"] != null)
            {
                var lang = routeValues["lang"].ToString();

                // On ajoute le '-CA' comme suffix pour resoudre les parametres de langue
                code = lang.Substring(0, 2) + "-CA";

                // A code the helper rejects falls back to the default culture, and that default
                // name is what gets written into the cookie below.
                if (LocalizationHelper.CultureIsSupported(code))
                {
                    culture = new CultureInfo(code);
                }
                else
                {
                    culture = LocalizationHelper.GetDefaultCulture();
                }

                // Save culture in a cookie
                var cookie = filterContext.HttpContext.Response.Cookies["culture"];

                // Any culture cookie already on the response is removed so the one added below is
                // the only one sent.
                if (cookie != null)
                {
                    filterContext.HttpContext.Response.Cookies.Remove("culture");
                }

                // The one-year expiry lets later requests without lang resolve through the cookie
                // branch with this same choice.
                cookie = new HttpCookie("culture", culture.Name) {Expires = DateTime.Now.AddYears(1)};

                filterContext.HttpContext.Response.Cookies.Add(cookie);
            }
            else
            {
                // Attempt to read the culture cookie from Request
                var cultureCookie = filterContext.HttpContext.Request.Cookies["culture"];

                // No cookie and no lang: the browser's top preference is tried, and the result is
                // written to a new cookie so the next request takes the cookie branch.
                if (cultureCookie == null)
                {
                    if (filterContext.HttpContext.Request.UserLanguages != null && filterContext.HttpContext.Request.UserLanguages.Length > 0)
                    {
                        // Only the first two letters of the browser's top preference are kept, so
                        // "fr-FR" and "fr-BE" both become "fr-CA"; a preference shorter than two
                        // characters is ignored and the default culture applies.
                        var preference = filterContext.HttpContext.Request.UserLanguages[0];
                        if (preference != null && preference.Length >= 2)
                        {
                            code = preference.Substring(0, 2) + "-CA";
                        }
                    }

                    // Example: a first preference of "de-DE" gives "de-CA", used only if the
                    // helper supports it; otherwise the default culture applies.
                    if (!string.IsNullOrWhiteSpace(code) && LocalizationHelper.CultureIsSupported(code))
                    {
                        culture = new CultureInfo(code);
                    }
                    else
                    {
                        culture = LocalizationHelper.GetDefaultCulture();
                    }

                    // Save culture in a cookie
                    var cookie = new HttpCookie("culture", culture.Name) {Expires = DateTime.Now.AddYears(1)};
                    filterContext.HttpContext.Response.Cookies.Add(cookie);
                }
                else
                {
                    // The cookie holds a culture name such as "fr-CA" as written above; a value
                    // the helper rejects falls back to the default, and no new cookie is written
                    // in this branch.
                    culture = LocalizationHelper.CultureIsSupported(cultureCookie.Value)
                            ? CultureInfo.CreateSpecificCulture(cultureCookie.Value)
                            : LocalizationHelper.GetDefaultCulture();
                }
            }

            // The UI culture drives resource lookup, while CurrentCulture, built fresh from the
            // same name, drives number and date formatting.
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture.Name);

            // Assigning ShortDatePattern on a read-only DateTimeFormatInfo throws
            // InvalidOperationException, so the pattern is applied only when the UI culture's
            // format is writable; CurrentCulture is a freshly created specific culture.
            if (!System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.IsReadOnly)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern = Settings.Culture_ShortDatePattern;
                System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = Settings.Culture_ShortDatePattern;
            }

            // The culture is set before base initialization and action execution, so binding and
            // views for this request use it.
            base.Initialize(filterContext);
        }

        /// <summary>
        /// A null or zero policyId means no illustration is selected: only the tab and the
        /// connected agent are updated.
        /// </summary>
        public async Task InitialiserContexte(int? policyId, OngletNavigation ongletCourant)
        {
            if (policyId != null && policyId != 0)
            {
                //product
                var illustration = await ObtenirIllustration(policyId.Value);
                Contexte.Illustration = illustration;
                Contexte.IllustrationSelectionnee = policyId.Value;
                // Read again here, so the limit reflects configuration at the time the context is
                // filled.
                Contexte.NbreMaxIllustrationsOuvertes = ObtenirMaxIllustrationsOuvertes();

                var reponse = (await _serviceCotationSpecialePolice.ObtenirCotationsSpecialesPolice(new ObtenirCotationSpecialePoliceRequete { PoliceId = policyId.Value })).Donnees;

                // PolicyProductCode must hold an integer string; int.Parse throws otherwise, and
                // the number is cast straight to PlateFormeProduit.
                ViewBag.Plateforme = (PlateFormeProduit)int.Parse(Contexte.Illustration.PolicyProductCode);
                ViewBag.EstCotationSpeciale = reponse.EstCotationSpeciale;
                // The concepts' tab needs the platform's product groupings (ConceptsViewModel.AssemblerConcepts reads the first).
                ViewBag.AvecConcepts = App_Start.NinjectWebCommon.GetKernel().Get<IRegroupementProduit>().ObtenirRegroupementProduits(Contexte.Illustration.PolicyProductCode, reponse.EstCotationSpeciale).Donnees?.Any() == true;
            }

            // NonDefini (no tab) leaves the tab chosen by the constructor untouched.
            if (ongletCourant != OngletNavigation.NonDefini)
            {
                Contexte.OngletNavigation = ongletCourant;
            }

            // The agent is looked up synchronously on every call, with or without a selected
            // policy.
            Contexte.AgentIdConnecte = _currentInformationService.GetCurrentAgentSync().AgentId;

            // Reassigns the same instance the constructor already published, so views see every
            // change made above.
            ViewBag.ContexteVue = Contexte;
        }

        /// <summary>
        /// The limit comes from the default platform's configuration, whichever platform the
        /// selected policy belongs to.
        /// </summary>
        private int ObtenirMaxIllustrationsOuvertes()
        {
            // Pour l'instant, seul IPA implémente cette validation, plateforme par défaut
            var codePlateforme = _serviceConfigurationProduit.ObtenirPlateformeParDefaut().Donnees;
            return _serviceConfigurationProduit.ObtenirLimites(codePlateforme).Donnees.IPAMaxIllustrationsOuvertes;
        }

        /// <summary>
        /// The two queries run one after the other. The first is mapped to the view model, and the
        /// second only decides NouvellePropo, which is true when its IdParcours is non-empty.
        /// </summary>
        private async Task<IllustrationViewModel> ObtenirIllustration(int policyId)
        {
            var policyQueryResponse = await _mediator.RequestAsync(new PolicyQuery { PolicyId = policyId });
            var policyExMinQueryResponse = await _mediator.RequestAsync(new IPAPolicyExMinQuery { PolicyId = policyId });
            var illustrationViewModel = Mapper.Map<PolicyQueryResponse, IllustrationViewModel>(policyQueryResponse.Data);
            illustrationViewModel.NouvellePropo = !string.IsNullOrEmpty(policyExMinQueryResponse.Data.IdParcours);

            return illustrationViewModel;
        }

        /// <summary>
        /// The summary is built first because ConfigurerMessages receives it and the validation
        /// messages; the periodicity and premium-up-to-date values are then exposed in ViewBag for
        /// views.
        /// </summary>
        public async Task<SommaireViewModel> ObtenirSommaire(int policyId, List<ValidationMessage> validationMessages)
        {
            var sommaire = await _sommaireHelper.ObtenirSommaire(policyId, DataProvider);
            await _sommaireHelper.ConfigurerMessages(validationMessages, DataProvider, sommaire);
            
            ViewBag.PolicyId = policyId;
            ViewBag.periodicite = sommaire.PeriodicitePrime;
            ViewBag.primeEstAJour = sommaire.PrimeAJour;

            return sommaire;
        }

        /// <summary>
        /// The cheapest refresh: no forced recalculation, no projection and no forced save, so per
        /// ActualiserPrimes only the summary is saved.
        /// </summary>
        protected async Task<Response<IPAActualiserPrimesCommandResponse>> ActualiserSommaire(int policyId)
        {
            return await ActualiserPrimes(policyId, false, false, false);
        }

        /// <param name="forceSauvegarde">
        /// Si <c>True</c>, tous les resultats seront sauvegardés en base de donnée. Sinon, seul le sommaire sera sauvegardé.
        /// </param>
        private async Task<Response<IPAActualiserPrimesCommandResponse>> ActualiserPrimes(int policyId, bool faireCalcul, bool calculProjection, bool forceSauvegarde)
        {
            // The flags map directly: faireCalcul to ForceRecalc, calculProjection to
            // CalculProjection. Callers use (false,false,false) to refresh, (true,false,false) to
            // recalculate and (true,true,true) to recalculate with projections and save
            // everything. ConnectionId is empty and PostCalculSeulement is false for every call.
            var reponseActualiserPrime = await _mediator.RequestThrowAsync(new IPAActualiserPrimesCommand
            {
                PolicyId = policyId,
                ConnectionId = "",
                ForceRecalc = faireCalcul,
                PostCalculSeulement = false,
                CalculProjection = calculProjection,
                ForceSauvegarde = forceSauvegarde,
            });
            return reponseActualiserPrime;
        }

        /// <summary>
        /// Always forces a recalculation. Success is a zero CodeRetour, or a nonzero code whose
        /// validation messages still pass EstValide(false).
        /// </summary>
        protected async Task<bool> CalculerSommaire(int policyId)
        {
            var reponseActualiserPrime = await ActualiserPrimes(policyId, true, false, false);
            return reponseActualiserPrime.Data.CodeRetour == 0 || reponseActualiserPrime.Data.ValidationMessages.EstValide(false);
        }

        /// <summary>
        /// When results are up to date and no ProjectionsGlobales value is stored, only a refresh
        /// is done. In every other case (stale results, or projections already stored) a forced
        /// recalculation without projection runs.
        /// </summary>
        protected async Task<bool> ValiderSommaire(int policyId)
        {
            Response<IPAActualiserPrimesCommandResponse> reponseActualiserPrime = null;


            if (await this.CalculsAJour(policyId))
            {
                // Reads the policy-level ProjectionsGlobales value at index 0; a null entry or a
                // null Value both count as absent.
                var valeurProjectionsGlobales = DataProvider.GetValue(policyId, "ProjectionsGlobales", 0, EntityType.Policy);
                if (valeurProjectionsGlobales?.Value == null)
                {
                    reponseActualiserPrime = await ActualiserSommaire(policyId);
                }
            }

            // Still null means the cheap refresh path was not taken above.
            if (reponseActualiserPrime == null)
            {
                reponseActualiserPrime = await this.ActualiserPrimes(policyId, true, false, false);
            }

            return reponseActualiserPrime.Data.CodeRetour == 0 || reponseActualiserPrime.Data.ValidationMessages.EstValide(false);
        }

        /// <summary>
        /// The mirror image of ValiderSommaire: a refresh is enough only when results are up to
        /// date and ProjectionsGlobales already holds a value. Otherwise a recalculation with
        /// projection runs, with a forced save so all results are persisted.
        /// </summary>
        protected async Task<bool> CalculerProjection(int policyId)
        {
            Response<IPAActualiserPrimesCommandResponse> reponseActualiserPrime = null;

            if (await this.CalculsAJour(policyId))
            {
                var valeurProjectionsGlobales = DataProvider.GetValue(policyId, "ProjectionsGlobales", 0, EntityType.Policy);
                if (valeurProjectionsGlobales != null && valeurProjectionsGlobales.Value != null)
                {
                    reponseActualiserPrime = await ActualiserSommaire(policyId);
                }
            }

            if (reponseActualiserPrime == null)
            {
                reponseActualiserPrime = await this.ActualiserPrimes(policyId, true, true, true);
            }

            return reponseActualiserPrime.Data.CodeRetour == 0 || reponseActualiserPrime.Data.ValidationMessages.EstValide(false);
        }

        /// <summary>
        /// Issues its own PolicyQuery on each call, so ValiderSommaire and CalculerProjection each
        /// make one extra query before deciding.
        /// </summary>
        protected async Task<bool> CalculsAJour(int policyId)
        {
            var policyInformation = await _mediator.RequestThrowAsync(new PolicyQuery { PolicyId = policyId });
            return policyInformation.Data.CalcResultsAreUpToDate;
        }

        /// <summary>
        /// Sets ViewData.Model on the controller itself, so the model stays set for anything
        /// rendered afterwards in the same request. The view is released after rendering, and the
        /// writer's text is returned.
        /// </summary>
        protected string RenderPartialViewToString(string viewName, object model)
        {
            ViewData.Model = model;
            using (var sw = new StringWriter())
            {
                var viewResult = ViewEngines.Engines.FindPartialView(ControllerContext, viewName);
                var viewContext = new ViewContext(ControllerContext, viewResult.View, ViewData, TempData, sw);
                viewResult.View.Render(viewContext, sw);
                viewResult.ViewEngine.ReleaseView(ControllerContext, viewResult.View);
                return sw.GetStringBuilder().ToString();
            }
        }

        /// <summary>
        /// When a download is forced or the app is in desktop mode, the file name goes to File,
        /// which sends it as an attachment. Otherwise only a filename Content-Disposition is
        /// appended, and the browser may display the file inline.
        /// </summary>
        protected ActionResult RetournerFichier(byte[] fichier, string nomFichier, TypeFichierTelechargement typeFichier, bool forcerTelechargement, bool forcerSauvegarde)
        {
            // The MIME type is derived from the download type and the file name, through a new
            // MimeType instance rather than the cached property.
            var mimeType = new BusinessComponents.MimeType().Obtenir(typeFichier, nomFichier);
            if (forcerTelechargement || _currentInformationService.IsDesktopMode)
            {
                if (forcerSauvegarde)
                {
                    // With forcerSauvegarde, the noopen header asks Internet Explorer to offer
                    // only saving, not opening in place.
                    Response.AddHeader("X-Download-Options", "noopen");
                }

                return File(fichier, mimeType, nomFichier);
            }

            // Exact match on the browser name reported by ASP.NET. For other browsers, "rapport
            // été.pdf" is sent as filename*=UTF-8''rapport%20%C3%A9t%C3%A9.pdf.
            if (Request.Browser.Browser == "Safari")
            {
                // les navigateurs Safari ne reconnaissent pas le format "filename*=UTF-8"
                Response.AppendHeader("Content-Disposition", "filename=" + nomFichier);
            }
            else
            {
                // Ces navigateurs (Chrome, Firefox, IE, Edge) reconnaissent le format utilisé pour supporter les caractères accentués
                Response.AppendHeader("Content-Disposition", "filename*=UTF-8''" + Uri.EscapeDataString(nomFichier));
            }


            // No name is passed here, so the header appended above is the only
            // Content-Disposition.
            return File(fichier, mimeType);
        }
        /// <summary>
        /// Neither download nor save is forced, but desktop mode still makes the file download as
        /// an attachment.
        /// </summary>
        protected ActionResult RetournerFichier(byte[] fichier, string nomFichier, TypeFichierTelechargement typeFichier)
        {
            return RetournerFichier(fichier, nomFichier, typeFichier, false, false);
        }

    }
}

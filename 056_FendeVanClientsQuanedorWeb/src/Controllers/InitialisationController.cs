/*
 * Starts a new illustration and sends the user to its Clients tab. The policy is created either
 * from the platform, family and product codes given in the query, or from the configured default
 * platform and family. The base controller context is then set up for the new policy before
 * redirecting. The firstConnect flag chooses between the normal Clients page and the
 * first-connection Clients page.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using Common.Logging;
using ShortBus;
using System;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    /// <summary>
    /// Session state is disabled, so this controller neither reads nor locks the session.
    /// </summary>
    [SessionState(System.Web.SessionState.SessionStateBehavior.Disabled)]
    public class InitialisationController : BaseController
    {
        protected readonly IIllustration _serviceIllustration;
        /// <summary>
        /// The logger is obtained under MvcApplication's type, so its entries are written under
        /// that logger's name.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(typeof(MvcApplication));



        public InitialisationController(IMediator mediator, IAssembleurRequete assembleurRequete, ICurrentInformationService currentInformationService, IProtection serviceProtection,
            IIllustration serviceIllustration,
            ICotationSpecialePolice serviceCotationSpecialePolice,
            IProduitPolice serviceProduitPolice, IProduitProtection serviceProduitProtection, IConfigurationProduit serviceConfigurationProduit, ISommaireHelper sommaireHelper)
            : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice, assembleurRequete, OngletNavigation.Clients, serviceProduitPolice, serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {

            _serviceIllustration = serviceIllustration;
        }

        #region Public methods

        [HttpGet]
        public async Task<ActionResult> InitContexte(string lang, string plateforme, string famille, string productCode, string optionProductCode, bool? firstConnect, int indexe = 1)
        {
            // Any CreationPoliceContexte cookie is taken out of the outgoing response before the
            // new illustration is created.
            var cookieCreationPoliceContexte = Response.Cookies["CreationPoliceContexte"];
            if (cookieCreationPoliceContexte != null)
            {
                _log.Debug($"Suppression Cookie CreationPoliceContexte non utilisé");
                Response.Cookies.Remove("CreationPoliceContexte");
            }

            var currentCulture = LocalizationHelper.GetCurrentOrDefaultCulture();

            // Per-request flag stored in HttpContext.Items, reset to false for this request only.
            System.Web.HttpContext.Current.Items["EstObsolete"] = false;

            ReponseService<Core.Models.IPAPolicyEx> retourServiceCreerPolice;
            // With a platform given, famille must be a numeric product-type value: int.Parse
            // throws on null or on text, e.g. "3" is cast to PolicyProductType 3.
            if (!string.IsNullOrEmpty(plateforme))
            {
                var requeteIllustration = _assembleurRequete.AssemblerCreerIllustrationRequete(
                    plateforme,
                    null,
                    (Core.Types.Enums.PolicyProductType)int.Parse(famille),
                    productCode,
                    optionProductCode,
                    null,
                    false,
                    indexe);

                retourServiceCreerPolice = await _serviceIllustration.CreerIllustration(requeteIllustration);
            }
            else
            {
                // Without a platform, the configured default platform, its default family and
                // empty product codes are used; indexe is passed either way.
                string plateformeParDefaut = _serviceConfigurationProduit.ObtenirPlateformeParDefaut().Donnees;
                var retourServiceObtnFamilleDef = _serviceConfigurationProduit.ObtenirFamilleParDefaut(plateformeParDefaut);
                var requeteIllustration = _assembleurRequete.AssemblerCreerIllustrationRequete(
                    plateformeParDefaut,
                    null,
                    retourServiceObtnFamilleDef.Donnees,
                    string.Empty,
                    string.Empty,
                    null,
                    false,
                    indexe);

                retourServiceCreerPolice = await _serviceIllustration.CreerIllustration(requeteIllustration);
            }

            // The context is set up for the newly created policy on the Clients tab before
            // redirecting to it.
            await InitialiserContexte(retourServiceCreerPolice.Donnees.PolicyId, OngletNavigation.Clients);

            // A null or false firstConnect leads to the normal Clients page. The lang parameter is
            // kept when given, else the current culture's language is used, e.g. fr-CA gives "fr".
            if (firstConnect == null || !firstConnect.Value)
                return RedirectToAction("AfficherClients", "Clients",
                    new
                    {
                        policyId = retourServiceCreerPolice.Donnees.PolicyId,
                        lang = !string.IsNullOrEmpty(lang)
                            ? lang
                            : currentCulture.TwoLetterISOLanguageName.ToLower()
                    });

            // The first-connection page always takes the current culture's language and ignores
            // the lang parameter.
            return RedirectToAction("AfficherClientsPremiereConnexion", "Clients",
                new
                {
                    policyId = retourServiceCreerPolice.Donnees.PolicyId,
                    lang = currentCulture.TwoLetterISOLanguageName.ToLower()
                });
        }

        #endregion
    }
}

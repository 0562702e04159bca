using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Repositories.Services;
using ShortBus;
using System;
using System.Web.Mvc;


namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    [RoutePrefix("{lang}/Local")]
    public class LocalController : BaseController
    {
        public LocalController(IMediator mediator, ICurrentInformationService currentInformationService,
            IProtection serviceProtection, IAssembleurRequete assembleurRequete,
            ICotationSpecialePolice serviceCotationSpecialePolice,
            IProduitPolice serviceProduitPolice, IProduitProtection serviceProduitProtection,
            IConfigurationProduit serviceConfigurationProduit, ISommaireHelper sommaireHelper)
            : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice,
                assembleurRequete, OngletNavigation.NonDefini, serviceProduitPolice, serviceProduitProtection,
                serviceConfigurationProduit, sommaireHelper)
        {
        }
        #region Public methods

        /// <summary>
        /// Requires the DSIGN_IACCMODELOCAL permission, and is posted at the base navigation tab
        /// "not defined". The desktop's synchronisation asks it without the browser's sign-in (its
        /// own HttpClient, 061's LocalWebsiteProviderHelper), so the controller's [Authorize] is
        /// lifted here; the permission is the user context's (in desktop mode, the local agent's).
        /// </summary>
        [AllowAnonymous]
        [Autorisation("DSIGN_IACCMODELOCAL")]
        [HttpPost]
        public ActionResult ObtenirNomFamilleProduit(Core.Engines.Synchronization.Requests.ObtenirNomFamilleProduitRequest requete)
        {
            // ProductCode must be numeric text, or Convert.ToInt32 throws.
            var famille = _serviceProduitProtection.ObtenirFamille((FendeVan.Core.Models.Constants.CoverageProductCode)Convert.ToInt32(requete.ProductCode), true).Donnees;
            Core.Engines.Synchronization.Response.ObtenirNomFamilleProduitResponse response = new Core.Engines.Synchronization.Response.ObtenirNomFamilleProduitResponse()
            {
                NomFamille = Labels.ResourceManager.GetString($"famille.{requete.Plateforme}.{(int)famille}.rech")
            };

            return Json(response);
        }

        #endregion
    }
}

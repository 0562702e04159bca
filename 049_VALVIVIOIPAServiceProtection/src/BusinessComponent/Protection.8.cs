using System.Collections.Generic;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using ShortBus;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Utilitaire.Interface;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Core.Models;
using VALVIVIO.IPA.Service.Protection.Interface;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using VALVIVIO.IPA.Service.Core;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Core.Repositories.Services;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public partial class Protection : IProtection, IAssure
    {
        /// <summary>
        /// Checks a coverage's eligibility. Returns the first failed service response unchanged;
        /// otherwise success. Only the COI product family gets further checks; every other family
        /// succeeds without them.
        /// </summary>
        private async Task<ReponseService> VerifierAdmissibilite(IPACoverageEx protectionEF)
        {
            // The family depends on both the product code and whether the policy is a special
            // quote, so the cast assumes Policy is always an IPAPolicyEx.
            var reponseObtenirFamilleProduit = _serviceProduitProtection.ObtenirFamille(protectionEF.ProductCode, ((IPAPolicyEx)protectionEF.Policy).EstCotationSpeciale);

            if (!reponseObtenirFamilleProduit.EstSucces)
                return reponseObtenirFamilleProduit;

            var famille = reponseObtenirFamilleProduit.Donnees;

            if (famille == PolicyProductType.COI)
            {
                // The platform configuration is looked up by the current context's product code,
                // not by the coverage's own ProductCode.
                var reponseObtenirConfig = _configurationProduitService.ObtenirConfigurationPlateforme(_currentInformationService.GetProductCode());
                if (!reponseObtenirConfig.EstSucces)
                {
                    return reponseObtenirConfig;
                }

                var policyProductConfiguration = reponseObtenirConfig.Donnees;
                // Unlike the family and configuration calls, this response's success flag is not
                // checked before Donnees is read.
                IEnumerable<UnderwritingClassProduct> classesPreferentielles = _serviceProduitProtection.ObtenirClassesPreferentielle(protectionEF.ProductCode, ((IPAPolicyEx)protectionEF.Policy).EstCotationSpeciale).Donnees;
                // The class check runs before the preferred-offer test, so that test sees the
                // coverage as the class check left it.
                VerifierAdmissibiliteClasse(protectionEF, classesPreferentielles, policyProductConfiguration);
                // The preferred offer can only be turned off here, never on: a false flag stays
                // false without calling EstAdmissible.
                protectionEF.IPA_OffrePreferentielle = protectionEF.IPA_OffrePreferentielle && _serviceOffrePreferentielle.EstAdmissible(protectionEF);
            }

            return new ReponseService() { EstSucces = true };
        }
    }
}

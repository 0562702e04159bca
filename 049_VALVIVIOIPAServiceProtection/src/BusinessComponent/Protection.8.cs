using System.Collections.Generic;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using ShortBus;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Message.Request;
using VALVIVIO.IPA.Commun.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.Message.Query;
using VALVIVIO.IPA.Service.Protection.Interface.Message.Command;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Utilitaire.Interface;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.Message.Event;
using VALVIVIO.IPA.Service.Protection.Interface.Services.Databases;
using VALVIVIO.IPA.Service.Protection.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Message.Command;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessRules;
using VALVIVIO.IPA.Service.Core.Models;
using VALVIVIO.IPA.Service.Protection.Interface;
using VALVIVIO.IPA.Service.Utilitaire.Models;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Types;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.Service.Rating.Transformations;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2.Blocks;
using VALVIVIO.IPA.Service.Core;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Service;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Service.CalculTarification;
using VALVIVIO.IPA.Service.Core.Exceptions;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using VALVIVIO.IPA.Service.Protection.Interface.Service.Rating.Calculation;
using FendeVan.Clients.Quanedor.Core.Models.Blocks.Base;
using FendeVan.Clients.Quanedor.Core.Models.BusinessRules;
using FendeVan.Clients.Quanedor.Core.Models.Coverages;
using FendeVan.Clients.Quanedor.Core.Types.Extensions;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Types.Services;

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

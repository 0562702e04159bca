using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using TypeCouverture = FendeVan.Clients.Quanedor.Core.Types.AssuranceInvalidite.TypeCouverture;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Mise en place de la logique de calculs du service protection
    /// </summary>
    public partial class Protection : IProtection, IAssure
    {
        /// <summary>
        /// Returns the product code of the first applicable option whose complementary guarantee
        /// carries codeRecherche, or null when the workflow reports no options or when none
        /// matches.
        /// </summary>
        public async Task<CoverageProductCode?> ObtenirCodeProduitOptionRevenuSecondaire(int protectionId, string codeRecherche)
        {
            var options = await _optionWF.ObtenirOptions(new ObtenirOptionsRequete { EstEnValidation = false, ProtectionId = protectionId });

            // A null Donnees, a null Options list or an empty one all end here with null, so the
            // code below can dereference Options and OptionsApplicables. OptionsApplicables itself
            // is not checked.
            if (!(options.Donnees?.Options?.Any() ?? false))
                return null;
            
            // The casts and the dynamic access throw at run time if an applicable option is not a
            // CovOptionProduct or its extension lacks an IPAGarantieComp. The set drops duplicate
            // codes and gives constant-time lookups.
            var optionsApplicablesAvecCodeRecherche = new HashSet<CoverageProductCode>(options.Donnees.OptionsApplicables
                .Where(x => ((IPAGarantieComp)((dynamic)((FendeVan.Core.Models.ACORD2.CovOptionProduct)x).OLifEExtension).IPAGarantieComp).IPACodeProtection == codeRecherche)
                .Select(x => ((FendeVan.Core.Models.ACORD2.CovOptionProduct)x).ProductCode));

            // The order of Options, not of OptionsApplicables, decides which match wins;
            // IsApplicable is required as well as membership in the set.
            return options.Donnees.Options.FirstOrDefault(x => x.IsApplicable && optionsApplicablesAvecCodeRecherche.Contains(x.ProductCode))?.ProductCode;
        }
    }
}

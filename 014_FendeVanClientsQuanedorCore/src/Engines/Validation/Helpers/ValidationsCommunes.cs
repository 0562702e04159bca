using System.Linq;
using FluentValidation.Internal;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.Produit.Interface.Service;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    /// <summary>
    /// Validations partagées par les validateurs de la police et des protections.
    /// </summary>
    public class ValidationsCommunes : IValidationsCommunes
    {
        private readonly IFendeVanValidatorFactory _validatorFactory;
        private readonly IProduitProtection _serviceProduitProtection;

        public ValidationsCommunes(IFendeVanValidatorFactory validatorFactory, IProduitProtection serviceProduitProtection)
        {
            _validatorFactory = validatorFactory;
            _serviceProduitProtection = serviceProduitProtection;
        }

        /// <summary>
        /// La validation 302 est l'admissibilité de l'assuré aux produits de la protection
        /// (règle InsuredCoverageIsEligibleForCovProducts des validateurs de protection). Les
        /// validateurs sont obtenus à l'appel : ils dépendent eux-mêmes de ce helper.
        /// </summary>
        public bool Validation302(IPACoverageEx coverage)
        {
            var validateurs = _validatorFactory.GetValidators<IPACoverageEx>(nameof(IPACoverageEx));
            var selecteur = new RulesetValidatorSelector(Rules.RuleSetType.InsuredCoverageIsEligibleForCovProducts);
            return coverage.ValidateEntity(validateurs, selecteur).All(resultat => resultat.IsValid);
        }

        /// <summary>
        /// Seule la protection qui porte l'option GRP du produit donné est visée : l'âge de
        /// l'assuré doit alors être dans les âges d'émission de la classe de tarification liée à
        /// cette option GRP.
        /// </summary>
        public bool EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(IPACoverageEx protection, CoverageProductCode productCode)
        {
            if (protection.ChildCoverages == null || !protection.ChildCoverages.Any(c => c.ProductCode == productCode))
            {
                return true;
            }

            var estCotationSpeciale = (protection.Policy as IPAPolicyEx)?.EstCotationSpeciale ?? false;
            var produit = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, estCotationSpeciale).Donnees;
            var classe = produit?.UnderwritingClassProductList
                .FirstOrDefault(u => (u.OLifEExtension as IPAUnderwritingClassProductOLifEExtension)?.IPAProductCodeGRP == productCode);
            var age = protection.InsuredCoverages?.Select(ic => ic.Insured?.Participant?.Age).FirstOrDefault(a => a != null);

            return classe == null || age == null || classe.IsEnabled(age.Value);
        }

        /// <summary>
        /// Le régime 307 est l'indicateur de regroupement homogène contractuel des renseignements
        /// professionnels : présent et à 1, la protection est valide; absent ou à 0, la validation
        /// 302 décide.
        /// </summary>
        public bool Valider302ET307(IPACoverageEx protection)
        {
            var renseignement = (protection.Policy as IPAPolicyEx)?.RenseignementProfessionnel;
            return renseignement?.RegroupeContrat == true || Validation302(protection);
        }
    }
}

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    /// <summary>
    /// Interface du helper des validations des communes.
    /// </summary>
    public interface IValidationsCommunes
    {
        /// <summary>
        /// Valide la cohérence du groupement contrat si l'indicateur de regroupement homogène contractuel est à 0 .
        /// </summary>
        /// <param name="coverage">L'IPACoverageEx à valider</param>        
        /// <returns></returns>
        bool Validation302(IPACoverageEx coverage);

        /// <summary>
        /// Valider la limite d'âge si le produit est le bon
        /// </summary>
        /// <param name="protection"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        bool EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(IPACoverageEx protection, CoverageProductCode productCode);
        /// <summary>
        /// Vérifier la présence du régime 307 et lancer la validation 302 si le régime n'existe pas o la valeur 0 et la protection n'est pas valide.
        /// </summary>
        /// <param name="protection"></param>
        /// <returns></returns>
        bool Valider302ET307(IPACoverageEx protection);
    }
}

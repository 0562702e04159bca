using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface de l'objet de la gestion des couvertures
    /// </summary>
    public interface IOption
    {
        /// <summary>
        /// Ajouter une option à la prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>L'option ajoutée</returns>
        Task<ReponseService<IPACoverageEx>> AjouterOption(AjouterOptionRequete requete);

        /// <summary>
        /// Remplacer une option à la prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>L'option ajoutée</returns>
        Task<ReponseService<IPACoverageEx>> RemplacerOption(RemplacerOptionRequete requete);

        /// <summary>
        /// Supprimer une option de la prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>La réponse du service si la suppression s'est bien effectuée</returns>
        Task<ReponseService> SupprimerOption(SupprimerOptionRequete requete);

        /// <summary>
        /// Modifier le montant d'une option de la prestation
        /// </summary>
        /// <param name="option">Les paramètres de la requête</param>
        /// <returns>Retourne la date de transaction de modification du montant de l'option</returns>
        Task<IModifierOptionReponse> ModifierMontantOption(BusinessEntity.IOption option);

        /// <summary>
        /// Permet de remplacé l'assuré de l'option de type Invalidité de revenus ou Invalidité de revenus prévus quand IDC.
        /// </summary>
        /// <param name="protectionId">Une protection</param>
        /// <param name="nouvelAssureId">Le nouvel assuré</param>
        Task RemplacerAssureDansProtection(int protectionId, int nouvelAssureId);

        /// <summary>
        /// Modifier le pourcentage de la suprime d'une option de type Salaire et des avantages ou Augmentation du coût de la vie
        /// </summary>
        Task<IModifierOptionReponse> ModifierPourcentageSurprimeOption(BusinessEntity.IOption option);

        /// <summary>
        /// Obtenir la liste des options dues pour une protection
        /// </summary>
        /// <param name="protectionId">La protection à modifier</param>
        /// <returns>Retourne les identifiants des options de la protection</returns>
        Task<IEnumerable<int>> ObtenirOptionIds(int protectionId);

        /// <summary>
        /// Modifier la période de prolongation d'une option de type Prolongation des prestations d'exonération
        /// </summary>
        /// <returns>Retourne la date de transaction de modification du montant de l'option</returns>
        Task<IModifierOptionReponse> ModifierPeriodeProlongation(BusinessEntity.IOption option);

        /// <summary>
        /// Modifier les options sélectionnées avec un changement de code produit de la protection
        /// </summary>
        Task<IModifierOptionReponse> ModifierCodeProduitSupplementaire(BusinessEntity.IOption option);
    }
}

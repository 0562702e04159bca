using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface de l'objet de la gestion des garanties prevues
    /// </summary>
    public interface IGarantie
    {
        /// <summary>
        /// Retourner la liste des garanties prévues
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>La liste des garanties prévues</returns>
        Task<ReponseService<IObtenirGarantiesReponse>> ObtenirGaranties(ObtenirGarantiesRequete requete);

        /// <summary>
        /// Ajouter une garantie à la prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>La garantie ajoutée</returns>
        Task<ReponseService<AjouterGarantieReponse>> AjouterGarantie(AjouterGarantieRequete requete);

        /// <summary>
        /// Supprimer une garantie de la prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>La réponse du service si la suppression s'est bien effectuée</returns>
        Task<ReponseService<SupprimerGarantieReponse>> SupprimerGarantieAsync(SupprimerGarantieRequete requete);

        /// <summary>
        /// Supprimer une garantie de la prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>La réponse du service si la suppression s'est bien effectuée</returns>
        ReponseService<SupprimerGarantieReponse> SupprimerGarantie(SupprimerGarantieRequete requete);

        /// <summary>
        /// Modifier une garantie prévue de la prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>La réponse du service si la modification s'est bien effectuée</returns>
        Task<ReponseService<ModifierGarantieReponse>> ModifierGarantie(ModifierGarantieRequete requete);

        /// <summary>
        /// Obtenir le type de l'attribut montant d'une garantie prévue
        /// </summary>
        /// <param name="covOptionProduct">La garantie prévue</param>
        /// <returns>Le type de l'attribut montant</returns>
        TypeDetail ObtenirTypeMontantGarantie(CovOptionProduct covOptionProduct);

        /// <summary>
        /// Returns the amounts that may be chosen for the given guarantee. When famille is null, no
        /// product family is passed, so the result is not narrowed to one family.
        /// </summary>
        List<int> ObtenirMontantsApplicables(CovOptionProduct covOptionProduct, PolicyProductType? famille = null);

        /// <summary>
        /// Obtenir les garanties prévues applicables en fonction de la protection des assurés
        /// </summary>
        /// <param name="policyEntity">La police d'assurance</param>
        /// <param name="insuredEntity">L'assuré</param>
        /// <returns>la liste des garanties prévues applicables</returns>
        List<CovOptionProduct> ObtenirGarantiesApplicablesPourProtectionsDeAssure(IPAPolicyEx policyEntity, Insured insuredEntity);
        /// <summary>
        /// Returns the guarantees that apply to the families selected on the policy.
        /// estCotationSpeciale is nullable, so callers may leave the special-rating case
        /// unspecified.
        /// </summary>
        List<VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct> ObtenirGarantiesApplicablesAuxFamillesSelectionnees(IPAPolicyEx policyEntity, bool? estCotationSpeciale);
    }
}

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Validation.Common;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface de l'objet de la gestion des prestations
    /// </summary>
    public interface IPrestation
    {
        /// <summary>
        /// Modifier la structure de prime d'une prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>Les informations modifiées</returns>
        Task<ReponseService<ModifierStructurePrimeReponse>> ModifierStructurePrime(ModifierStructurePrimeRequete requete);

        /// <summary>
        /// Modifier la surprime des prestations sauf si le code surprime de la prestation est SOLO ESSENTIEL
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="police">La police associée à la protection</param>
        Task ModifierSurprimeGenerique(ModifierSurprimePrestationRequete requete, IPAPolicyEx police);

        /// <summary>
        /// Modifier la surprime de la prestation SOLO ESSENTIEL
        /// </summary>
        /// <param name="requete">La requête</param>
        /// <param name="police">La police associée à la protection</param>
        Task ModifierSurprimeSoloEssentiel(ModifierSurprimePrestationRequete requete, IPAPolicyEx police);

        /// <summary>
        /// Assigner les Protections de Type "Accident" si une police le supporte
        /// </summary>
        /// <param name="protections">Les différentes protections de la police</param>
        /// <param name="sourceLifeCovTypeCodes">Les différents types de protection (Maladie et Accident)</param>
        /// <param name="selectionLifeCovTypeCodes">Le type supporté par que la police (« Maladie » ou « Maladie, Accident »)</param>
        /// <returns>Le nombre de protections « Accident »</returns>
        Task<int> AssignerProtectionTypeAccident(
            IEnumerable<IPACoverageEx> protections,
            IEnumerable<KeyValuePair<int, int>> sourceLifeCovTypeCodes,
            IEnumerable<KeyValuePair<int, int>> selectionLifeCovTypeCodes);

        /// <summary>
        /// Assigner les Protections de Type "Maladie"
        /// </summary>
        /// <param name="protections">Les différentes protections de la police</param>
        /// <param name="sourceLifeCovTypeCodes">Les différents types de protection (Maladie et Accident)</param>
        /// <param name="selectionLifeCovTypeCodes">Le type supporté par que la police (« Maladie » ou « Maladie, Accident »)</param>
        /// <param name="ipaFamilleInvalidite">La famille invalidité</param>
        Task<DefinirProtectionsMaladieReponse> AssignerProtectionTypeMaladie(
            IEnumerable<IPACoverageEx> protections,
            IEnumerable<KeyValuePair<int, int>> sourceLifeCovTypeCodes,
            IEnumerable<KeyValuePair<int, int>> selectionLifeCovTypeCodes,
            IPAInvalidite ipaFamilleInvalidite);

        /// <summary>
        /// Obtenir les codes de types de protection les plus élevés
        /// </summary>
        /// <param name="productCodes">Les codes produits des protections</param>
        /// <returns>Les codes de types de protection qu'on peut inscrire à la police</returns>
        IEnumerable<KeyValuePair<int, int>> ObtenirLifeCovTypeCodes(IEnumerable<int> productCodes);

        /// <summary>
        /// Runs validation 302 on a protection and returns its messages. An empty sequence means
        /// nothing was raised.
        /// </summary>
        IEnumerable<ValidationMessage> Valider302(IPACoverageEx protection);
    }
}

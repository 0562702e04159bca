using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{

    /// <summary>
    /// Interface du ProtectionViewModel
    /// </summary>
    public interface IProtectionViewModel
    {
        /// <summary>
        /// Assembler pour Responsable(s) financier(s) : Garanties
        /// </summary>
        /// <param name="retour">La réponse sérialisée du service</param>
        /// <returns>Forfait Rapports de garanties</returns>
        OptionalBenefitsViewModel AssemblerGaranties(IObtenirGarantiesReponse retour);

        /// <summary>
        /// Assemblers the avenants.
        /// </summary>
        /// <param name="obtenirAvenantReponse">Avenant sérialisé du service</param>
        /// <param name="policyProductCode">Code produit de la police.</param>
        System.Collections.Generic.List<AvenantViewModel> AssemblerAvenants(ObtenirAvenantsReponse obtenirAvenantReponse, string policyProductCode);

        /// <summary>
        /// Assemblers the protections.
        /// </summary>
        /// <param name="protections">Les protections retournées par le service de protection.</param>
        /// <param name="dateEtablissement">La date d'établissement.</param>
        /// <param name="estCotationSpeciale">if set to <c>true</c> [est cotation speciale].</param>
        /// <param name="plateforme">La plateforme de l'utilisateur.</param>
        /// <param name="situationFamiliale">Situation familiale</param>
        /// <param name="codeProvince">Code province</param>
        /// <param name="appliquerRabais">True pour appliquer le rabais fumeur sur le montant de prime ou false si aucun rabais ne doit être appliqué</param>
        Task<List<Models.ProtectionViewModel>> AssemblerProtections(IEnumerable<Protection> protections, System.DateTime dateEtablissement, bool estCotationSpeciale, string plateforme, int situationFamiliale, int codeProvince, bool appliquerRabais);

        /// <summary>
        /// Builds benefit models from the protections, using the policy and the coverage product
        /// extension for context. AssemblerPrestation does the same for a single protection.
        /// </summary>
        Task<List<PrestationViewModel>> AssemblerPrestations(IEnumerable<Protection> protections, IIllustration police, IPACoverageProductOLifEExtension produitProtection);
        Task<PrestationViewModel> AssemblerPrestation(Protection protections, IIllustration police, IPACoverageProductOLifEExtension produitProtection);
        /// <summary>
        /// Assemblers a protection from a retrieved protection from the protection service.
        /// </summary>
        /// <param name="protection">The protection retrieved from the service.</param>
        /// <param name="clients">The clients.</param>
        /// <param name="dateEtablissement">The date of the establishment.</param>
        /// <param name="estCotationSpeciale">if set to <c>true</c> [est cotation speciale].</param>
        /// <param name="plateforme">The platforme.</param>
        /// <param name="situationFamiliale">Situation familiale.</param>
        /// <param name="codeProvince">Code province</param>
        /// <param name="appliquerRabais">True pour appliquer le rabais fumeur sur le montant de prime ou false si aucun rabais ne doit être appliqué</param>
        Task<Models.ProtectionViewModel> AssemblerProtection(Protection protection, IEnumerable<IInfoClient> clients, System.DateTime dateEtablissement, bool estCotationSpeciale, string plateforme, int? situationFamiliale, int codeProvince, bool appliquerRabais);

        /// <summary>
        /// Assemblers the option.
        /// </summary>
        /// <param name="protection">The protection.</param>
        /// <param name="garantieComp">The garantie comp.</param>
        /// <param name="supprime">if set to <c>true</c> [supprime].</param>
        /// <param name="estApplicable">if set to <c>true</c> [estApplicable].</param>
        /// <param name="codeProtection">Code de la protection sélectionnée</param>
        /// <returns></returns>
        OptionViewModel AssemblerOption(IPACoverageEx protection, IPAGarantieComp garantieComp, bool supprime = false, bool estApplicable = true, string codeProtection = "");

        /// <summary>
        /// Assemblers the liste options.
        /// </summary>
        /// <param name="covOptions">The cov options.</param>
        /// <param name="productCodeProtectionParente">The product code protection parente.</param>
        /// <param name="estCotationSpeciale">Si la protection a une cotation spéciale</param>
        /// <returns></returns>
        List<OptionViewModel> AssemblerListeOptions(IEnumerable<CovOptionsInfo> covOptions, int productCodeProtectionParente, bool estCotationSpeciale);
    }
}

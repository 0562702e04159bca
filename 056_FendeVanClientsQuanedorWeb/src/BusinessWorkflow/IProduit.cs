/*
 * Workflow contract for the product screen. It builds the ProduitViewModel from a loosely typed
 * viewBag object, loads avenants, garanties and RenseignementsProfessionnels for a policy, and
 * applies a surprime change.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public interface IProduit
    {
        Task<ProduitViewModel> ObtenirViewModel(object viewBag);
        RenseignementsProfessionnelsViewModel ObtenirRenseignementsProfessionnels(int policyId, string plateforme, string langue);
        /// <summary>
        /// Needs the coverage id and the product code in addition to the policy id.
        /// </summary>
        Task<List<AvenantViewModel>> ObtenirAvenants(int policyId, int coverageId, string policyProductCode);
        Task<OptionalBenefitsViewModel> ObtenirGaranties(int policyId);
        Task MettreAJourSurprime(FieldChangeInputModel fieldChangeModel);
    }
}

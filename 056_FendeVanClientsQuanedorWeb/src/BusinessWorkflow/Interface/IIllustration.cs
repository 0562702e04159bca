/*
 * Illustration contract with a synchronous lookup of non-proposed portfolio snapshots by ids and
 * agent, plus two asynchronous yes/no validations for a policy, one of which carries a message
 * string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IIllustration
    {
        IEnumerable<RechercheIllustrationViewModel> ObtenirPortfolioSnapshotNonProposeParID(List<int> portfolioIds, int agentId);
        Task<bool> ValiderPourSauvegardeProposition(int policyId);
        Task<bool> ValiderProjection(int policyId, string message);
    }
}

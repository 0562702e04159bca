/*
 * Asynchronously resolves a report name from a policy id, a report type and a language.
 */
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IRapport
    {
        Task<string> ObtenirNomRapport(int policeId, string typeRapport, string langueUtilisee);
    }
}

/*
 * Asynchronous contract that builds the RapportProjectionPersonnaliseeViewModel for one policy and
 * an integer plateforme.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public interface IProjectionPersonnalisee
    {
        Task<RapportProjectionPersonnaliseeViewModel> ObtenirViewModel(int policeId, int plateforme);
    }
}

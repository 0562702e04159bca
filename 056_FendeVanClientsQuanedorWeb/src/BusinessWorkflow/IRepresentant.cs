/*
 * Asynchronous contract that builds the RepresentantViewModel; it takes no arguments.
 */
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public interface IRepresentant
    {
        Task<RepresentantViewModel> ObtenirViewModel();
    }
}

/*
 * Builds the ResultatViewModel for a policy; scenario defaults to 0 when callers omit it.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public interface ITableauResultat
    {
        Task<ResultatViewModel> ObtenirViewModel(int policeId, int scenario = 0);
    }
}

/*
 * Asynchronously refreshes the child protections of a whole IPAPolicyEx and reports the outcome
 * through a ReponseService.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IActualisationProtectionsEnfants
    {
        Task<ReponseService> Actualiser(IPAPolicyEx police);
    }
}

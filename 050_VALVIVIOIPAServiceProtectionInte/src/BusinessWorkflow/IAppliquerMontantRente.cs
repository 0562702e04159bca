/*
 * Applies an annuity amount from the request inside the caller's database context. The Task
 * carries no result, so a failure can only surface through the task itself.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IAppliquerMontantRente
    {
        Task Appliquer(AppliquerMontantRenteRequete requete, IIPAFendeVanDbContext contexteBD);
    }
}

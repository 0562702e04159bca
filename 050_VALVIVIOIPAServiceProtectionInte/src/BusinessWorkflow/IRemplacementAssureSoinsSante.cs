/*
 * Replaces the insured on a health-care coverage from a RemplacerAssureSoinsSanteRequete within
 * the caller's database context, returning only a ReponseService status.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;

using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IRemplacementAssureSoinsSante
    {
        Task<ReponseService> RemplacerAssure(RemplacerAssureSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD);
    }
}

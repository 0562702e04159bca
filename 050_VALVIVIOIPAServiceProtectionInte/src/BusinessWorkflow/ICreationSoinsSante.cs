/*
 * Creates a health-care coverage within an IIPAFendeVanDbContext supplied by the caller and
 * returns a string result wrapped in a ReponseService.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;

using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface ICreationSoinsSante
    {
        Task<ReponseService<string>> Creer(CreationSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD);
    }
}

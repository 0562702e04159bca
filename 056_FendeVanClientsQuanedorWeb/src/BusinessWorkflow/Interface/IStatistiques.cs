/*
 * Produces the statistics report from a ProduireStatistiquesRequete as bytes wrapped in a
 * ReponseService.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IStatistiques
    {
        ReponseService<byte[]> Produire(ProduireStatistiquesRequete requete);
    }
}

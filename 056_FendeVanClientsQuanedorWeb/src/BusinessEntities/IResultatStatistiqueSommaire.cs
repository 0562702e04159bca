/*
 * Read-only contract that gives a summary result its IdReseau.
 */
namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public interface IResultatStatistiqueSommaire
    {
        int IdReseau { get; }
    }
}

/*
 * Plain data holder with a single settable string, the family name.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Synchronization.Response
{
    public class ObtenirNomFamilleProduitResponse
    {
        public string NomFamille { get; set; }
    }
}

/*
 * Plain data holder with two settable strings: a platform and a product code.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Synchronization.Requests
{
    public class ObtenirNomFamilleProduitRequest
    {
        public string Plateforme { get; set; }
        public string ProductCode { get; set; }
    }
}

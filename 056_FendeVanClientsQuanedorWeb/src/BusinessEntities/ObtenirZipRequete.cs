/*
 * Request carrying a single encrypted token as a string.
 */
namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class ObtenirZipRequete
    {
        public string tokenEncrypte { get; set; }
    }
}

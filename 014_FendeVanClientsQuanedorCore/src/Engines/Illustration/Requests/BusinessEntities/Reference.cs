/*
 * Holds four string reference values; each stays null until set.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities
{
    public class Reference
    {
        public string noReference { get; set; }

        public string transitSource { get; set; }

        public string transitRemunere { get; set; }
        public string codeOrigineCapsil { get; set; }
    }
}

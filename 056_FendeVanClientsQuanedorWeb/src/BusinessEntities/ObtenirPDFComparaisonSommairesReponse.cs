/*
 * Returns the service status together with the generated comparison PDF as raw bytes.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class ObtenirPDFComparaisonSommairesReponse
    {
        public ReponseService Response { get; set; }

        public byte[] PDF { get; set; }
    }
}

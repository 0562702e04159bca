/*
 * Carries the service status together with the comparison report XML that was built.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class CreerXMLRapportComparaisonReponse
    {
        public ReponseService Response { get; set; }

        public XElement XML { get; set; }
    }
}

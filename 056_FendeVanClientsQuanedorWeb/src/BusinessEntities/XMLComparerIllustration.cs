/*
 * Wraps a VuesSommaire XML element, created empty in the constructor so it is never null unless
 * reassigned.
 */
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class XMLComparerIllustration
    {
        public XMLComparerIllustration()
        {
            VuesSommaire = new XElement("VuesSommaire");
        }

        public XElement VuesSommaire { get; set; }
    }
}

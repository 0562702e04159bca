/*
 * Renders an XML document with a named XSL file into PDF bytes, asynchronously.
 */
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    public interface IEnginRendu
    {
        Task<byte[]> GenererPDF(XDocument donnees, string fichierXSL);
    }
}

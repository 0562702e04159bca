/*
 * Turns a comparison XML element into a PDF by wrapping it in a document and handing it to the
 * render engine with the comparison XSL stylesheet.
 */
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class PDFComparaisonSommairesGenerateur
    {
        private const string RELATIVE_PATH_RAPPORT_COMPARAISON_SOMMAIRES = @"Reports\Comparaison\Comparaison.xsl";
        private readonly IEnginRendu _enginRendu;
        /// <summary>
        /// Resolved once per process against the application base directory, so the stylesheet must
        /// sit under Reports\Comparaison relative to it.
        /// </summary>
        private static readonly string fichierXSL = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, RELATIVE_PATH_RAPPORT_COMPARAISON_SOMMAIRES);

        public PDFComparaisonSommairesGenerateur(IEnginRendu enginRendu)
        {
            _enginRendu = enginRendu;
        }

        public async Task<byte[]> GenererPDF(System.Xml.Linq.XElement xmlRequete)
        {
            return await _enginRendu.GenererPDF(new XDocument(xmlRequete), fichierXSL);
        }
    }
}

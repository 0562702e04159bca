/*
 * Renders an XML data document to PDF. An XSL stylesheet is applied to produce an XSL-FO document,
 * which is serialized without formatting and sent to the report service.
 */
using FendeVan.Clients.Quanedor.Core.Tools.Transformation;
using FendeVan.ReportingServices;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    public class EnginRendu : IEnginRendu
    {
        private readonly IXsl2Processor xsl2Processor;
        private readonly IReportService serviceRapport;

        /// <summary>
        /// The lock is static, so it is shared by every instance.
        /// </summary>
        private static object _syncRoot = new object();

        public EnginRendu(IXsl2Processor xsl2Processor, IReportService serviceRapport)
        {
            this.xsl2Processor = xsl2Processor;
            this.serviceRapport = serviceRapport;
        }

        public async Task<byte[]> GenererPDF(XDocument donnees, string fichierXSL)
        {
            XDocument xslFO;
            // The processor keeps the stylesheet loaded between ChargerXSL and Transformer, so the
            // two calls are held together to stop another thread loading a different stylesheet in
            // between.
            lock (_syncRoot)
            {
                this.xsl2Processor.ChargerXSL(fichierXSL);
                xslFO = this.xsl2Processor.Transformer(donnees);
            }

            // The report-service call runs outside the lock.
            return await serviceRapport.GenerateReport(xslFO.ToString(SaveOptions.DisableFormatting));
        }
    }
}

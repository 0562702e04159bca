/*
 * Renders an XSL-FO document to PDF through a SOAP rendering service client rather than a local
 * process. GenerateReport wraps the XML in an XmlDataSource, requests PDF output, adds restrictive
 * PDF settings with a random owner password unless the request asks for an editable PDF, and
 * returns the rendered bytes.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Web;
using VALVIVIO.IPA.Service.Rapport.EcrionService;
using FendeVan.ReportingServices;

namespace VALVIVIO.IPA.Service.Rapport
{
    public class RemoteReportService : IReportService
    {
        private const int LONGUEUR_MOT_PASSE = 10;
        private readonly IGenerateurMotDePasse _generateurMotDePasse;

        public RemoteReportService(IGenerateurMotDePasse generateurMotDePasse)
        {
            _generateurMotDePasse = generateurMotDePasse;
        }

        public async Task<byte[]> GenerateReport(byte[] xmlData)
        {
            return await GenerateReport(new UTF8Encoding().GetString(xmlData));
        }

        public async Task<byte[]> GenerateReport(string xml)
        {
            var inputDataSource = new XmlDataSource
            {
                Content = xml,
                Format = InputFormat.XSLFO
            };

            var renderingParameters = new RenderingParameters
            {
                OutputFormat = OutputFormat.PDF
            };

            // Absent or false means the PDF keeps copying and printing but disallows assembly and
            // editing of contents or annotations.
            bool laisserPDFModifiable = (bool?)HttpContext.Current.Items["LaisserPDFModifiable"] ?? false;
            if (!laisserPDFModifiable)
            {
                renderingParameters.PDFOutputSettings = new PDFOutputSettings
                {
                    AllowAssembly = false,
                    AllowCopy = true,
                    AllowDegradedPrinting = true,
                    AllowModifyAnnotations = false,
                    AllowModifyContents = false,
                    AllowPrinting = true,
                    OwnerPassword = _generateurMotDePasse.Generer(LONGUEUR_MOT_PASSE)
                };
            }

            // Binding and address come from the client endpoint configuration with this name.
            var service = new xfwsSoapClient("ecrionService");
            var response = await service.RenderAsync(inputDataSource, renderingParameters);
            return response.RenderResult;
        }
    }
}

/*
 * Renders a PDF by sending XSL-FO XML to a SOAP rendering service. GenerateReport encodes the XML
 * as UTF-8 and wraps it with PDF output parameters in a request. It posts that request over a
 * basic HTTP binding to the configured address and returns the bytes from the response body.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.ReportingServices.EcrionWebService;

namespace FendeVan.ReportingServices
{
    public class RemoteReportService : IReportService
    {
        private readonly string server;
        readonly ILog log = LogManager.GetCurrentClassLogger();

        public RemoteReportService()
        {
            // The address is read once here and reused for every call to GenerateReport.
            server = ConfigurationManager.AppSettings["RemoteReportService:address"];
        }

        public RemoteReportService(string server)
        {
            this.server = server;
        }


        public async Task<byte[]> GenerateReport(string xml)
        {
            log.Info("Generating report...");

            var parameters = GetRenderingParameters();

            log.Debug(m => m("Xml used to generate report " + xml));

            //build service
            var endpointAddress = new EndpointAddress(server);

            //Message to send as Xsl-FO DataSource
            var message = Encoding.UTF8.GetBytes(xml);
            log.Debug("Xml encoded to UTF8");

            var xslfo = new RenderRequestBody(message, parameters);
            var request = new RenderRequest(xslfo);
            log.Debug("XSL-FO Datasource created");
            var binding = new BasicHttpBinding();
            // The binding's default limit of 65,536 bytes would reject most PDF responses, so it
            // is raised to 20,000,000 bytes.
            binding.MaxReceivedMessageSize = 20000000;
            //Call Service
            var client = new UltrascaleSoapClient(binding, endpointAddress);
            log.Info("Calling rendering server...");
            var response = await client.RenderAsync(request);
            log.Info("Report generated");

            return response.Body.RenderResult;
        }

        public async Task<byte[]> GenerateReport(byte[] xmlData)
        {
            var xml = new UTF8Encoding().GetString(xmlData);

            return await GenerateReport(xml);
        }
        
        #region Private Methods

        private RenderingParameters GetRenderingParameters()
        {
            // Only the two required formats are set. The optional settings stay null and, because
            // they are marked EmitDefaultValue=false, are left out of the message.
            var parameters = new RenderingParameters
            {
                InputFormat = InputFormat.XSLFO,
                OutputFormat = OutputFormat.PDF

            };

            log.DebugFormat("With output format PDF");

            return parameters;
        }

        #endregion
    }
}

/*
 * Builds the XML data document for a report by running an XSLT 2 transform. It loads Main.xsl from
 * a Reports folder chosen by the current policy's product group code. It then asks the mediator
 * for the raw report data through GenerateReportDataCommand and transforms that data into a memory
 * stream. Last, it parses the stream back as an XDocument.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Transformation;
using ShortBus;
using log4net;

namespace FendeVan.Core.Workflows.Reports.Helpers
{
    [Bind]
    public class ReportDataDocumentHelper : IReportDataDocumentHelper
    {
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ReportDataDocumentHelper(IMediator mediator, ICurrentInformationService currentInformationService)
        {
            _mediator = mediator;
            _currentInformationService = currentInformationService;
        }
        public async Task<XDocument> GenerateReportDataDocument(int policyId, ReportInformation reportInformation, bool adjusted)
        {
            XDocument outputXDocument;

            // The processor is disposed when the block ends, after the output has been parsed into
            // outputXDocument.
            using (var xsl2Processor = new Xsl2Processor())
            {
                var xslOutputStream = new MemoryStream();

                //Set main xsl based on policy product code
                try
                {
                    var policyProductGroupCode = _currentInformationService.GetPolicyProductGroupCode().ToString();
                    // For a product group code of ABC the main stylesheet is <assembly
                    // folder>\..\Reports\ABC\Main.xsl, and the same folder, as a file URI, is
                    // passed as the include directory.
                    var path = String.Format("\\..\\Reports\\{0}\\", policyProductGroupCode);
                    // Path.GetDirectoryName on the code base URI leaves a file:\ prefix, which the
                    // Replace removes to give a plain folder path.
                    var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace("file:\\", "");
                    var mainReport = string.Format("{0}{1}{2}", directory, path, "Main.xsl");
                    var includeDirectory = string.Format("file:///{0}{1}", directory, path);
                    xsl2Processor.Load(mainReport, includeDirectory);
                }
                catch (Exception generateDataException)
                {
                    // Failures while reading the product group code or loading the stylesheet are
                    // logged and rethrown as a plain Exception with the same message.
                    this._log.Error(generateDataException.Message);
                    throw new Exception(generateDataException.Message);
                }

                var reportData = await this._mediator.RequestAsync(new GenerateReportDataCommand
                {
                    ReportInformation = reportInformation,
                    PolicyId = policyId,
                    Adjusted = adjusted,
                });

                //Transform input document into text document
                xsl2Processor.Transform(reportData.Data.ReportData, new XmlTextWriter(xslOutputStream, System.Text.Encoding.UTF8));

                // Writing the transform output leaves the stream positioned after the data, so it
                // is rewound before XDocument.Load reads it.
                xslOutputStream.Position = 0;

                outputXDocument = XDocument.Load(xslOutputStream);
                xslOutputStream.Close();
            }

            return outputXDocument;
        }
    }
}

/*
 * Produces the final PDF bytes for a report. It sets the report type and language, then has
 * IReportDataDocumentHelper build the XML data document for the policy. That XML goes as a string
 * to IReportService for rendering. Finally IMergePdfTool merges the rendered PDF with the included
 * PDF attachments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.ReportingServices;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.Reports.Helpers
{
    [Bind]
    public class GenerateReportHelper : IGenerateReportHelper
    {
        private readonly IReportDataDocumentHelper _reportDataDocumentHelper;
        private readonly IReportService _reportService;
        private readonly IMergePdfTool _pdfTool;

        public GenerateReportHelper(IReportDataDocumentHelper reportDataDocumentHelper, IReportService reportService, IMergePdfTool pdfTool)
        {
            _reportDataDocumentHelper = reportDataDocumentHelper;
            _reportService = reportService;
            _pdfTool = pdfTool;
        }

        public async Task<byte[]> GeneratePdfReport(GenerateReportCommand command)
        {
            if (command.ReportInformation == null)
            {
                throw new Exception("ReportInformation must contain non-null value.");
            }

            var reportInformation = command.ReportInformation;

            // The command's report type overwrites whatever the report information carried, so the
            // data document is built for the requested type.
            reportInformation.ReportType = command.ReportType;

            // Make sure report language has a value
            if (reportInformation.Language == null)
            {
                reportInformation.Language = ReportLanguageHelper.GetLanguageFromCulture();
            }

            var documentInformation = await _reportDataDocumentHelper.GenerateReportDataDocument(command.PolicyId, reportInformation, command.Adjusted);

            // The rendered PDF is first in the stream list, so the merged document starts with the
            // report and is followed by the attachments in list order.
            using (var memoryStream = new MemoryStream(await _reportService.GenerateReport(documentInformation.ToString())))
            {
                List<Stream> pdfStreams = new List<Stream> { memoryStream };

                pdfStreams.AddRange(reportInformation.AttachedFiles.Where(f => f.FileType == "PDF" && f.Included)
                    .Select(attachment => new MemoryStream(attachment.File)));

                // The cast requires MergePdf to return a MemoryStream, and ToArray copies its
                // whole content regardless of the stream's current position.
                return ((MemoryStream)_pdfTool.MergePdf(pdfStreams)).ToArray();
            }
        }
    }
}

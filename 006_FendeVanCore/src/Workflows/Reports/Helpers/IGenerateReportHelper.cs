/*
 * Declares an awaitable generation of a PDF report, returned as raw bytes, from a
 * GenerateReportCommand.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Reports.Commands;

namespace FendeVan.Core.Workflows.Reports.Helpers
{
    public interface IGenerateReportHelper
    {
        Task<byte[]> GeneratePdfReport(GenerateReportCommand command);
    }
}

/*
 * Declares two assemblers that each take the same ReportReportOption. One returns
 * ReportOptionInformation and the other IPAReportOptionInformation, so implementers build both
 * forms from one option.
 */
using FendeVan.Core.Models;

using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Assembleur
{
    public interface IReportInformation
    {
        ReportOptionInformation AssemblerReportOptionInformation(ReportReportOption option);

        IPAReportOptionInformation AssemblerIPAReportOptionInformation(ReportReportOption option);
    }
}

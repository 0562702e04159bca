/*
 * Contract that turns a raw request string and response string, plus report information and a
 * policy id, into a ReportDataItem asynchronously; the database context is optional.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Workflows.Reports.Common;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports
{
    public interface IReportDataProvider : IScopedDependency
    {
        Task<ReportDataItem> GenerateReportData(string request, string response, ReportInformation reportInformation, int policyId, IFendeVanDbContext dbContext = null);
    }
}

/*
 * Contract that builds an XElement extension block for a report from report information and a
 * policy id, asynchronously, with an optional database context.
 */
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports
{
    public interface IContextualReportDataProvider : IScopedDependency
    {
        Task<XElement> GetOLifEExtensionXElement(ReportInformation reportInformation, int policyId, Models.DatabaseContexts.IFendeVanDbContext dbContext = null);
    }
}

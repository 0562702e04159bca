/*
 * Contract that builds report options XML from report information and a policy id synchronously,
 * with an optional database context.
 */
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces
{
    public interface IReportOptionsXmlGenerator : IScopedDependency
    {
        XElement GenerateXml(ReportInformation reportInformation, int policyId,
            Models.DatabaseContexts.IFendeVanDbContext dbContext = null);
    }
}

/*
 * Builds the report's OLifEExtension element by resolving up to six XML generators from the kernel
 * and appending each one's output as a child. A generator with no binding is skipped, so the
 * element holds only the sections that are registered. Those sections keep the fixed order of the
 * checks below: report options, business card, illustration number, underwriting requirements,
 * transactions, graph information.
 */
using System.Xml.Linq;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports.TalbeRio
{
    public class ContextualReportDataProvider : IContextualReportDataProvider
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public ContextualReportDataProvider(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public async System.Threading.Tasks.Task<XElement> GetOLifEExtensionXElement(ReportInformation reportInformation, int policyId, Models.DatabaseContexts.IFendeVanDbContext dbContext = null)
        {
            var result = new XElement("OLifEExtension");

            // TryGet yields null rather than throwing when a generator has no binding, and each
            // use below is guarded by its own null check.
            var reportOptionsXmlGenerator = _fendeVanKernel.TryGet<IReportOptionsXmlGenerator>();
            var businessCardXmlGenerator = _fendeVanKernel.TryGet<IBusinessCardXmlGenerator>();
            var illustrationNumberXmlGenerator = _fendeVanKernel.TryGet<IIllustrationNumberXmlGenerator>();
            var underwritingRequirementsXmlGenerator = _fendeVanKernel.TryGet<IUnderwritingRequirementsXmlGenerator>();
            var transactionsXmlGenerator = _fendeVanKernel.TryGet<ITransactionsXmlGenerator>();
            var graphInformationXmlGenerator = _fendeVanKernel.TryGet<IGraphInformationXmlGenerator>();

            if (reportOptionsXmlGenerator != null)
            {
                // Only the report options generator receives the whole report information; the
                // others get the policy id or a single field of it.
                result.Add(reportOptionsXmlGenerator.GenerateXml(reportInformation, policyId));
            }

            if (businessCardXmlGenerator != null)
            {
                result.Add(businessCardXmlGenerator.GenerateXml(reportInformation.BusinessCard));
            }

            if (illustrationNumberXmlGenerator != null)
            {
                result.Add(illustrationNumberXmlGenerator.GenerateXml(policyId));
            }

            if (underwritingRequirementsXmlGenerator != null)
            {
                result.Add(underwritingRequirementsXmlGenerator.GenerateXml(policyId));
            }

            if (transactionsXmlGenerator != null)
            {
                // The two asynchronous generators are awaited one after the other, so the graph
                // section is requested only after the transactions section is complete and stays
                // after it.
                result.Add(await transactionsXmlGenerator.GenerateXml(policyId));
            }

            if (graphInformationXmlGenerator != null)
            {
                result.Add(await graphInformationXmlGenerator.GenerateXml(policyId, reportInformation.Language));
            }

            return result;
        }
    }
}

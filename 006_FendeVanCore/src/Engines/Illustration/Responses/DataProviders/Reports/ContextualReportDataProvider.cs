/*
 * Builds the OLifEExtension XML element for a report by asking the kernel for up to seven section
 * generators and appending the output of each one it resolves. The generators are resolved on
 * every call rather than injected, so a generator that resolves to null just leaves its section
 * out. The same optional database context goes to every generator that takes one. Sections are
 * added in a fixed order, and the two asynchronous generators are awaited one after the other.
 */
namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports
{
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Workflows.Reports.Common;
    using FendeVan.Shared.Infrastructure.Ninject;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

    [Bind]
    public class ContextualReportDataProvider : IContextualReportDataProvider
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public ContextualReportDataProvider(IFendeVanKernel fendeVanKernel)
        {
            this._fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// reportInformation is dereferenced for BusinessCard and Language, so it must be non-null
        /// whenever those generators resolve.
        /// </summary>
        public async Task<XElement> GetOLifEExtensionXElement(ReportInformation reportInformation,
            int policyId,
            IFendeVanDbContext dbContext = null)
        {
            var oLifeElement = new XElement("OLifEExtension");
            var reportOptionsXmlGenerator = this._fendeVanKernel.TryGet<IReportOptionsXmlGenerator>();
            var businessCardXmlGenerator = this._fendeVanKernel.TryGet<IBusinessCardXmlGenerator>();
            var illustrationNumberXmlGenerator = this._fendeVanKernel.TryGet<IIllustrationNumberXmlGenerator>();
            var requirementsXmlGenerator = this._fendeVanKernel.TryGet<IUnderwritingRequirementsXmlGenerator>();
            var transactionXmlGenerator = this._fendeVanKernel.TryGet<ITransactionsXmlGenerator>();
            var importantEventsXmlGenerator = this._fendeVanKernel.TryGet<IImportantEventsXmlGenerator>();
            var graphInformationXmlGenerator = this._fendeVanKernel.TryGet<IGraphInformationXmlGenerator>();

            // The order of these checks sets the order of the child elements. A null generator
            // skips its section.
            if (reportOptionsXmlGenerator != null)
                oLifeElement.Add(reportOptionsXmlGenerator.GenerateXml(reportInformation, policyId, dbContext));

            if (businessCardXmlGenerator != null)
                oLifeElement.Add(businessCardXmlGenerator.GenerateXml(reportInformation.BusinessCard, dbContext));

            if (illustrationNumberXmlGenerator != null)
                oLifeElement.Add(illustrationNumberXmlGenerator.GenerateXml(policyId, dbContext));

            if (requirementsXmlGenerator != null)
                oLifeElement.Add(requirementsXmlGenerator.GenerateXml(policyId, dbContext));

            // Awaiting here keeps all generator calls sequential, so the shared dbContext is not
            // used concurrently and the child order matches the code order.
            if (transactionXmlGenerator != null)
                oLifeElement.Add(await transactionXmlGenerator.GenerateXml(policyId, dbContext));

            if (importantEventsXmlGenerator != null)
                oLifeElement.Add(importantEventsXmlGenerator.GenerateXml(policyId, dbContext));

            if (graphInformationXmlGenerator != null)
                oLifeElement.Add(await graphInformationXmlGenerator.GenerateXml(policyId, reportInformation.Language, dbContext));

            return oLifeElement;
        }
    }
}

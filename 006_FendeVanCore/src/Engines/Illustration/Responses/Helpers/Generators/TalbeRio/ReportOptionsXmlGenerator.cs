/*
 * Builds the ReportOptions XML, which sets the report's culture and audience and says which
 * sections to show. It combines the caller's ReportInformation with money-in flags from the
 * policy's annuity, fetched through the mediator.
 */
using System.Linq;
using System.Xml.Linq;

using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Queries;
using FendeVan.Core.Workflows.Reports.Common;
using ShortBus;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.TalbeRio
{
    public class ReportOptionsXmlGenerator : IReportOptionsXmlGenerator
    {
        private readonly IMediator _mediator;

        public ReportOptionsXmlGenerator(IMediator mediator)
        {
            _mediator = mediator;
        }

        public XElement GenerateXml(ReportInformation reportInformation, int policyId, Models.DatabaseContexts.IFendeVanDbContext dbContext = null)
        {
            var annuityResult = _mediator.Request<AnnuityQueryResponse>(new AnnuityQuery { PolicyId = policyId });

            var reportOptionsXml = new XElement("ReportOptions");

            // French gives fr-CA; every other language, English included, gives en-US.
            reportOptionsXml.Add(new XElement("Culture",
                reportInformation.Language == Language.French ? "fr-CA" : "en-US"));
            reportOptionsXml.Add(new XElement("DesignedFor", reportInformation.DesignedFor));
            // True only when a business card is present and a "BusinessCardInformation" option is
            // switched on. A bool content is written as "true" or "false".
            reportOptionsXml.Add(
                new XElement("ShowBusinessCard",
                             reportInformation.BusinessCard != null &&
                             reportInformation.ReportOptions.Any(
                                 o => o.ReportOptionKey == "BusinessCardInformation" && o.Value)));
            // Each series flag is copied straight from the annuity query's data, one flag per
            // investment, income and estate class.
            reportOptionsXml.Add(new XElement("ShowInvestmentSeries", annuityResult.Data.MoneyInInvestmentClass));
            reportOptionsXml.Add(new XElement("ShowIncomeSeries", annuityResult.Data.MoneyInIncomeClass));
            reportOptionsXml.Add(new XElement("ShowEstateSeries", annuityResult.Data.MoneyInEstateClass));

            return reportOptionsXml;
        }
    }
}

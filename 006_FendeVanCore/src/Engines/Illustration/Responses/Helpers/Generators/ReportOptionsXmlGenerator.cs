/*
 * Builds the ReportOptions XML element that tells the report which sections to render for a report
 * request. Culture, audience, notes and type are copied from the request. Most show flags come
 * from looking up named keys in its ReportOptions list. A user group element is added only when
 * the current agent has one.
 */
using System.Configuration;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators
{
  [Bind((string)null)]
  public class ReportOptionsXmlGenerator : IReportOptionsXmlGenerator
  {
    private readonly ICurrentInformationService _currentInformationService;
    private readonly IReportLanguageHelper _reportLanguageHelper;

    public ReportOptionsXmlGenerator(ICurrentInformationService currentInformationService, IReportLanguageHelper reportLanguageHelper)
    {
      _currentInformationService = currentInformationService;
      _reportLanguageHelper = reportLanguageHelper;
    }

    public XElement GenerateXml(ReportInformation reportInformation, int policyId, IFendeVanDbContext dbContext = null)
    {
      var returnValue = new XElement("ReportOptions");
      // A null language is passed as 0 to the language helper, which turns it into the culture
      // string.
      returnValue.Add(new XElement("Culture", _reportLanguageHelper.GetCultureStringFromLanguage(reportInformation.Language ?? 0)));

      returnValue.Add(new XElement("designedFor", reportInformation.DesignedFor));
      returnValue.Add(new XElement("reportNotes", reportInformation.ReportNotes));
      returnValue.Add(new XElement("ReportType", reportInformation.ReportType));
      // Each flag is true only when some option with this exact key has Value true; a missing key
      // gives false, and with duplicate keys any true entry wins.
      returnValue.Add(new XElement("showCoverPage", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "CoverPage" && o.Value)));
      // Also needs a business card to be attached, so the flag stays false when no card is
      // present, even if the option is on.
      returnValue.Add(new XElement("showBusinessCard", reportInformation.BusinessCard != null && reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "BusinessCardInformation" && o.Value)));
      returnValue.Add(new XElement("showMarketingPage", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "MarketingPage" && o.Value)));
      returnValue.Add(new XElement("showPlanDescription", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "PlanDescription" && o.Value)));
      returnValue.Add(new XElement("showCoverageSummary", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "CoverageAndPremiumSummary" && o.Value)));
      returnValue.Add(new XElement("showPlanSummary", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "PlanSummary" && o.Value)));
      returnValue.Add(new XElement("showCoverageDetails", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "CoverageDetails" && o.Value)));
      returnValue.Add(new XElement("showTaxDetails", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "TaxDetails" && o.Value)));
      returnValue.Add(new XElement("showTaxDetailsWithCDA", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "TaxDetailsWithCDACredit" && o.Value)));
      returnValue.Add(new XElement("showInternalRateReturn", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "InternalRateOfReturn" && o.Value)));
      returnValue.Add(new XElement("showImportantIllustrationNote", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "ImportantIllustrationNotes" && o.Value)));
      returnValue.Add(new XElement("showUnderwritingRequirements", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "UnderwritingRequirements" && o.Value)));
      // Needs both the option and non-blank notes, so notes made only of whitespace keep the
      // section hidden.
      returnValue.Add(new XElement("showReportNotes", reportInformation.ReportOptions.Any(o => o.ReportOptionKey == "IncludeReportNotes" && o.Value) && !string.IsNullOrWhiteSpace(reportInformation.ReportNotes)));
      // These two flags come straight from properties on the request, not from the ReportOptions
      // list.
      returnValue.Add(new XElement("showAdvisorUnderwritingRequirements", reportInformation.UnderwritingRequirements));
      returnValue.Add(new XElement("showCommissionSummary", reportInformation.CommissionSummary));
      // The check uses the service's current agent, while the written value comes from the agent
      // stored in HttpContext items under "CurrentAgent". An empty user group there is replaced by
      // the DefaultUserGroup app setting, but null or whitespace values are written as they are.
      if (_currentInformationService.GetCurrentAgentSync().UserGroup != null)
      {
        returnValue.Add(new XElement("UserGroup", ((Core.Workflows.Agents.Common.AgentInformation)HttpContext.Current.Items["CurrentAgent"]).UserGroup == "" ? ConfigurationManager.AppSettings["DefaultUserGroup"] : ((Core.Workflows.Agents.Common.AgentInformation)HttpContext.Current.Items["CurrentAgent"]).UserGroup));
      }
      return returnValue;
    }
  }
}

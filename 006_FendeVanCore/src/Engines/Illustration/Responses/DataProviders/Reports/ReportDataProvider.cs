/*
 * Builds the XML document a report is rendered from. The request is parsed, and the calculation
 * response is converted with an XSL template embedded in FendeVan.Core and wrapped in a
 * TXLifeResponse element placed after /TXLife/TXLifeRequest. Language-filtered resources,
 * optionally extended with user-group resources, then go right after the request, and any
 * contextual extra data goes after the response. The result runs request, resources, response,
 * extra. Failures are logged and returned in ReportDataItem instead of thrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Transformation;
using log4net;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports
{
    [Bind]
    public class ReportDataProvider : IReportDataProvider
    {
        private readonly ILog _log = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Name of the embedded XSL resource applied to the response, looked up in the
        /// FendeVan.Core assembly.
        /// </summary>
        private const string XslAcordToAdminServer = "FendeVan.Core.Engines.Illustration.Responses.Transformations.Templates.Response_AsXML_V10_TO_V8.xsl";
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ITransformationTool _transformationTool;
        private readonly IReportLanguageHelper _reportLanguageHelper;

        public ReportDataProvider(ICurrentInformationService currentInformationService
            , IFendeVanKernel fendeVanKernel
            , ITransformationTool transformationTool
            , IReportLanguageHelper reportLanguageHelper)
        {
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
            _transformationTool = transformationTool;
            _reportLanguageHelper = reportLanguageHelper;
        }

        public async Task<ReportDataItem> GenerateReportData(string request
            , string response, ReportInformation reportInformation, int policyId, IFendeVanDbContext dbContext = null)
        {
            // Starts as a success; each failure path below sets HasError and Exception, so callers
            // check the item instead of catching.
            var returnValue = new ReportDataItem { HasError = false, Exception = null };
            try
            {
                var xDocumentReport = XDocument.Parse(request);
                var xDocumentResponse = _transformationTool.ApplyTransform(Assembly.Load("FendeVan.Core"), XslAcordToAdminServer, response);
                if (xDocumentResponse != null)
                {
                    // If the request lacks this path, the null element makes the next insert
                    // throw, and the catch turns that into an error item.
                    var tXLifeRequest = xDocumentReport.XPathSelectElement("/TXLife/TXLifeRequest");

                    var tXLifeResponseElement = new XElement("TXLifeResponse");
                    tXLifeResponseElement.Add(XElement.Parse(xDocumentResponse.ToString()));

                    tXLifeRequest.AddAfterSelf(tXLifeResponseElement);

                    // Resources are inserted directly after the request element, so they end up
                    // ahead of the TXLifeResponse element added above.
                    AddResourceToReportData(tXLifeRequest, reportInformation.Language);
                    await AddExtraToReportData(tXLifeResponseElement, reportInformation, policyId, dbContext);

                    returnValue.Value = xDocumentReport;
                }
                else
                {
                    returnValue.HasError = true;
                    returnValue.Exception = new System.Exception("Error converting v10 response to v8");
                    _log.Error(returnValue.Exception);
                }
            }
            catch (System.Exception ex)
            {
                _log.Error("Error generating report xdocument.",ex);
                returnValue.HasError = true;
                returnValue.Exception = ex;
            }
            return returnValue;
        }


        private void AddResourceToReportData(XElement tXLifeResponseElement, Language? language)
        {
            var strExeFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            var reportsPath = string.Format(@"{0}\..\Reports\", strExeFilePath).Replace(@"file:\", "");
            var resourceFilePath = GetFilePathByProduct(reportsPath, "ReportsResources.xml");

            if (resourceFilePath == null) return;
            var resources = XDocument.Load(resourceFilePath);

            // Language filtering runs before user-group resources are merged, so those merged
            // elements keep all their cultures.
            RemoveOtherLanguageResources(resources, language);
            AddDefaultUserGroupResourceToReportData(resources);

            tXLifeResponseElement.AddAfterSelf(XElement.Parse(resources.ToString()));
        }

        /// <summary>
        /// Tries the most specific file first. With group G and product P it checks
        /// prefix\G\P\suffix, then prefix\G\suffix, then prefix\suffix, and returns null if none
        /// exists; a blank code skips the levels that need it.
        /// </summary>
        private string GetFilePathByProduct(string pathPrefix, string pathSuffix)
        {
            var productCode = _currentInformationService.GetProductCode();
            var productGroupCode = _currentInformationService.GetPolicyProductGroupCode().ToString();
            var filePath = pathPrefix + productGroupCode + @"\" + productCode + @"\" + pathSuffix;
            if (!string.IsNullOrWhiteSpace(productGroupCode) && !string.IsNullOrWhiteSpace(productCode) && File.Exists(filePath))
            {
                return filePath;
            }
            filePath = pathPrefix + productGroupCode + @"\" + pathSuffix;
            if(!string.IsNullOrWhiteSpace(productGroupCode) && File.Exists(filePath))
            {
                return filePath;
            }
            filePath = pathPrefix + pathSuffix;
            return File.Exists(filePath) ? filePath : null;
        }

        private void RemoveOtherLanguageResources(XDocument xDocumentResources, Language? language)
        {
            // A null language falls back to default(Language), the enum's zero value. Value
            // elements with no culture attribute compare as null and are removed as well.
            var uiLanguage = _reportLanguageHelper.GetCultureStringFromLanguage(language ?? default(Language));
            xDocumentResources.Descendants("value")
                .Where(x => (string) x.Attribute("culture") != uiLanguage)
                .Remove();
        }

        private void AddDefaultUserGroupResourceToReportData(XDocument xDocumentResources)
        {
            // Without a DefaultUserGroup app setting, no user-group resources are merged, even
            // when the agent has a group.
            if (System.Configuration.ConfigurationManager.AppSettings["DefaultUserGroup"] == null)
                return;

            var agent = _currentInformationService.GetCurrentAgentSync();

            // The agent's own group is used; the setting is only the fallback when that group is
            // null or empty.
            var userGroup = string.IsNullOrEmpty(agent.UserGroup)
                ? System.Configuration.ConfigurationManager.AppSettings["DefaultUserGroup"]
                : agent.UserGroup;

            // Reads Reports\{product group}\{user group}Resources.xml beside the assembly folder
            // and appends its root's children to the resource root; a missing file is skipped.
            var pathSuffix = string.Format(@"\..\Reports\{0}\{1}Resources.xml", _currentInformationService.GetPolicyProductGroupCode(),
                userGroup);

            var filePath = string.Format(@"{0}{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase),
                pathSuffix).Replace(@"file:\", "");

            if (!File.Exists(filePath)) return;
            xDocumentResources.Root.Add(XDocument.Load(filePath).Root.Elements());
        }

        private async Task AddExtraToReportData(XElement tXLifeResponseElement, ReportInformation reportInformation, int policyId, IFendeVanDbContext dbContext)
        {
            // TryGet keeps the contextual provider optional, so nothing is added when none
            // resolves. Its element is placed directly after TXLifeResponse.
            var contextualReportDataProvider = _fendeVanKernel.TryGet<IContextualReportDataProvider>();
            if (contextualReportDataProvider != null)
            {
                var reportDataProvider = await contextualReportDataProvider
                    .GetOLifEExtensionXElement(reportInformation, policyId, dbContext);
                tXLifeResponseElement.AddAfterSelf(reportDataProvider);
            }
        }
    }
}

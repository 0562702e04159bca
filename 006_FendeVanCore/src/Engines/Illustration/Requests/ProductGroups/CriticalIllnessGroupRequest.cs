/*
 * Builds the XML illustration request for a critical illness policy by filling a copy of the
 * request template found for the policy's product code and product group. The base request fills
 * most sections, while this class fills the Holding Policy element and an optional QuickCompare
 * extension itself. The policy product, the age calculation method and the coverage product
 * manager all come from the current information service, so that service must already hold current
 * information. Building returns null when the policy, the current information or the template is
 * missing. As its last step it sets the applicant role code on the first LifeParticipant element.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using Common.Logging;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;

namespace FendeVan.Core.Engines.Illustration.Requests.ProductGroups
{
    /// <summary>
    /// Exposes one public entry point, BuildRequestAsync. That method contains no await, so all of
    /// its work is finished before it returns the task.
    /// </summary>
    public class CriticalIllnessGroupRequest : IRequest
    {
        private readonly ILog _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// This fixed en-US culture is used only when formatting the commission override, so the
        /// decimal separator stays a period whatever the thread culture is.
        /// </summary>
        private readonly CultureInfo _calcCultureInfo = new CultureInfo("en-US");
        private readonly IBaseRequest _baseRequest;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDefaultValuesFactory _defaultValuesFactory;
        private readonly IIllustrationRequestTemplatesFactory _illustrationRequestTemplatesFactory;
        private readonly ITxLifeHelper _txLifeHelper;
        private readonly IXmlHelper _xmlHelper;

        /// <summary>
        /// Of these dependencies, only the default values factory is null-checked before use (in
        /// FillPolicy). The others are used directly.
        /// </summary>
        public CriticalIllnessGroupRequest(IIllustrationRequestTemplatesFactory illustrationRequestTemplatesFactory,
            ITxLifeHelper txLifeHelper, IXmlHelper xmlHelper,
            IBaseRequest baseRequest, ICurrentInformationService currentInformationService,
            IDefaultValuesFactory defaultValuesFactory)
        {
            _illustrationRequestTemplatesFactory = illustrationRequestTemplatesFactory;
            _txLifeHelper = txLifeHelper;
            _xmlHelper = xmlHelper;
            _baseRequest = baseRequest;
            _currentInformationService = currentInformationService;
            _defaultValuesFactory = defaultValuesFactory;
        }

        public async Task<XDocument> BuildRequestAsync(Common.BuildRequestInformation buildRequestInformation)
        {
            // The portfolio is read with the null-conditional operator before the null check, so
            // reading it does not throw when the policy itself is null.
            var policyEntity = buildRequestInformation.PolicyEntity; var portfolioEntity = policyEntity?.Portfolio;
            if (policyEntity == null)
                return null;

            // Every later lookup of product, age method and coverage manager depends on the
            // current information, so the build stops with a logged error when there is none.
            if (!_currentInformationService.HasCurrentInformation())
            {
                _log.Error("Error getting policyproduct");
                return null;
            }

            var policyProduct = _currentInformationService.GetPolicyProduct();

            // When the policy has no effective date, the current local time becomes the issue
            // date. The same value is then passed to every fill step, so all dates in the request
            // agree.
            var policyIssueDate = DateTime.Now;
            if (policyEntity.EffectiveDate != null)
                policyIssueDate = policyEntity.EffectiveDate.Value;

            AgeCalculationMethod ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

            PolicyProductGroupCode productGroup = policyProduct.GetPolicyProductGroupCode();
            // The template is chosen by both the policy's product code and the group derived from
            // the policy product. No match ends the build with null.
            var requestTemplate = _illustrationRequestTemplatesFactory.GetIllustrationRequestTemplate(policyEntity.PolicyProductCode, productGroup);
            if (requestTemplate == null)
            {
                _log.Error("RequestTemplate not found");
                return null;
            }

            var request = new XDocument(requestTemplate.Template);
            _baseRequest.FillDefaultRequestBasis(request);
            _baseRequest.FillTxLifeRequest(request, portfolioEntity, policyEntity);
            _baseRequest.FillIllustrationRequest(request, policyEntity, policyIssueDate, policyProduct,
                ageCalculationMethod);
            _baseRequest.FillHolding(request, policyEntity);
            // FillPolicy runs after FillHolding and finds the Policy element by the absolute path
            // TXLife/TXLifeRequest/OLifE/Holding/Policy.
            FillPolicy(request, portfolioEntity, policyEntity, policyIssueDate, policyProduct, ageCalculationMethod);
            _baseRequest.FillPolicyProduct(request, policyProduct);
            _baseRequest.FillCoverages(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            _baseRequest.FillCovOptions(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            _baseRequest.FillParties(request, policyEntity, ageCalculationMethod);
            _baseRequest.FillAgentInfo(request, portfolioEntity.Agent);
            _baseRequest.FillIllustrationTransactionsFromCoverage(request, policyEntity, policyProduct, policyIssueDate,
                ageCalculationMethod);
            _txLifeHelper.FillTransactionDateTime(request);
            _baseRequest.FillRelations(request, policyEntity);
            // QuickCompare is filled last among the sections and appends its own OLifEExtension
            // under IllustrationRequest.
            FillQuickCompare(request, policyEntity, policyProduct, ageCalculationMethod);

            // Only the first LifeParticipant element is changed. When the request has none, it is
            // returned as filled without a role code.
            var applicationElement = request.Descendants("LifeParticipant").FirstOrDefault();
            if (applicationElement == null)
            {
                return request;
            }
            var lifeParticipantRoleCode = _xmlHelper.GetOrCreateChild(applicationElement, "LifeParticipantRoleCode");
            lifeParticipantRoleCode.SetValue(ParticipantRoleCode.Applicant);
            // The role code element gets both the applicant value and a tc attribute.
            lifeParticipantRoleCode.SetAttributeValue("tc", 22.ToString());

            return request;
        }

        /// <summary>
        /// Writes product, fee, commission, dates, jurisdiction, product type, payment mode and
        /// illustration ID into the Policy element and its OLifEExtension child. It creates
        /// children where they are missing.
        /// </summary>
        private void FillPolicy(XDocument request, Portfolio portfolioEntity, Policy policyEntity,
            DateTime policyIssueDate,
            PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            var policyElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy");
            _xmlHelper.FillOrCreateChild(policyElement, "ProductCode", "D2EE04F3-8B2B-4745-8AFC-770CAFA8F5EA");
            if (!String.IsNullOrWhiteSpace(policyProduct.ProductVersionCode))
            {
                _xmlHelper.FillOrCreateChild(policyElement, "ProductVersionCode", policyProduct.ProductVersionCode);
            }
            var olifeExtension = _xmlHelper.GetOrCreateChild(policyElement, "OLifEExtension");
            // HeadOffice follows the same test as ProductVersionCode above: "1" when the product
            // has a non-blank version code, otherwise "0".
            _xmlHelper.FillOrCreateChild(olifeExtension, "HeadOffice",
                !String.IsNullOrWhiteSpace(policyProduct.ProductVersionCode) ? "1" : "0");
            // PolicyDuration is the longest base coverage duration computed by GetPolicyDuration.
            _xmlHelper.FillOrCreateChild(olifeExtension, "PolicyDuration",
                GetPolicyDuration(policyEntity, policyProduct, ageCalculationMethod).ToString());
            _xmlHelper.FillOrCreateChild(policyElement, "PlanName", policyProduct.PlanName);
            _xmlHelper.FillOrCreateChild(policyElement, "ShortName", policyProduct.ShortName);
            // An overridden fee on the policy takes priority. Otherwise the product's default fee
            // is used. When the factory or its default values are null, no PolFee is set here.
            if (policyEntity.OverridePolicyFee)
            {
                _xmlHelper.FillOrCreateChild(policyElement, "PolFee",
                    _txLifeHelper.FormatAmount(policyEntity.PolicyFeeAmount));
            }
            else
            {
                if (_defaultValuesFactory != null)
                {
                    var defaultValues = _defaultValuesFactory.GetDefaultValues(policyProduct);
                    if (defaultValues != null)
                    {
                        _xmlHelper.FillOrCreateChild(policyElement, "PolFee",
                            _txLifeHelper.FormatAmount(defaultValues.DefaultPolicyFee));
                    }
                }
            }

            // Only the first report is consulted. For example, an override of 2.5 is written as
            // "2.5", while a missing report or a missing override gives "0".
            if (policyEntity.Reports != null && policyEntity.Reports.Any() && policyEntity.Reports.FirstOrDefault() != null)
            {
                var report = policyEntity.Reports.FirstOrDefault();
                _xmlHelper.FillOrCreateChild(policyElement, "CommOverride",
                    report.CommissionOverride.HasValue
                        ? report.CommissionOverride.Value.ToString(_calcCultureInfo)
                        : "0");
            }
            else
            {
                _xmlHelper.FillOrCreateChild(policyElement, "CommOverride", "0");
            }

            // In BuildRequestAsync the issue date already equals the effective date when one
            // exists, so both branches give the same date on that path.
            _xmlHelper.FillOrCreateChild(policyElement, "EffDate", policyEntity.EffectiveDate != null
                        ? _txLifeHelper.FormatDate(policyEntity.EffectiveDate.Value)
                        : _txLifeHelper.FormatDate(policyIssueDate));

            // Jurisdiction is written only when the portfolio's issue state appears among the
            // jurisdiction approvals of any coverage product. The first match supplies the tc
            // attribute, and a null tc becomes an empty string.
            if (!String.IsNullOrWhiteSpace(portfolioEntity.IssueStateCode))
            {
                var jurisdiction =
                    policyProduct.LifeProduct.CoverageProductList
                        .SelectMany(cp => cp.JurisdictionApprovalList.Select(ja => ja.Jurisdiction))
                        .ToList()
                        .FirstOrDefault(j => j.Value == portfolioEntity.IssueStateCode);
                if (jurisdiction != null)
                {
                    _xmlHelper.FillOrCreateChild(policyElement, "Jurisdiction", portfolioEntity.IssueStateCode)
                        .SetAttributeValue("tc", jurisdiction.Attributes.tc ?? String.Empty);
                }
            }

            _xmlHelper.FillOrCreateChild(policyElement, "IssueDate", _txLifeHelper.FormatDate(policyIssueDate));

            // Health ones do not have a product type
            if (policyProduct.PolicyProductTypeCode.Attributes.tc != null)
            {
                _xmlHelper.FillOrCreateChild(policyElement, "ProductType", policyProduct.PolicyProductTypeCode.Value)
                    .SetAttributeValue("tc", policyProduct.PolicyProductTypeCode.Attributes.tc.ToString());
            }

            // The payment mode's string form is used both as the element value and as its tc
            // attribute.
            _xmlHelper.FillOrCreateChild(policyElement, "PaymentMode", policyEntity.PaymentMode.ToString())
                .SetAttributeValue("tc", policyEntity.PaymentMode.ToString());
            // The policy ID is carried in the extension so the illustration can be tied back to
            // the policy.
            _xmlHelper.FillOrCreateChild(olifeExtension, "FendeVanIllustrationID",
                policyEntity.PolicyId.ToString());

        }

        /// <summary>
        /// Takes the maximum duration over coverages of type Coverage with the Base product code.
        /// For example, base durations of 10 and 20 give 20. DefaultIfEmpty(0) makes a policy with
        /// no base coverage give 0 instead of Max throwing on an empty sequence.
        /// </summary>
        private int GetPolicyDuration(Policy policyEntity, PolicyProduct policyProduct,
            AgeCalculationMethod ageCalculationMethod)
        {
            return
                policyEntity.Coverages.Where(
                    c => c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.Base)
                    .Select(coverage =>
                        _baseRequest.GetCoverageDuration(coverage, policyProduct, ageCalculationMethod))
                    .DefaultIfEmpty(0)
                    .Max();
        }

        /// <summary>
        /// Quick compare is only supported in some carriers for health products
        /// </summary>
        /// <param name="request"></param>
        /// <param name="policyEntity"></param>
        /// <param name="policyProduct"></param>
        /// <param name="ageCalculationMethod"></param>
        private void FillQuickCompare(XDocument request, Policy policyEntity, PolicyProduct policyProduct,
            AgeCalculationMethod ageCalculationMethod)
        {
            // If there are multiple items in the product group, don't consider them
            var coverages = policyEntity.Coverages
                .Where(c =>
                    c.CoverageType == CoverageType.Coverage
                    && c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium)
                .GroupBy(c => c.CoverageProductIdentifier())
                .ToList();
            // Coverages are grouped by product identifier after waiver specified premium coverages
            // are dropped. For example, two base coverages of the same product form one group and
            // continue, while a base coverage plus a different product form two groups and stop
            // here.
            if (coverages.Count() != 1)
            {
                return;
            }

            // Without a coverage product manager no comparison list can be built, so no
            // QuickCompare element is added.
            var coverageProductManager = _currentInformationService.GetPolicyProductManager<ICoverageProductManager>();
            if (coverageProductManager == null)
            {
                return;
            }

            // Retrieves the base coverage products applicable to the policy's insureds. Their
            // entries are flattened, filtered by short name and by maturity room, and their short
            // names are kept.
            var products = coverageProductManager.RetrieveApplicableCoverageProductsForInsureds(
                policyEntity,
                CoverageProductCode.Base);

            // Null when the single coverage group above has no insured coverage yet: then no
            // product qualifies and no QuickCompare element is written.
            var oldestInsuredAge = policyEntity.Coverages.SelectMany(co => co.InsuredCoverages)
                .Max(insuredCoverage => (int?)insuredCoverage.Insured.RetainedAge(ageCalculationMethod));

            /*
             *  Available if --> (MaturityAge–rateGuarInitRenewYrs)–oldestInsuredAge >= 0
             */
            var comparableProducts = products.
                SelectMany(c => c.Value)
                .Where(
                    c =>
                        c.ShortName !=
                        "SL_TERM_T10RPBBASE_PREM")
                .Where(
                    c =>
                        (c.MaturityAge - c.GuarInitRenewYrs - oldestInsuredAge) >= 0)
                .Select(c => c.ShortName).ToList();

            // Maturity room is MaturityAge minus GuarInitRenewYrs minus the oldest insured age.
            // For example, 95 − 20 − 70 = 5 keeps a product, while an insured aged 80 gives −5 and
            // excludes it. Distinct removes short names that several entries share.
            comparableProducts = comparableProducts.Distinct().ToList();
            if (!comparableProducts.Any())
                return;

            // Each remaining short name becomes one Compare child of QuickCompare, in the order
            // the products were retrieved.
            var quickCompareElement = new XElement("QuickCompare");
            foreach (var compare in
                comparableProducts.Select(comparableProduct => new XElement("Compare", comparableProduct)))
            {
                quickCompareElement.Add(compare);
            }

            var illustrationRequestElement = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");
            // A new OLifEExtension is always created and appended under IllustrationRequest,
            // rather than reusing an extension element that is already there.
            var olifeExtension = new XElement("OLifEExtension");
            olifeExtension.Add(quickCompareElement);
            illustrationRequestElement.Add(olifeExtension);
        }
    }
}

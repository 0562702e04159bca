/*
 * Builds a TXLife illustration request XML document for a whole-life policy, or returns null when
 * the policy, the current information or a matching template is missing. BuildRequestAsync creates
 * the request from a template chosen by product code and product group, then fills it in a fixed
 * order. The shared base request helper fills most sections, while FillPolicy and FillQuickCompare
 * write the whole-life specific Policy fields and the product comparison list. The policy product,
 * age calculation method and coverage manager all come from the current information service, which
 * must already hold current information when a build starts.
 */
using Common.Logging;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace FendeVan.Core.Engines.Illustration.Requests.ProductGroups
{
    public class WholeLifeGroupRequest : IRequest
    {
        /// <summary>
        /// Class-level logger, used only to record why a build returned null.
        /// </summary>
        private readonly ILog _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared filler for the header, holding, coverages, parties, transactions and relations;
        /// this class adds only the Policy and QuickCompare parts.
        /// </summary>
        private readonly IBaseRequest _baseRequest;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IIllustrationRequestTemplatesFactory _illustrationRequestTemplatesFactory;
        private readonly ITxLifeHelper _txLifeHelper;
        private readonly IXmlHelper _xmlHelper;
        private readonly IDefaultValuesFactory _defaultValuesFactory;
        /// <summary>
        /// Fixed en-US culture so CommOverride is written with a period decimal separator whatever
        /// the thread culture is.
        /// </summary>
        private readonly CultureInfo _calcCultureInfo = new CultureInfo("en-US");

        /// <summary>
        /// Stores the collaborators without null checks; only _defaultValuesFactory is tested for
        /// null later, in FillPolicy.
        /// </summary>
        public WholeLifeGroupRequest(IIllustrationRequestTemplatesFactory illustrationRequestTemplatesFactory, ITxLifeHelper txLifeHelper, IXmlHelper xmlHelper, IBaseRequest baseRequest, ICurrentInformationService currentInformationService, IDefaultValuesFactory defaultValuesFactory)
        {
            _illustrationRequestTemplatesFactory = illustrationRequestTemplatesFactory;
            _txLifeHelper = txLifeHelper;
            _xmlHelper = xmlHelper;
            _baseRequest = baseRequest;
            _currentInformationService = currentInformationService;
            _defaultValuesFactory = defaultValuesFactory;
        }

        /// <summary>
        /// Builds the request in a fixed sequence and returns the finished document; each step
        /// after creating it changes the same request in place.
        /// </summary>
        public async System.Threading.Tasks.Task<XDocument> BuildRequestAsync(Common.BuildRequestInformation buildRequestInformation)
        {
            //Policy
            var policyEntity = buildRequestInformation.PolicyEntity; var portfolioEntity = policyEntity?.Portfolio;
            // Checked before the current information, so a missing policy returns null without
            // logging.
            if (policyEntity == null) return null;

            // The policy product and age calculation method below are read from this service, so a
            // build without current information stops here.
            if (!_currentInformationService.HasCurrentInformation())
            {
                _log.Error("Error getting policyproduct");
                return null;
            }

            //Policyproduct
            var policyProduct = _currentInformationService.GetPolicyProduct();

            //Policy issue-date
            var policyIssueDate = DateTime.Now;
            // Without an effective date, the current time becomes the issue date passed to every
            // coverage, option, transaction and policy fill below.
            if (policyEntity.EffectiveDate != null)
                policyIssueDate = policyEntity.EffectiveDate.Value;

            //Agecalculation method
            var ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

            //Productgroep
            var productGroup = policyProduct.GetPolicyProductGroupCode();

            // The template depends on both the policy's product code and the product group, so one
            // group can have templates for several products.
            var requestTemplate = _illustrationRequestTemplatesFactory.GetIllustrationRequestTemplate(policyEntity.PolicyProductCode, productGroup);
            if (requestTemplate == null)
            {
                _log.Error("RequestTemplate not found");
                return null;
            }

            var request = new XDocument(requestTemplate.Template);

            //Vul generieke XML versienummer, TransactionDate en header name etc
            _baseRequest.FillDefaultRequestBasis(request);
            //Vul generieke velden in alle TxLifeRequests(LifeGroup_7_0,LifeGroup_7_1, LifeGroup_8_0, LifeSingle_7)
            _baseRequest.FillTxLifeRequest(request, portfolioEntity, policyEntity);
            //Vul generieke velden in alle IllustrationRequests
            _baseRequest.FillIllustrationRequest(request, policyEntity, policyIssueDate, policyProduct, ageCalculationMethod);
            //Holding
            _baseRequest.FillHolding(request, policyEntity);
            //Policy
            FillPolicy(request, portfolioEntity, policyEntity, policyIssueDate, policyProduct, ageCalculationMethod);
            //Policyproduct
            _baseRequest.FillPolicyProduct(request, policyProduct);
            //Coverages
            _baseRequest.FillCoverages(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            //Coverageoptions
            _baseRequest.FillCovOptions(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            //Participants
            _baseRequest.FillParties(request, policyEntity, ageCalculationMethod);
            //Agent
            _baseRequest.FillAgentInfo(request, portfolioEntity.Agent);
            //Transactions vanuit coverage
            _baseRequest.FillIllustrationTransactionsFromCoverage(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            //Transactions vanuit policy
            _baseRequest.FillIllustrationTransactionsFromPolicy(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            //Transaction datetime
            _txLifeHelper.FillTransactionDateTime(request);
            //Relations
            _baseRequest.FillRelations(request, policyEntity);

            // Runs after all base fills and adds its own OLifEExtension under IllustrationRequest.
            FillQuickCompare(request, policyEntity, policyProduct, ageCalculationMethod);

            // Only the first LifeParticipant in document order is marked as the applicant; without
            // one the request is returned as filled.
            var applicationElement = request.Descendants("LifeParticipant").FirstOrDefault();
            if (applicationElement == null)
            {
                return request;
            }

            // GetOrCreateChild reuses an existing role code element, so the template value is
            // replaced: the element text gets the enum name and the tc attribute its integer
            // value.
            var lifeParticipantRoleCode = _xmlHelper.GetOrCreateChild(applicationElement, "LifeParticipantRoleCode");
            lifeParticipantRoleCode.SetValue(ParticipantRoleCode.Applicant);
            lifeParticipantRoleCode.SetAttributeValue("tc", ((int)ParticipantRoleCode.Applicant).ToString());

            return request;
        }

        /// <summary>
        /// Lists the base products that could replace the policy's single base coverage, so the
        /// illustration can compare them.
        /// </summary>
        private void FillQuickCompare(XDocument request, Policy policyEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            // Base coverages are those of type Coverage other than the waiver of specified
            // premium, grouped by product identifier so several rows for one product count once.
            var baseCoverages =
                policyEntity.Coverages.Where(
                    c =>
                    c.CoverageType == CoverageType.Coverage &&
                    c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium).GroupBy(x => x.CoverageProductIdentifier()).ToList();

            // Exactly one base product group is needed; zero groups also skip the comparison.
            if (baseCoverages.Count() != 1) return; // no quick comparison for multiple base coverages scenario

            var coverageRepository = _currentInformationService.GetPolicyProductManager<ICoverageProductManager>();
            if (coverageRepository == null) return;

            // Maps each insured to the base coverage products that apply to them; the lists are
            // merged below.
            var coverageProductsForEachInsured = coverageRepository.RetrieveApplicableCoverageProductsForInsureds(policyEntity, CoverageProductCode.Base);

            // The highest calculated age is the limit every compared product must cover; it is
            // null when no coverage has an insured yet, and then no product qualifies.
            var oldestInsuredAge = policyEntity.Coverages
                .SelectMany(co => co.InsuredCoverages)
                .Max(insuredCoverage => (int?)insuredCoverage.Insured.RetainedAge(ageCalculationMethod));

            // A product qualifies if its maturity age minus its guaranteed initial renewal years
            // still reaches the oldest insured's age: maturity 95, renewal years 10, oldest 60
            // gives 25 and is kept, while oldest 90 gives -5 and is dropped. One short name is
            // always excluded.
            var applicableCoverageProductList =
                coverageProductsForEachInsured.SelectMany(c => c.Value)
                    .Where(c => c.ShortName != "SL_TERM_T10RPBBASE_PREM")
                    .Where(c => (c.MaturityAge - c.GuarInitRenewYrs - oldestInsuredAge) >= 0)
                    .Select(c => c.ShortName);

            // Distinct removes products that apply to more than one insured; the lazy query is
            // evaluated here.
            var applicableCoverageProductListList = applicableCoverageProductList.Distinct().ToList();
            if (!applicableCoverageProductListList.Any()) return;

            var quickCompare = new XElement("QuickCompare");
            // Each qualifying short name becomes one Compare child.
            foreach (var productVersionCode in applicableCoverageProductListList)
            {
                quickCompare.Add(new XElement("Compare", productVersionCode));
            }

            // A new OLifEExtension is added on every call instead of reusing an existing one under
            // IllustrationRequest.
            var illustrationRequestElement = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");
            var olifeExtension = new XElement("OLifEExtension");
            olifeExtension.Add(quickCompare);
            illustrationRequestElement.Add(olifeExtension);
        }

        /// <summary>
        /// Writes the whole-life fields of the Policy element; FillOrCreateChild overwrites a
        /// template value or adds the element.
        /// </summary>
        private void FillPolicy(XDocument request, Portfolio portfolioEntity, Policy policyEntity, DateTime policyIssueDate, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            //Policy
            var policyElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy");

            //Producttypecode
            _xmlHelper.FillOrCreateChild(policyElement, "ProductCode", "D2EE04F3-8B2B-4745-8AFC-770CAFA8F5EA");

            //Versionnumber
            if (!string.IsNullOrWhiteSpace(policyProduct.ProductVersionCode))
            {
                _xmlHelper.FillOrCreateChild(policyElement, "ProductVersionCode", policyProduct.ProductVersionCode);
            }

            //Policy extensions
            var olifeExtension = _xmlHelper.GetOrCreateChild(policyElement, "OLifEExtension");

            // HeadOffice is 1 exactly when ProductVersionCode was written above, otherwise 0.
            _xmlHelper.FillOrCreateChild(olifeExtension, "HeadOffice",
            !string.IsNullOrWhiteSpace(policyProduct.ProductVersionCode) ? "1" : "0");

            //Polduration
            _xmlHelper.FillOrCreateChild(olifeExtension, "PolicyDuration",
                    GetPolicyDuration(policyEntity, policyProduct, ageCalculationMethod).ToString());

            //Plannaam
            _xmlHelper.FillOrCreateChild(policyElement, "PlanName", policyProduct.PlanName);

            //Short Name
            _xmlHelper.FillOrCreateChild(policyElement, "ShortName", policyProduct.ShortName);

            //Polisfee
            if (policyEntity.OverridePolicyFee)
            {
                // An overridden fee wins; otherwise the product's default fee is used. If the
                // factory or its defaults are null, PolFee stays as in the template.
                _xmlHelper.FillOrCreateChild(policyElement, "PolFee", _txLifeHelper.FormatAmount(policyEntity.PolicyFeeAmount));
            }
            else if (_defaultValuesFactory != null)
            {
                var defaultProductValues = _defaultValuesFactory.GetDefaultValues(policyProduct);
                if (defaultProductValues != null)
                {
                    _xmlHelper.FillOrCreateChild(policyElement, "PolFee", _txLifeHelper.FormatAmount(defaultProductValues.DefaultPolicyFee));
                }
            }

            //Commissie
            if (policyEntity.Reports != null && policyEntity.Reports.Any() && policyEntity.Reports.FirstOrDefault() != null)
            {
                // Commission comes from the first report only: an override of 2.5 is written as
                // "2.5", and a missing value writes "0", as does a missing report list.
                var firstReport = policyEntity.Reports.FirstOrDefault();
                _xmlHelper.FillOrCreateChild(policyElement, "CommOverride",
                        firstReport.CommissionOverride.HasValue ? firstReport.CommissionOverride.Value.ToString(_calcCultureInfo) : "0");
            }
            else
            {
                _xmlHelper.FillOrCreateChild(policyElement, "CommOverride", "0");
            }

            //Effective date
            _xmlHelper.FillOrCreateChild(policyElement, "EffDate", policyEntity.EffectiveDate != null ? _txLifeHelper.FormatDate(policyEntity.EffectiveDate.Value) : _txLifeHelper.FormatDate(policyIssueDate));

            //Jurisdiction
            if (!string.IsNullOrWhiteSpace(portfolioEntity.IssueStateCode))
            {
                // Looks through the jurisdiction approvals of all coverage products and takes the
                // first whose value equals the issue state code.
                var jurisdictionapproval = policyProduct.LifeProduct.CoverageProductList.SelectMany(cp => cp.JurisdictionApprovalList.Select(ja => ja.Jurisdiction)).ToList().FirstOrDefault(j => j.Value == portfolioEntity.IssueStateCode);
                if (jurisdictionapproval != null)
                {
                    //Attribute tc aanmaken met Jurisdictiecode(waarde)
                    var jurisdiction = _xmlHelper.FillOrCreateChild(policyElement, "Jurisdiction", portfolioEntity.IssueStateCode);
                    // Jurisdiction is written only for an approved state, and then with an empty
                    // tc if the approval has none; otherwise the template element is left as it
                    // is.
                    jurisdiction.SetAttributeValue("tc", jurisdictionapproval.Attributes.tc ?? string.Empty);
                }
            }

            // policyIssueDate already equals EffectiveDate when one is set, so IssueDate and
            // EffDate always carry the same date.
            _xmlHelper.FillOrCreateChild(policyElement, "IssueDate", _txLifeHelper.FormatDate(policyIssueDate));

            // ProductType
            if (policyProduct.PolicyProductTypeCode.Attributes.tc != null)
            {
                // ProductType is written only when the product type code has a tc attribute.
                _xmlHelper.FillOrCreateChild(policyElement, "ProductType", policyProduct.PolicyProductTypeCode.Value)
                          .SetAttributeValue("tc", policyProduct.PolicyProductTypeCode.Attributes.tc.ToString());
            }

            //Betaalmodus
            _xmlHelper.FillOrCreateChild(policyElement, "PaymentMode", policyEntity.PaymentMode.ToString()).SetAttributeValue(
                    "tc", policyEntity.PaymentMode.ToString());

            // Links the illustration to the policy through the policy id in the Policy extension.
            _xmlHelper.FillOrCreateChild(olifeExtension, "FendeVanIllustrationID", policyEntity.PolicyId.ToString());
        }
        private int GetPolicyDuration(Policy policyEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            // Returns the longest duration among the base coverages; with no base coverage, Max
            // over an empty int sequence throws InvalidOperationException.
            return policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.Base).Select(coverage => _baseRequest.GetCoverageDuration(coverage, policyProduct, ageCalculationMethod)).Max();
        }
    }
}

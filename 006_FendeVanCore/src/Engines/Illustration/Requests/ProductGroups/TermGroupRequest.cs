/*
 * Builds the illustration request XML for a policy in the term product group. BuildRequestAsync
 * first checks for a policy and current product information. It then loads a request template
 * chosen by the policy product code and the product group. The document is passed through a fixed
 * sequence of base-request fill steps, and a QuickCompare block is added when one applies. Finally
 * the first LifeParticipant is marked as the applicant. Any failed precondition returns null
 * instead of a document.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Repositories.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;

namespace FendeVan.Core.Engines.Illustration.Requests.ProductGroups
{
    public class TermGroupRequest : IRequest
    {
        private readonly IBaseRequest _baseRequest;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IIllustrationRequestTemplatesFactory _illustrationRequestTemplatesFactory;
        private readonly ITxLifeHelper _txLifeHelper;
        private readonly IXmlHelper _xmlHelper;

        /// <summary>
        /// Records the two failures that make BuildRequestAsync return null: missing current
        /// information and a missing template.
        /// </summary>
        private readonly global::Common.Logging.ILog _log = global::Common.Logging.LogManager.GetCurrentClassLogger();

        public TermGroupRequest(IIllustrationRequestTemplatesFactory illustrationRequestTemplatesFactory, ITxLifeHelper txLifeHelper,
                                IXmlHelper xmlHelper, IBaseRequest baseRequest, ICurrentInformationService currentInformationService)
        {
            _illustrationRequestTemplatesFactory = illustrationRequestTemplatesFactory;
            _txLifeHelper = txLifeHelper;
            _xmlHelper = xmlHelper;
            _baseRequest = baseRequest;
            _currentInformationService = currentInformationService;
        }

        /// <summary>
        /// Returns null when there is no policy, no current information or no matching template.
        /// Otherwise it returns the filled document, including when it holds no LifeParticipant.
        /// </summary>
        public async Task<XDocument> BuildRequestAsync(Common.BuildRequestInformation buildRequestInformation)
        {
            var policyEntity = buildRequestInformation.PolicyEntity; var portfolioEntity = policyEntity?.Portfolio; var isQuickCompareReportRequest = buildRequestInformation.IsQuickCompareReportRequest;
            if (policyEntity == null)
                return null;

            if (!_currentInformationService.HasCurrentInformation())
            {
                _log.Error("Error getting policyproduct");
                return null;
            }

            var policyProduct = _currentInformationService.GetPolicyProduct();

            // Falls back to the current local time when the policy has no effective date. The
            // chosen date then feeds the illustration, policy, coverage, option and transaction
            // fills.
            var policyIssueDate = System.DateTime.Now;
            if (policyEntity.EffectiveDate.HasValue)
                policyIssueDate = policyEntity.EffectiveDate.Value;

            var ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

            // The product group and the policy product code together select the template, so both
            // must match a registered template.
            var productGroup = policyProduct.GetPolicyProductGroupCode();
            var requestTemplate =
                _illustrationRequestTemplatesFactory.GetIllustrationRequestTemplate(policyEntity.PolicyProductCode,
                                                                                    productGroup);
            if (requestTemplate == null)
            {
                _log.Error("RequestTemplate not found");
                return null;
            }

            var request = new XDocument(requestTemplate.Template);

            // All fill steps write into the same document in this order, and the transaction date,
            // relations and QuickCompare are added only after the base sections are filled.
            _baseRequest.FillDefaultRequestBasis(request);
            _baseRequest.FillTxLifeRequest(request, portfolioEntity, policyEntity);
            _baseRequest.FillIllustrationRequest(request, policyEntity, policyIssueDate, policyProduct, ageCalculationMethod);
            _baseRequest.FillHolding(request, policyEntity);
            _baseRequest.FillPolicy(request, portfolioEntity, policyEntity, policyIssueDate, policyProduct, ageCalculationMethod);
            _baseRequest.FillPolicyProduct(request, policyProduct);
            _baseRequest.FillCoverages(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            _baseRequest.FillCovOptions(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            _baseRequest.FillParties(request, policyEntity, ageCalculationMethod);
            _baseRequest.FillAgentInfo(request, portfolioEntity.Agent);
            _baseRequest.FillIllustrationTransactionsFromCoverage(request, policyEntity, policyProduct, policyIssueDate,
                                                                  ageCalculationMethod);

            _txLifeHelper.FillTransactionDateTime(request);
            _baseRequest.FillRelations(request, policyEntity);
            FillQuickCompare(request, policyEntity, policyProduct, ageCalculationMethod, isQuickCompareReportRequest);
            // Takes the first LifeParticipant anywhere in the document, whatever its position.
            var applicationElement =
                request.Descendants("LifeParticipant").FirstOrDefault();

            if (applicationElement == null)
            {
                return request;
            }

            // GetOrCreateChild adds the role code element when the template lacks it, so the value
            // and the tc attribute of 22 are always set on one element.
            var lifeParticipantRoleCode = _xmlHelper.GetOrCreateChild(applicationElement, "LifeParticipantRoleCode");
            lifeParticipantRoleCode.SetValue(ParticipantRoleCode.Applicant);
            lifeParticipantRoleCode.SetAttributeValue("tc", 22.ToString());

            return request;
        }

        /// <summary>
        /// Adds a QuickCompare block under IllustrationRequest. It does so only when the policy has
        /// exactly one base coverage product and at least one applicable product fits the oldest
        /// insured's age.
        /// </summary>
        private void FillQuickCompare(XDocument request, Core.Models.Policy policyEntity,
                                      Core.Models.ACORD2.PolicyProduct policyProduct,
                                      Core.Models.Constants.AgeCalculationMethod ageCalculationMethod, bool isQuickCompareReportRequest)
        {
            // Keeps only coverages of type Coverage, leaving out the waiver-of-specified-premium
            // product, and groups them by product identifier.
            var coverageGroups =
                policyEntity.Coverages.Where(
                    c => c.CoverageType == Models.Constants.CoverageType.Coverage && c.ProductCode != Models.Constants.CoverageProductCode.WaiverSpecifiedPremium)
                            .GroupBy(c => c.CoverageProductIdentifier()).ToList();

            // Zero groups, or two different base products (for example two term coverages with
            // different identifiers), end here with no block.
            if (coverageGroups.Count() != 1) return;

            var coverageProductManager =
                _currentInformationService.GetPolicyProductManager<ICoverageProductManager>();

            if (coverageProductManager == null) return;

            // Looks up the base coverage products that apply to the policy's insureds. Each
            // entry's Value holds the candidate products read below.
            var coverages =
                coverageProductManager.RetrieveApplicableCoverageProductsForInsureds(policyEntity,
                                                                                     Core.Models.Constants.CoverageProductCode.Base);

            // Null when no coverage has an insured coverage yet (the single-group check above does
            // not guarantee one): then no product qualifies and no QuickCompare block is added.
            var oldestInsuredAge =
                policyEntity.Coverages.SelectMany(co => co.InsuredCoverages)
                            .Max(insuredCoverage => (int?)insuredCoverage.Insured.RetainedAge(ageCalculationMethod));

            // A product qualifies when the age left after its guaranteed initial renewal years
            // covers the oldest insured. With MaturityAge 95, GuarInitRenewYrs 20 and an oldest
            // age of 70, 95 − 20 − 70 = 5 is kept, while an age of 80 gives −5 and is dropped. One
            // short name is always excluded, and Distinct removes names repeated across insureds.
            var compares =
                coverages.SelectMany(c => c.Value)
                         .Where(c => c.ShortName != "SL_TERM_T10RPBBASE_PREM")
                         .Where(
                             c =>
                             ((c.MaturityAge - c.GuarInitRenewYrs) - oldestInsuredAge) >= 0).Select(c => c.ShortName).Distinct().
                         ToList();

            if (!compares.Any()) return;

            var quickCompare = new XElement("QuickCompare");

            // The report flag element is written with the value 1 only for report requests and is
            // placed before the Compare entries.
            if (isQuickCompareReportRequest)
            {
                quickCompare.Add(new XElement("QuickCompareReport", 1));
            }

            foreach (var compare in compares)
            {
                quickCompare.Add(new XElement("Compare", compare));
            }

            // The block is wrapped in a new OLifEExtension element, which is appended after the
            // existing children of IllustrationRequest.
            var illustrationRequest = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");
            var oLifeExtension = new XElement("OLifEExtension");
            oLifeExtension.Add(quickCompare);
            illustrationRequest.Add(oLifeExtension);
        }
    }
}

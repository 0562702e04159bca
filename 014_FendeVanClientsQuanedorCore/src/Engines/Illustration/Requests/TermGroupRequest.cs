/*
 * Builds the XML illustration request for a term-group policy product. BuildRequestAsync first
 * checks that a policy, current product information and a matching request template are available,
 * returning null as soon as one is missing. It then works out one issue date and one age
 * calculation method and passes them, with the policy, to a fixed sequence of base-request fill
 * steps that all write into the same XDocument. FillQuickCompare runs last and may append a
 * QuickCompare block of applicable base product names. It does so only when the policy's base
 * coverages point to a single product.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Engines.Illustration.Requests;
using FendeVan.Core.Engines.Illustration.Requests.IllustrationTransactions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Common.Logging;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests
{
    public class TermGroupRequest : IRequest
    {
        readonly ILog _log = LogManager.GetCurrentClassLogger();

        private readonly IBaseRequest _baseRequest;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMethodeCalculAge _methodeCalculAge;

        readonly IIllustrationRequestTemplatesFactory _illustrationRequestTemplatesFactory;
        readonly ITxLifeHelper _txLifeHelper;
        readonly IXmlHelper _xmlHelper;

        public TermGroupRequest(IIllustrationRequestTemplatesFactory illustrationRequestTemplatesFactory,
                                ITxLifeHelper txLifeHelper,
                                IXmlHelper xmlHelper,
                                IBaseRequest baseRequest,
                                ICurrentInformationService currentInformationService,
                                IMethodeCalculAge methodeCalculAge)
        {
            _illustrationRequestTemplatesFactory = illustrationRequestTemplatesFactory;
            _txLifeHelper = txLifeHelper;
            _xmlHelper = xmlHelper;

            _baseRequest = baseRequest;
            _currentInformationService = currentInformationService;
            _methodeCalculAge = methodeCalculAge;
        }

        /// <summary>
        /// Returns null instead of throwing when the policy is null, when no current product
        /// information exists, or when no template matches, so callers must check for null. There
        /// is no await inside, so the task is already complete on return.
        /// </summary>
        public async Task<XDocument> BuildRequestAsync(FendeVan.Core.Engines.Illustration.Requests.Common.BuildRequestInformation buildRequestInformation)
        {
            Policy policyEntity = buildRequestInformation.PolicyEntity; var portfolioEntity = policyEntity?.Portfolio; var isQuickCompareReportRequest = buildRequestInformation.IsQuickCompareReportRequest;
            if (policyEntity == null) return null;
            // The policy product used by every fill step comes from this service, so without
            // current information nothing can be built.
            if (!_currentInformationService.HasCurrentInformation())
            {
                _log.Error("Error getting policyproduct");
                return null;
            }
            PolicyProduct policyProduct = _currentInformationService.GetPolicyProduct();
            // Falls back to the current date when the policy has no effective date. Every
            // age-dependent fill step below then receives this same date.
            DateTime policyIssueDate = VALVIVIO.IPA.Service.Core.Models.Tools.DateTimeIPA.Now;
            if (policyEntity.EffectiveDate.HasValue)
                policyIssueDate = policyEntity.EffectiveDate.Value;
            // When coverages exist, First throws if none is of type Coverage; the age method is read
            // from that base coverage, otherwise anniversary dates are used.
            AgeCalculationMethod ageCalculationMethod = policyEntity.Coverages.Any() == true
                ? _methodeCalculAge.ObtenirMethode((IPACoverageEx)policyEntity.Coverages.First(x => x.CoverageType == CoverageType.Coverage)) : AgeCalculationMethod.AgeLastBirthday;

            PolicyProductGroupCode productGroup = policyProduct.GetPolicyProductGroupCode();
            // Template lookup needs both the policy's product code and the group derived from the
            // policy product.
            IllustrationRequestTemplate requestTemplate = _illustrationRequestTemplatesFactory.GetIllustrationRequestTemplate(policyEntity.PolicyProductCode, productGroup);

            if (requestTemplate == null)
            {
                _log.Error("RequestTemplate not found");
                return null;
            }

            // Each fill step below writes into this one document in place.
            XDocument request = new XDocument(requestTemplate.Template);
            // The default basis is written before any policy data. Transaction date-time and
            // relations are filled after parties, agent and transactions, and the quick-compare
            // block is added last.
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
            _baseRequest.FillIllustrationTransactionsFromCoverage(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);

            _txLifeHelper.FillTransactionDateTime(request);

            _baseRequest.FillRelations(request, policyEntity);
            // Requires the /TXLife/TXLifeRequest/IllustrationRequest element to exist in the
            // document built so far.
            FillQuickCompare(request, policyEntity, policyProduct, ageCalculationMethod, isQuickCompareReportRequest);
            return request;
        }

        /// <summary>
        /// Adds a QuickCompare block under IllustrationRequest, or returns early and leaves the
        /// request unchanged. The isQuickCompareReportRequest flag only adds a report marker to the
        /// block.
        /// </summary>
        private void FillQuickCompare(XDocument request, Policy policyEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod, bool isQuickCompareReportRequest)
        {
            // get base coverages product groupped by product ids
            List<IGrouping<string, Coverage>> groupedBaseCoverages = policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage
            && c.ProductCode != CoverageProductCode.AP_BASE).GroupBy(coverage => coverage.CoverageProductIdentifier()).ToList();
            // Exactly one group is required. No non-AP_BASE base coverage gives zero groups, and
            // base coverages on two different products give two; either way no comparison is
            // added.
            if (groupedBaseCoverages.Count() != 1)
                return;
            // Without a coverage product manager the comparison is skipped.
            ICoverageProductManager coverageProductManager = _currentInformationService.GetPolicyProductManager<ICoverageProductManager>();
            if (coverageProductManager == null)
                return;
            // The int-keyed lists can repeat a product that applies to several insureds, hence the
            // Distinct below. In the age query, casting to int? makes Max return null on an empty
            // sequence rather than throwing. The filter keeps a product when maturity age minus
            // guaranteed initial renewal years minus the oldest age is at least zero. For example,
            // 85 − 10 − 70 = 5 is kept, while 85 − 10 − 80 = −5 is dropped.
            Dictionary<int, List<CoverageProduct>> applicableBaseProductsPerInsured =
                coverageProductManager.RetrieveApplicableCoverageProductsForInsureds(policyEntity, CoverageProductCode.Base);

            // The oldest insured drives the age filter; null when no insured coverage exists yet,
            // and then no product qualifies.
            int? oldestInsuredAge = policyEntity.Coverages.SelectMany(co => co.InsuredCoverages)
                .Max(insuredCoverage => (int?)insuredCoverage.Insured.CalculatedAge(ageCalculationMethod));

            // find the applicable base products for all insureds, Distinct the products, filter by age/duration
            List<string> applicableBaseProductCodesForAllInsureds = applicableBaseProductsPerInsured
                .SelectMany(c => c.Value)
                .Where(c => c.ShortName != "SL_TERM_T10RPBBASE_PREM")
                .Where(c => c.MaturityAge - c.GuarInitRenewYrs - oldestInsuredAge >= 0 // filter invalid combination of max age at maturity and guaranteed duration
                )
                .Select(c => c.ShortName)
                .Distinct()
                .ToList();
            // An empty list, including when every product was filtered out, adds nothing to the
            // request.
            if (!applicableBaseProductCodesForAllInsureds.Any())
                return;
            var quickCompareElement = new XElement("QuickCompare");
            // QuickCompareReport with value 1 is written only for quick-compare report requests,
            // ahead of the Compare entries.
            if(isQuickCompareReportRequest)
            {
                quickCompareElement.Add(new XElement("QuickCompareReport", 1));
            }
            // Writes one Compare element per distinct short name, in the order Distinct first met
            // them.
            foreach (var productCode in applicableBaseProductCodesForAllInsureds)
            {
                quickCompareElement.Add(new XElement("Compare", productCode));
            }

            // XPathSelectElement returns null when this path is absent from the built document.
            XElement illustrationRequestElement = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");
            XElement oLifEExtensionElement = new XElement("OLifEExtension");
            oLifEExtensionElement.Add(quickCompareElement);
            // Add appends a new OLifEExtension as the last child, beside any OLifEExtension
            // already under IllustrationRequest.
            illustrationRequestElement.Add(oLifEExtensionElement);
        }
    }
}

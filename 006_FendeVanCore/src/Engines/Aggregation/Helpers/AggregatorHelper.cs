/*
 * Resolves one amount for a coverage option product and an apply-for setting such as minimum or
 * maximum issue amount. Run picks the policy product, taking it from the current information
 * service when that has current information and otherwise looking it up by the policy's product
 * code. It then asks the factory for an aggregator and selects the first fitting underwriting
 * class product and its matching aggregator configuration. When both an aggregator and a
 * configuration exist, the aggregator computes the amount; otherwise the underwriting class
 * product's own min or max issue amount is returned.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Aggregation.Constants;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Aggregation.Helpers
{
    [Bind]
    public class AggregatorHelper : IAggregatorHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// Its policy product takes priority over the repository lookup whenever
        /// HasCurrentInformation is true.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;

        private readonly IAggregatorFactory _aggregatorFactory;

        private readonly IPolicyProductsRepository _policyProductsRepository;

        /// <summary>
        /// Used to resolve the underwriting class product filter helper on each lookup.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        private readonly IDateTimeHelper _dateTimeHelper;

        public AggregatorHelper(
            IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IAggregatorFactory aggregatorFactory,
            IPolicyProductsRepository policyProductsRepository,
            IFendeVanKernel fendeVanKernel,
            IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _aggregatorFactory = aggregatorFactory;
            _policyProductsRepository = policyProductsRepository;
            _fendeVanKernel = fendeVanKernel;
            _dateTimeHelper = dateTimeHelper;
        }

        public async Task<decimal?> Run(CovOptionProduct covOptionProduct, AggregationApplyFor aggregationApplyFor, int insuredId)
        {
            // The loaded entity is passed unchanged to the entity overload.
            Insured insuredEntity = await _dbContextFactory.Get().Insureds.FirstOrDefaultAsync(i => i.InsuredId == insuredId);

            return await this.Run(covOptionProduct, aggregationApplyFor, insuredEntity);
        }

        public async Task<decimal?> Run(CovOptionProduct covOptionProduct, AggregationApplyFor aggregationApplyFor, Insured insuredEntity)
        {
            // The same lookup logic is repeated in ReturnApplicableUnderwritingClassProduct.
            PolicyProduct policyProduct = _currentInformationService.HasCurrentInformation()
                ? _currentInformationService.GetPolicyProduct()
                : _policyProductsRepository.PolicyProducts.FirstOrDefault(x => x.ProductCode == insuredEntity.Policy.PolicyProductCode);

            // Without a policy product no aggregator or product limits can be found, so the result
            // is null.
            if (policyProduct == null) return null;

            IAggregator aggregator = _aggregatorFactory.GetAggregator(policyProduct, covOptionProduct.ProductCode);

            UnderwritingClassProduct underwritingClassProduct = ReturnApplicableUnderwritingClassProduct(insuredEntity, covOptionProduct);

            // Called before the null check; a null underwriting class product just yields a null
            // configuration through the null-conditional operators.
            AggregatorConfiguration aggregatorConfiguration = ReturnApplicableAggregatorConfiguration(underwritingClassProduct, aggregationApplyFor);

            // Without an underwriting class product neither path has data, so the result is null.
            if (underwritingClassProduct == null) return null;

            // Both are needed to aggregate; if either is missing, for example a configuration
            // exists but the factory gave no aggregator, the plain issue amount below is used.
            if (aggregator != null && aggregatorConfiguration != null) 
                return await aggregator.Eval(aggregatorConfiguration, insuredEntity);

            return this.ReturnCovOptionProductValue(underwritingClassProduct, aggregationApplyFor);
        }

        /// <summary>
        /// Only MinIssueAmt and MaxIssueAmt map to a value; any other apply-for setting returns
        /// null.
        /// </summary>
        protected decimal? ReturnCovOptionProductValue(UnderwritingClassProduct underwritingClassProduct, AggregationApplyFor aggregationApplyFor)
        {
            if (underwritingClassProduct == null) return null;

            switch (aggregationApplyFor)
            {
                #region AggregationApplyFor = MinIssueAmt

                case AggregationApplyFor.MinIssueAmt:
                    return underwritingClassProduct.MinIssueAmt;

                #endregion AggregationApplyFor = MinIssueAmt

                #region AggregationApplyFor = MaxIssueAmt

                case AggregationApplyFor.MaxIssueAmt:
                    return underwritingClassProduct.MaxIssueAmt;

                    #endregion AggregationApplyFor = MaxIssueAmt
            }

            return null;
        }

        private UnderwritingClassProduct ReturnApplicableUnderwritingClassProduct(Insured insuredEntity, CovOptionProduct covOptionProduct)
        {
            PolicyProduct policyProduct = _currentInformationService.HasCurrentInformation()
                ? _currentInformationService.GetPolicyProduct()
                : _policyProductsRepository.PolicyProducts.FirstOrDefault(x => x.ProductCode == insuredEntity.Policy.PolicyProductCode);

            if (policyProduct == null) return null;

            DateTime appNow = _dateTimeHelper.GetNow();
            DateTime effectiveDate = insuredEntity.Policy.EffectiveDate ?? appNow;

            // Starts as the int.MaxValue cast, which is kept when the product gives no tc
            // attribute.
            AgeCalculationMethod ageCalculationMethod = (AgeCalculationMethod)int.MaxValue;

            if (policyProduct.AgeCalculationType.Attributes.tc != null)
            {
                // If tc does not parse, TryParse sets the method to the enum's zero value rather
                // than keeping the starting value.
                Enum.TryParse(policyProduct.AgeCalculationType.Attributes.tc, out ageCalculationMethod);
            }

            // The first product passing the insured-based filter, using insured age, is chosen, or
            // null when none pass.
            return
                _fendeVanKernel.Get<IUnderwritingClassProductFilterHelper>()
                            .FilterByInsuredInformation(covOptionProduct.UnderwritingClassProductList, insuredEntity.InsuredId, ageCalculationMethod, IssueAgeType.InsuredAge)
                            .FirstOrDefault();
        }

        private AggregatorConfiguration ReturnApplicableAggregatorConfiguration(UnderwritingClassProduct underwritingClassProduct, AggregationApplyFor aggregationApplyFor)
        {
            // The explicit cast throws if the extension is of another type; a null product or
            // extension gives null.
            var underwritingClassProductOLifEExtensions = (UnderwritingClassProductOLifEExtension)underwritingClassProduct?.OLifEExtension;

            var aggregatorConfigurations = underwritingClassProductOLifEExtensions?.AggregatorConfigurationList;

            // The first configuration with a matching apply-for setting wins; later duplicates are
            // ignored.
            return aggregatorConfigurations?.FirstOrDefault(ac => ac.AggregationApplyFor == aggregationApplyFor);
        }
    }
}

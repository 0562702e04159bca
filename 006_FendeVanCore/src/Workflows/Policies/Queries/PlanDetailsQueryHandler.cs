/*
 * Answers a PlanDetailsQuery by loading the policy from the Quotes schema and copying its plan
 * settings into a PlanDetailsQueryResponse. Two values are derived rather than copied. The
 * marginal tax rate falls back to the product configuration's default, and the single-premium flag
 * comes from checking the policy's coverages for product code "T40". A missing policy produces a
 * response that carries only an error message.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Queries.Helpers;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    /// <summary>
    /// Query handler
    /// </summary>
    [Bind]
    public class PlanDetailsQueryHandler : IAsyncRequestHandler<PlanDetailsQuery, PlanDetailsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMetadataHelper _metadataHelper;
        private readonly ICoveragesQueryHandlerHelper _coveragesQueryHandlerHelper;

        public PlanDetailsQueryHandler(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService,IMetadataHelper metadataHelper,ICoveragesQueryHandlerHelper coveragesQueryHandlerHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _metadataHelper = metadataHelper;
            _coveragesQueryHandlerHelper = coveragesQueryHandlerHelper;
        }

        [Logging]
        public virtual async Task<PlanDetailsQueryResponse> HandleAsync(PlanDetailsQuery query)
        {
            // Takes the first policy matching the requested id. A null result is handled below.
            var policy = await _dbContextFactory.Get(SchemaName.Quotes).Policies.FirstOrDefaultAsync(i => i.PolicyId == query.PolicyId);

            var queryResponse = new PlanDetailsQueryResponse();

            var defaultConfiguration = _currentInformationService.GetPolicyProductConfiguration();

            if (policy == null)
            {
                // With no policy, the response returns with its fields at their defaults, such as
                // PolicyId 0, plus one error message.
                queryResponse.Messages.Add(new Message("ErrorOnIllustrationResponseFlagsQuery"
                                                      ,MessageSeverity.Error,  "CalcResultsNotAvailable"));
                return queryResponse;
            }

            queryResponse.PolicyId = policy.PolicyId;
            queryResponse.PortfolioId = policy.PortfolioId;
            queryResponse.PolicyFeeAmount = policy.PolicyFeeAmount;
            queryResponse.AllowBackDating = policy.AllowBackDating;
            queryResponse.EffectiveDate = policy.EffectiveDate;
            queryResponse.OverridePolicyFee = policy.OverridePolicyFee;
            queryResponse.PaymentMode = policy.PaymentMode;
            queryResponse.DeathBenefitOption = policy.DeathBenefitOption;
            // A policy without its own rate reports the configured default MTR. A stored rate,
            // even zero, is used as it is, since ?? only replaces null.
            queryResponse.MarginalTaxRate = policy.MarginalTaxRate ?? defaultConfiguration.DefaultValuesConfiguration.DefaultMTR;
            // A second lookup, awaited after the policy load, that is true when the policy has a
            // coverage with product code "T40".
            queryResponse.HasSinglePremiumPlan = await HasSinglePremiumCoverage(policy.PolicyId);
            // The metadata helper casts the policy's metadata rows into a typed object, and its
            // SpecialQuoteNumber is read from that object.
            queryResponse.SpecialQuoteNumber =
                _metadataHelper.Cast<PolicyMetadata, SpecialQuoteNumberMetadataInformation>(policy.Metadata).SpecialQuoteNumber;
            return queryResponse;
        }

        /// <summary>
        /// Returns the coverages helper's task directly, without awaiting it here.
        /// </summary>
        private Task<bool> HasSinglePremiumCoverage(int policyId)
        {
            var response = _coveragesQueryHandlerHelper.ContainsCoverageBasedOnProductCode(policyId,"T40");

            return response;
        }
    }
}

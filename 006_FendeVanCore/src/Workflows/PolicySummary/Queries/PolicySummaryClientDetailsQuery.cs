/*
 * Answers a policy-id query with that policy's insured clients, read from the FendeVan schema. The
 * handler keeps only insureds of the policy that are neither owners nor of the Additional type. It
 * orders them by insured id and turns each into a result row with name, gender, tobacco use,
 * effective age and a substandard-rating flag. Age uses the age calculation method from the
 * current information service together with the date tool. The rating flag uses the default values
 * factory. A zero policy id ends the query before any database read.
 */
using ShortBus;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicySummary.Queries.Information;
using FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    /// <summary>
    /// Handles the list of insured clients for a policy, excluding owners and additional insureds, in
    /// ascending insured id order.
    /// </summary>
    [Bind]
    public class PolicySummaryClientDetailsQueryHandler : IAsyncRequestHandler<PolicySummaryClientDetailsQuery, PolicySummaryClientDetailsQueryResponse>
    {
        /// <summary>
        /// Context factory used to reach the FendeVan schema's insureds.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Passed to the rating check to decide whether an insured counts as rated.
        /// </summary>
        private readonly IDefaultValuesFactory _defaultValuesFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly Core.Tools.Interfaces.IDateTool _dateTool;

        public PolicySummaryClientDetailsQueryHandler(IFendeVanDbContextFactory dbContextFactory, IDefaultValuesFactory defaultValuesFactory, ICurrentInformationService currentInformationService, Core.Tools.Interfaces.IDateTool dateTool)
        {
            _dbContextFactory = dbContextFactory;
            _defaultValuesFactory = defaultValuesFactory;
            _currentInformationService = currentInformationService;
            _dateTool = dateTool;
        }

        [Logging]
        public virtual async Task<PolicySummaryClientDetailsQueryResponse> HandleAsync(PolicySummaryClientDetailsQuery query)
        {
            var response = new BasePolicySummaryClientDetailsQueryResult()
            {
                Insureds = new List<PolicySummaryClientDetailsInsuredResult>(),
            };

            var queryResponse = new PolicySummaryClientDetailsQueryResponse();

            // A zero policy id returns a response whose Result stays null rather than holding an
            // empty list, so callers must check Result before reading Insureds.
            if (query.PolicyId == 0)
                return queryResponse;

            // An insured whose IsOwner is null counts as a non-owner and stays in the list; owners
            // and Additional insureds are dropped before ordering.
            var insureds = _dbContextFactory.Get(SchemaName.FendeVan)
                .Insureds.Where(i => i.PolicyId == query.PolicyId && (i.IsOwner == null || !i.IsOwner.Value) && i.InsuredType != InsuredType.Additional)
                .OrderedByInsuredIdAsc();

            using (var insured = insureds.GetEnumerator())
            {
                while (insured.MoveNext())
                {
                    response.Insureds.Add(new PolicySummaryClientDetailsInsuredResult()
                    {
                        InsuredId = insured.Current.InsuredId,
                        FirstName = insured.Current.Participant.FirstName,
                        LastName = insured.Current.Participant.LastName,
                        Age = insured.Current.EffectiveAge(_currentInformationService.GetAgeCalculationMethod(), _dateTool),
                        Gender = insured.Current.Participant.Gender,
                        Rated = insured.Current.HasSubstandardRating(_defaultValuesFactory),
                        Smoker = insured.Current.TobaccoUse,
                     });
                }
            }
            // Result is attached only after the loop has added every matching insured; a policy
            // with no matches gives an empty Insureds list.
            queryResponse.Result = response;
            return queryResponse;
        }
    }

    /// <summary>
    /// A PolicyId of 0 is taken as no policy and yields a response with no Result.
    /// </summary>
    public class PolicySummaryClientDetailsQuery : IAsyncRequest<PolicySummaryClientDetailsQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    public class PolicySummaryClientDetailsQueryResponse : QueryResponse
    {
        public BasePolicySummaryClientDetailsQueryResult Result { get; set; }
    }
}

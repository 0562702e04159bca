/*
 * Reads two transaction rows for one policy from the FendeVan schema: the DeathBenefitOption row
 * gives a subtype and an amount, and the TaxExemptionStrategy row gives a subtype. The response
 * fields are filled only when both lookups succeed. When either row is missing, the handler adds a
 * warning message and returns with the fields left null. The death-benefit lookup runs first, so a
 * failure there skips the second query.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{

    [Bind]
    public class PolicySummaryPolicyDetailsQueryHandler : IAsyncRequestHandler<PolicySummaryPolicyDetailsQuery, PolicySummaryPolicyDetailsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PolicySummaryPolicyDetailsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<PolicySummaryPolicyDetailsQueryResponse> HandleAsync(PolicySummaryPolicyDetailsQuery query)
        {
            var response = new PolicySummaryPolicyDetailsQueryResponse();

            // A zero policy id returns an empty response with no warning message, unlike the
            // missing-row cases below, which add one.
            if (query.PolicyId == 0)
                return response;

            var context = _dbContextFactory.Get(SchemaName.FendeVan);

            // Takes the first DeathBenefitOption transaction of the policy; with several such rows, which
            // one is picked is not fixed because the query has no ordering.
            var deathBenefitOption = await context.Transactions.Where(ct => ct.PolicyId == query.PolicyId && (int)ct.TransactionType == (int)TransactionType.DeathBenefitOption).Select(ct => new { ct.SubType, ct.Amount }).FirstOrDefaultAsync();

            // The anonymous projection is null only when no matching row exists; a row with a null
            // SubType or Amount passes this check.
            if (deathBenefitOption == null)
            {
                response.Messages.Add(new Message("Unable to retrieve death benefit option", MessageSeverity.Warning));
                // Returning here skips the exemption lookup, so the response carries at most one
                // warning.
                return response;
            }

            var exemptMaintenance = await context.Transactions.Where(ct => ct.PolicyId == query.PolicyId && (int)ct.TransactionType == (int)TransactionType.TaxExemptionStrategy).Select(ct => ct.SubType).FirstOrDefaultAsync();

            // A missing TaxExemptionStrategy row and a row whose SubType is null both give the same warning.
            if (!exemptMaintenance.HasValue)
            {
                response.Messages.Add(new Message("Unable to retrieve exempt maintenance", MessageSeverity.Warning));
                return response;
            }

            // All three fields are set together, only after both lookups succeed; every early
            // return above leaves all of them null.
            response.DeathBenefitOption = deathBenefitOption.SubType;
            response.DeathBenefitIndexAmount = deathBenefitOption.Amount;
            response.ExemptMaintenance = exemptMaintenance;

            return response;
        }
    }

    public class PolicySummaryPolicyDetailsQuery : IAsyncRequest<PolicySummaryPolicyDetailsQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    /// <summary>
    /// DeathBenefitOption, DeathBenefitIndexAmount and ExemptMaintenance all stay null when the
    /// policy id is zero or either transaction lookup fails; check Messages to tell the warning
    /// cases apart.
    /// </summary>
    public class PolicySummaryPolicyDetailsQueryResponse : QueryResponse
    {
        public TransactionSubType? DeathBenefitOption { get; set; }

        public decimal? DeathBenefitIndexAmount { get; set; }

        public TransactionSubType? ExemptMaintenance { get; set; }
    }
}

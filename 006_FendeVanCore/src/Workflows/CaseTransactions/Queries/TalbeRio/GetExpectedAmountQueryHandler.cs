/*
 * Computes an expected amount for a case transaction. A calculation key is taken from the unit
 * alone through the GetElectIncomeAmountCalcResponseVariable extension. That key goes with a case
 * transaction to the annuity case transaction helper. The async path awaits an
 * IllustrationResponseExistsQuery, loads the policy with its annuities and builds an unsaved
 * transaction from the first annuity and the query's start age, start year and unit. The sync path
 * reads nothing from the database and uses the query's CaseTransaction. Both return zero when Unit
 * is null.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Illustration.Queries;
using ShortBus;
using System.Data.Entity;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio
{
    /// <summary>
    /// PolicyId, StartAge and StartYear feed only the async path, and CaseTransaction feeds only
    /// the sync path. Unit drives the guard and the key on both paths.
    /// </summary>
    public class GetExpectedAmountQuery : IAsyncRequest<GetExpectedAmountQueryResponse>, IRequest<GetExpectedAmountQueryResponse>
    {
        public int PolicyId { get; set; }
        public int? StartAge { get; set; }
        public int? StartYear { get; set; }
        public CaseTransactionUnit? Unit { get; set; }
        public CaseTransaction CaseTransaction { get; set; }

    }

    public class GetExpectedAmountQueryHandler : IAsyncRequestHandler<GetExpectedAmountQuery, GetExpectedAmountQueryResponse>,
        IRequestHandler<GetExpectedAmountQuery, GetExpectedAmountQueryResponse>
    {
        private readonly IAnnuityCaseTransactionHelper _annuityCaseTransactionHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public GetExpectedAmountQueryHandler(IAnnuityCaseTransactionHelper annuityCaseTransactionHelper, IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _annuityCaseTransactionHelper = annuityCaseTransactionHelper;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<GetExpectedAmountQueryResponse> HandleAsync(GetExpectedAmountQuery query)
        {
            // The guard here tests Unit, not start age or year. A query with a unit but neither
            // StartAge nor StartYear still goes on to the calculation.
            if (query.Unit == null)
            {
                return new GetExpectedAmountQueryResponse
                {
                    ExpectedAmount = 0
                };
            }

            // The response is not read. The request is awaited so it completes before the policy
            // load.
            await _mediator.RequestAsync(new IllustrationResponseExistsQuery
            {
                PolicyId = query.PolicyId
            });

            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // Annuities is eager-loaded for the First call below, which throws if the policy has
            // no annuities.
            var policy = await dbContext.Policies.Where(p => p.PolicyId == query.PolicyId).Include(p => p.Annuities).FirstOrDefaultAsync();

            // Never attached to the context. Its start age, start year and unit reach the helper
            // only through this object.
            var temporaryCaseTransaction = new CaseTransaction
            {
                Annuity = policy.Annuities.First(),
                StartAge = query.StartAge,
                StartYear = query.StartYear,
                Unit = query.Unit
            };

            // The key depends only on the unit. Start age and start year affect the result only
            // through the transaction handed to the helper.
            var calcKey = query.Unit.GetElectIncomeAmountCalcResponseVariable();

            var expectedAmount = await _annuityCaseTransactionHelper.CalcGetValueForCaseTransactionAsync(temporaryCaseTransaction, calcKey);
            
            return new GetExpectedAmountQueryResponse
            {
                ExpectedAmount = expectedAmount
            };
        }

        [Logging]
        public GetExpectedAmountQueryResponse Handle(GetExpectedAmountQuery query)
        {
            if (query.Unit == null)
            {
                return new GetExpectedAmountQueryResponse
                {
                    ExpectedAmount = 0
                };
            }

            var calcKey = query.Unit.GetElectIncomeAmountCalcResponseVariable();

            // PolicyId, StartAge and StartYear on the query are not used on this path.
            var amount = _annuityCaseTransactionHelper.CalcGetValueForCaseTransaction(query.CaseTransaction, calcKey);

            return new GetExpectedAmountQueryResponse
            {
                ExpectedAmount = amount
            };
        }
    }

    public class GetExpectedAmountQueryResponse : QueryResponse
    {
        public decimal ExpectedAmount { get; set; }
    }
}

/*
 * Builds the data for a policy's transaction grid. It loads the first annuity with the given
 * PolicyId, together with its Policy, and fills the response with the plan type, policy id, case
 * transaction information list and transaction types list. The maturity age comes from the current
 * policy product configuration. One comparison of the product code against a fixed code string
 * sets both ShowTransactionsSubText and every item's DisplayTransactionClass. An unknown policy
 * returns a response with none of these fields filled.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio
{
    [Bind("TalbeRio")]
    public class GetTransactionGridQueryHandler : IAsyncRequestHandler<GetTransactionGridQuery, GetTransactionGridQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICaseTransactionHelper _caseTransactionHelper;
        private readonly ICurrentInformationService _currentInformationService;

        public GetTransactionGridQueryHandler(IFendeVanDbContextFactory dbContextFactory, ICaseTransactionHelper caseTransactionHelper,
            ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _caseTransactionHelper = caseTransactionHelper;
            _currentInformationService = currentInformationService;
        }

        public virtual async Task<GetTransactionGridQueryResponse> HandleAsync(GetTransactionGridQuery query)
        {
            var queryResponse = new GetTransactionGridQueryResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // The query starts from Annuities rather than Policies, and Include loads Policy so
            // its product code can be read below.
            Annuity annuity = await dbContext.Annuities.Where(a=> a.PolicyId == query.PolicyId).Include(a => a.Policy).FirstOrDefaultAsync();

            // A missing annuity returns the empty response before any helper or service call.
            if (annuity == null)
            {
                return queryResponse;
            }
            
            queryResponse.ShowTransactionsSubText = annuity.Policy.PolicyProductCode != "d5aad4cf-d674-44ce-aa8f-93a301d16846";
            queryResponse.PlanType = annuity.PlanType;
            queryResponse.PolicyId = annuity.PolicyId;
            // Passes true, as the async path of the case transactions information handler does.
            queryResponse.CaseTransactions = await _caseTransactionHelper.GetCaseTransactionInformationListASync(annuity, true);
            queryResponse.TransactionTypes = _caseTransactionHelper.GetTransactionTypesList(annuity);
            // Maturity age comes from the service's product configuration, not from the loaded
            // annuity or policy.
            queryResponse.MaturityAge = _currentInformationService.GetPolicyProductConfiguration().MaturityAge;

            foreach (var caseTransaction in queryResponse.CaseTransactions)
            {
                // Uses the same comparison as ShowTransactionsSubText, so each item's flag always
                // matches it.
                caseTransaction.DisplayTransactionClass = annuity.Policy.PolicyProductCode != "d5aad4cf-d674-44ce-aa8f-93a301d16846";
            }

            return queryResponse;
        }
    }
}

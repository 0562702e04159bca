/*
 * Answers a ShortBus request for the case transaction units available on a policy's annuity. It
 * loads the first annuity whose policy id matches the request from the common-schema context. If
 * there is no such annuity, it returns an error message. Otherwise it asks the current annuity
 * product manager for the units and casts each result to CaseTransactionUnit.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups;
using ShortBus;
using System.Linq;
using System.Data.Entity;
using FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries;



namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
	public class GetAvailableCaseTransactionUnitsQueryHandler : IAsyncRequestHandler<GetAvailableCaseTransactionUnitsQuery, GetAvailableCaseTransactionUnitsQueryResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly ICurrentInformationService _currentInformationService;

		public GetAvailableCaseTransactionUnitsQueryHandler(
			IFendeVanDbContextFactory dbContextFactory,
			ICurrentInformationService currentInformationService
			)
		{
			_dbContextFactory = dbContextFactory;
			_currentInformationService = currentInformationService;
		}

		[Logging]
		public virtual async Task<GetAvailableCaseTransactionUnitsQueryResponse> HandleAsync(GetAvailableCaseTransactionUnitsQuery query)
		{
			var queryResponse = new GetAvailableCaseTransactionUnitsQueryResponse();

			var dbContext = _dbContextFactory.Get(SchemaName.Common);

			//Get Annuity Entity by PolicyId
			var annuityEntity = await dbContext.Annuities.FirstOrDefaultAsync(c => c.PolicyId == query.PolicyId);
			// With no annuity, the response carries ErrorReadingCase and an empty Units list, and
			// the product manager is never consulted.
			if (annuityEntity == null)
			{
				queryResponse.Messages.Add(new Message("ErrorReadingCase", MessageSeverity.Error));
				return queryResponse;
			}

			var policyProductManager = _currentInformationService.GetPolicyProductManager<IPolicyAnnuityProductManager>();
			// The request type is cast to TransactionType, and each result is cast back to
			// CaseTransactionUnit, by underlying enum value. Without a manager, Units stays empty
			// and no message is added, so callers cannot tell this apart from a product offering
			// no units.
			if (policyProductManager != null)
				queryResponse.Units = policyProductManager.RetrieveAvailableCaseTransactionUnits(annuityEntity, (TransactionType)query.CaseTransactionType).Select(x => (CaseTransactionUnit)x).ToList();

			return queryResponse;
		}
	}
}

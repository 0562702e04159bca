using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Transactions.Queries;
using FendeVan.Shared.Infrastructure.Extensions;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
	/// <summary>
	/// The case transaction form of GetAvailableTransactionMethodsQuery: it sends that query with
	/// the same type code and hands back its methods as case transaction subtypes.
	/// </summary>
	public class GetAvailableCaseTransactionMethodsQueryHandler : IAsyncRequestHandler<GetAvailableCaseTransactionMethodsQuery, GetAvailableCaseTransactionMethodsQueryResponse>
	{
		private readonly IMediator _mediator;

		public GetAvailableCaseTransactionMethodsQueryHandler(IMediator mediator)
		{
			_mediator = mediator;
		}

		[Logging]
		public virtual async Task<GetAvailableCaseTransactionMethodsQueryResponse> HandleAsync(GetAvailableCaseTransactionMethodsQuery query)
		{
			var transactionMethods = await _mediator.RequestThrowAsync(new GetAvailableTransactionMethodsQuery
			{
				PolicyId = query.PolicyId,
				TransactionType = (TransactionType)query.CaseTransactionType,
				AnnuityId = query.AnnuityId
			});

			return new GetAvailableCaseTransactionMethodsQueryResponse
			{
				Methods = transactionMethods.Methods.Select(x => (CaseTransactionSubType)x).ToList()
			};
		}
	}
}

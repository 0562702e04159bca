/*
 * ShortBus async request carrying a transaction type plus nullable policy and annuity ids, used to
 * ask which case transaction methods are available.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Queries;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
	public class GetAvailableCaseTransactionMethodsQuery : IAsyncRequest<GetAvailableCaseTransactionMethodsQueryResponse>
	{
		public int? PolicyId { get; set; }
		public CaseTransactionType CaseTransactionType { get; set; }
		public int? AnnuityId { get; set; }
	}
}

/*
 * Response for the available-units query, holding the unit list next to the base response's
 * messages.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;



namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
	public class GetAvailableCaseTransactionUnitsQueryResponse : QueryResponse
	{
		public List<CaseTransactionUnit> Units { get; set; }

		public GetAvailableCaseTransactionUnitsQueryResponse()
		{
			// Callers get an empty list rather than null when the handler returns early.
			Units = new List<CaseTransactionUnit>();
		}
	}
}

using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries
{
	public class GetAvailableCaseTransactionMethodsQueryResponse : QueryResponse
	{
		/// <summary>
		/// The transaction subtypes (methods) the annuity's product allows for the type.
		/// </summary>
		public List<CaseTransactionSubType> Methods { get; set; }

		public GetAvailableCaseTransactionMethodsQueryResponse()
		{
			Methods = new List<CaseTransactionSubType>();
		}
	}
}

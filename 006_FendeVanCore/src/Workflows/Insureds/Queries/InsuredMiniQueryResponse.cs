/*
 * Response to InsuredMiniQuery, holding one insured's condensed information.
 */
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
	public class InsuredMiniQueryResponse : QueryResponse
	{
		public InsuredMiniInformation Insured { get; set; }
	}
}

/*
 * Response to InsuredsMiniQuery, holding a list of condensed insured information for the requested
 * policy.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
	public class InsuredsMiniQueryResponse : QueryResponse
	{
		public List<InsuredMiniInformation> Insureds { get; set; }
	}
}

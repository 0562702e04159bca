/*
 * Query response carrying the XML request text as CalcRequest.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
	public class IllustrationXmlRequestQueryResponse : QueryResponse
	{
		public string CalcRequest { get; set; }
	}
}

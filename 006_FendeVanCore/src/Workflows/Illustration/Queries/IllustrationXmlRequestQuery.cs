/*
 * Query naming a policy and the key of an XML document.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
	public class IllustrationXmlRequestQuery : IAsyncRequest<IllustrationXmlRequestQueryResponse>
	{
		public int PolicyId { get; set; }
		public string XmlDocumentKey { get; set; }
	}
}

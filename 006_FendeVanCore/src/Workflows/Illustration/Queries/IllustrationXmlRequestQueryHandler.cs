/*
 * Returns the stored XML document for a policy and document key as the response's CalcRequest. A
 * missing policy or a missing document for that key each add a different error message and return
 * with no XML.
 */
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
	public class IllustrationXmlRequestQueryHandler : IAsyncRequestHandler<IllustrationXmlRequestQuery, IllustrationXmlRequestQueryResponse>
	{
		private readonly IFendeVanDbContextFactory dbContextFactory;

		private readonly ILog log = LogManager.GetCurrentClassLogger();

		public IllustrationXmlRequestQueryHandler(IFendeVanDbContextFactory dbContextFactory)
		{
			this.dbContextFactory = dbContextFactory;
		}

		public async Task<IllustrationXmlRequestQueryResponse> HandleAsync(IllustrationXmlRequestQuery query)
		{
			var response = new IllustrationXmlRequestQueryResponse();

			var dbContext = dbContextFactory.Get(SchemaName.Common);

			var policy = await dbContext.Policies.Where(p => p.PolicyId == query.PolicyId).FirstOrDefaultAsync();

			if (policy == null)
			{
				response.Messages.Add(new Message("IllustrationXmlRequestQuery", MessageSeverity.Error, "ErrorNoPolicyEntityFound"));
				return response;
			}

			// The match needs both this policy and the exact key; when several rows match,
			// FirstOrDefaultAsync takes one with no ordering given.
			var requestXmlDocumentDef = await dbContext.XmlDocumentDefs
				.Where(xdd => xdd.PolicyId == policy.PolicyId && xdd.DocumentKey == query.XmlDocumentKey)
				.FirstOrDefaultAsync();

			if (requestXmlDocumentDef == null)
			{
				response.Messages.Add(new Message("IllustrationXmlRequestQuery", MessageSeverity.Error, "ErrorNoIllustrationRequestFound"));
				return response;
			}

			// The XML text is read through the definition's XmlDocumentData, so only the document
			// body, not the definition, is returned.
			response.CalcRequest = requestXmlDocumentDef.XmlDocumentData.DocumentXml;

			return response;
		}
	}
}

/*
 * Fetches the raw XML text of a stored calculation response for one policy, document key and
 * optional illustration level. The handler first confirms the policy exists, then takes the newest
 * matching XmlDocumentDef. Each failure returns early with a single error message and a null
 * CalcResponse.
 */
using ShortBus;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    public class IllustrationXmlResponseQuery : IAsyncRequest<IllustrationXmlResponseQueryResponse>
    {
        public int PolicyId { get; set; }
        /// <summary>
        /// Matched exactly against the stored DocumentKey.
        /// </summary>
        public string XmlDocumentKey { get; set; }
        /// <summary>
        /// Null or empty means any level matches.
        /// </summary>
        public string IllustrationLevel { get; set; }
    }

    [Bind]
    public class IllustrationXmlResponseQueryHandler : IAsyncRequestHandler<IllustrationXmlResponseQuery, IllustrationXmlResponseQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public IllustrationXmlResponseQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<IllustrationXmlResponseQueryResponse> HandleAsync(IllustrationXmlResponseQuery query)
        {
            var queryResponse = new IllustrationXmlResponseQueryResponse();
            var dbContext = _dbContextFactory.Get();
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == query.PolicyId);
            // A missing policy ends the query with ErrorNoPolicyEntityFound before any document
            // lookup.
            if (policy == null)
            {
                queryResponse.Messages.Add(new Message("IllustrationXmlResponseQuery", MessageSeverity.Error, "ErrorNoPolicyEntityFound"));
                return queryResponse;
            }

            // The level filter accepts a document when either side's level is null or empty, or
            // when both are equal. Asking for level A matches documents at A and those with no
            // level, but not one at B. Among matches, the latest ModifiedDate wins.
            var xmlDocumentDef = await dbContext.XmlDocumentDefs.Where(bdd =>
                                                                          bdd.PolicyId == policy.PolicyId &&
                                                                         bdd.DocumentKey == query.XmlDocumentKey &&
                                                                         (string.IsNullOrEmpty(bdd.IllustrationLevel) ||
                                                                         string.IsNullOrEmpty(query.IllustrationLevel) ||
                                                                         bdd.IllustrationLevel == query.IllustrationLevel))
                                                                     .OrderByDescending(bdd => bdd.ModifiedDate)
                                                                     .FirstOrDefaultAsync();
            if (xmlDocumentDef == null)
            {
                queryResponse.Messages.Add(new Message("IllustrationXmlResponseQuery", MessageSeverity.Error, "ErrorNoIllustrationResponseFound"));
                return queryResponse;
            }

            // Returns the XML from the related XmlDocumentData row as a string, unparsed.
            queryResponse.CalcResponse = xmlDocumentDef.XmlDocumentData.DocumentXml;
            return queryResponse;
        }
    }
}

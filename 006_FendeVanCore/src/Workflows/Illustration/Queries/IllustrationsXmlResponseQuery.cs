/*
 * Collects stored IllustrationResult XML documents for several policies at once, reading from the
 * database context the factory returns for the requested schema. The handler builds a dictionary
 * from policy id to document XML in a single query. Policies without such a document are simply
 * absent from it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    /// <summary>
    /// Used to get the illustration results for the given policies.
    /// </summary>
    public class IllustrationsXmlResponseQuery : IAsyncRequest<IllustrationsXmlResponseQueryResponse>
    {
        public List<int> PolicyIds { get; set; }
        /// <summary>
        /// Passed to the context factory to choose which schema's data is read.
        /// </summary>
        public SchemaName Schema { get; set; }
    }

    [Bind]
    public class IllustrationsXmlResponseQueryHandler : IAsyncRequestHandler<IllustrationsXmlResponseQuery, IllustrationsXmlResponseQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public IllustrationsXmlResponseQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<IllustrationsXmlResponseQueryResponse> HandleAsync(IllustrationsXmlResponseQuery query)
        {
            var response = new IllustrationsXmlResponseQueryResponse();
            // Contains on the id list becomes an IN filter in the query; each matching row becomes
            // one dictionary entry keyed by PolicyId.
            var xmlDocKeys = await _dbContextFactory.Get(query.Schema).XmlDocumentDefs.Where(xmlDocumentDef =>
                    xmlDocumentDef.DocumentKey == "IllustrationResult" &&
                    query.PolicyIds.Contains(xmlDocumentDef.PolicyId))
                .ToDictionaryAsync(xmlDocKey => xmlDocKey.PolicyId, xmlDocKey => xmlDocKey.XmlDocumentData.DocumentXml);

            if (xmlDocKeys == null)
            {
                response.Messages.Add(new Message("IllustrationXmlResponseQuery", MessageSeverity.Error, "ErrorNoIllustrationResponseFound"));
                return response;
            }

            // CalcRequests holds the XML responses keyed by policy id.
            response.CalcRequests = xmlDocKeys;
            return response;
        }
    }
}

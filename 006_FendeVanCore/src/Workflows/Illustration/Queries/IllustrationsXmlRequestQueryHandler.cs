/*
 * Answers the request-XML query by reading, from the context for the requested schema, each stored
 * document keyed "IllustrationRequest" for the listed policies. The results come back as policy id
 * mapped to XML text. Quick-compare requests, saved under "QuickCompareReportRequest", are not
 * included.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
  [BindAttribute]
  public class IllustrationsXmlRequestQueryHandler : IAsyncRequestHandler<IllustrationsXmlRequestQuery, IllustrationsXmlRequestQueryResponse>
  {
    readonly IFendeVanDbContextFactory _dbContextFactory;

    public IllustrationsXmlRequestQueryHandler(IFendeVanDbContextFactory dbContextFactory)
    {
      _dbContextFactory = dbContextFactory;
    }

    public async Task<IllustrationsXmlRequestQueryResponse> HandleAsync(IllustrationsXmlRequestQuery query)
    {
      var response = new IllustrationsXmlRequestQueryResponse();

      var dbContext = _dbContextFactory.Get(query.Schema);

      // ToDictionaryAsync throws if two matching rows share a policy id; policies with no stored
      // request are absent, and an empty id list gives an empty dictionary.
      var xmlDocumentDefs = await dbContext.XmlDocumentDefs.Where(xmlDocumentDef =>
        xmlDocumentDef.DocumentKey == "IllustrationRequest" &&
        query.PolicyIds.Contains(xmlDocumentDef.PolicyId))
        .ToDictionaryAsync(xmlDocKey => xmlDocKey.PolicyId,
        xmlDocKey => xmlDocKey.XmlDocumentData.DocumentXml);


      if (xmlDocumentDefs == null)
      {
        //add error message for None Found 
        response.Messages.Add(new Message("IllustrationsXmlRequestQuery",
          MessageSeverity.Error,
          "ErrorNoIllustrationResponseFound"));

        return response;
      }

      // Messages stay empty on this path.
      response.CalcRequests = xmlDocumentDefs;

      return response;
    }
  }
}

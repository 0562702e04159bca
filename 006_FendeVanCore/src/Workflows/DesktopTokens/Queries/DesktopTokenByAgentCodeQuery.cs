/*
 * Answers a lookup of desktop tokens by agent code through the mediator. The handler asks the
 * query helper for the agent's token information, optionally including expired tokens, and returns
 * just the tokens. Any exception becomes an error message on the response instead of being thrown.
 */
using ShortBus;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.DesktopTokens.Queries
{
    public class DesktopTokenByAgentCodeQuery : IAsyncRequest<DesktopTokenByAgentCodeQueryResponse>
    {
        public string AgentCode { get; set; }
        public bool ShowExpiredTokens { get; set; }
    }

    [Bind]
    public class DesktopTokenByAgentCodeQueryHandler : IAsyncRequestHandler<DesktopTokenByAgentCodeQuery, DesktopTokenByAgentCodeQueryResponse>
    {
        private readonly IDesktopTokenQueryHelper _desktopTokenQueryHelper;

        public DesktopTokenByAgentCodeQueryHandler(IDesktopTokenQueryHelper desktopTokenQueryHelper)
        {
            _desktopTokenQueryHelper = desktopTokenQueryHelper;
        }

        public async Task<DesktopTokenByAgentCodeQueryResponse> HandleAsync(DesktopTokenByAgentCodeQuery query)
        {
            var queryResponse = new DesktopTokenByAgentCodeQueryResponse();
            try
            {
                var desktopTokenInformations = await _desktopTokenQueryHelper.GetDesktopTokensFromAgentCode(query.AgentCode, query.ShowExpiredTokens);
                // Only the tokens are kept, so the per-token ExpirationDateHashValid flag from the
                // helper is not passed on in this response.
                queryResponse.Tokens = desktopTokenInformations.Select(dti => dti.DesktopToken).ToList();
                return queryResponse;
            }
            catch (System.Exception e)
            {
                // Tokens keeps the empty list set by the response constructor, so callers see no
                // tokens plus one Error message holding the exception text.
                queryResponse.Messages.Add(new Message("DesktopTokenByAgentCodeQuery", MessageSeverity.Error, e.Message));
                return queryResponse;
            }
           
        }
    }

    public class DesktopTokenByAgentCodeQueryResponse : QueryResponse
    {
        /// <summary>
        /// Starting with an empty list keeps Tokens non-null on the error path.
        /// </summary>
        public DesktopTokenByAgentCodeQueryResponse()
        {
            Tokens = new List<DesktopToken>();
        }
        public List<DesktopToken> Tokens { get; set; }
    }
}

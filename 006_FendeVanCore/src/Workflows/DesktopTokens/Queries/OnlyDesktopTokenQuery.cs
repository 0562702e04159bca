/*
 * Exposes a query for the single stored desktop token through both the synchronous and
 * asynchronous ShortBus handler interfaces. Each path asks the query helper for the token
 * information and copies the token and its hash-validity flag onto the response. When the helper
 * finds no token, the handler adds an Info message, logs it and returns a response whose
 * DesktopToken is null and ExpirationDateHashValid is false.
 */
using System;
using System.Threading.Tasks;
using Common.Logging;
using Common.Logging.Configuration;
using FendeVan.Core.Infrastructure.Interceptors;
using ShortBus;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers;

namespace FendeVan.Core.Workflows.DesktopTokens.Queries
{
    public class OnlyDesktopTokenQuery : IAsyncRequest<OnlyDesktopTokenQueryResponse>, IRequest<OnlyDesktopTokenQueryResponse>
    {
    }

    public class OnlyDesktopTokenQueryHandler : IAsyncRequestHandler<OnlyDesktopTokenQuery, OnlyDesktopTokenQueryResponse>, IRequestHandler<OnlyDesktopTokenQuery, OnlyDesktopTokenQueryResponse>
    {
        private readonly IDesktopTokenQueryHelper _desktopTokenQueryHelper;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        public OnlyDesktopTokenQueryHandler(IDesktopTokenQueryHelper desktopTokenQueryHelper)
        {
            _desktopTokenQueryHelper = desktopTokenQueryHelper;
        }

        [Logging]
        public virtual OnlyDesktopTokenQueryResponse Handle(OnlyDesktopTokenQuery query)
        {
            var queryResponse = new OnlyDesktopTokenQueryResponse();
            var desktopTokenInformation = _desktopTokenQueryHelper.GetOnlyDesktopToken();
            // A null result means the DesktopTokens table had no rows. This is reported as
            // information, not an error, so callers must check DesktopToken rather than look for
            // error messages.
            if (desktopTokenInformation == null)
            {
                queryResponse.Messages.Add(new Message("No Desktop Token found", MessageSeverity.Info));
                _log.Info("No Desktop Token found");
                return queryResponse;
            }
            queryResponse.DesktopToken = desktopTokenInformation.DesktopToken;
            queryResponse.ExpirationDateHashValid = desktopTokenInformation.ExpirationDateHashValid;
            return queryResponse;
        }

        /// <summary>
        /// Mirrors Handle step for step, using the helper's async lookup, so a change to one path
        /// needs the same change in the other.
        /// </summary>
        [Logging]
        public virtual async Task<OnlyDesktopTokenQueryResponse> HandleAsync(OnlyDesktopTokenQuery query)
        {
            var queryResponse = new OnlyDesktopTokenQueryResponse();
            var desktopTokenInformation = await _desktopTokenQueryHelper.GetOnlyDesktopTokenAsync();
            if (desktopTokenInformation == null)
            {
                queryResponse.Messages.Add(new Message("No Desktop Token found", MessageSeverity.Info));
                _log.Info("No Desktop Token found");
                return queryResponse;
            }
            queryResponse.DesktopToken = desktopTokenInformation.DesktopToken;
            queryResponse.ExpirationDateHashValid = desktopTokenInformation.ExpirationDateHashValid;
            return queryResponse;
        }

    }


    public class OnlyDesktopTokenQueryResponse : QueryResponse
    {
        public DesktopToken DesktopToken { get; set; }
        /// <summary>
        /// False both when the hash did not match and when no token was found, so read it together
        /// with DesktopToken.
        /// </summary>
        public bool ExpirationDateHashValid { get; set; }
    }
}

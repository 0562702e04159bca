using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using Common.Logging;
using ShortBus;
using System.Data.Entity;
using FendeVan.Core.Workflows.Customer.Notifications;
using FendeVan.Core.Workflows.LifeCycle.Services;

namespace FendeVan.Core.Workflows.CaseAuthority.Commands
{
    /// <summary>
    /// Carries the details of the agent claiming or refreshing a portfolio, with the agent's name
    /// and both host and client addresses.
    /// </summary>
    public class RefreshCaseAuthorityCommand : IAsyncRequest<RefreshCaseAuthorityCommandResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public int? AgentId { get; set; }
        public string AgentName { get; set; }
        public string HostAddress { get; set; }
        public string ClientAddress { get; set; }
    }
}

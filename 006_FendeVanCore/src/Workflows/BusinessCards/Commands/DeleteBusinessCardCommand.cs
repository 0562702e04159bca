/*
 * Identifies one business card to delete for an agent. It can also carry portfolio or policy
 * context, a replacement default card and a connection id.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.BusinessCards.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Commands
{
    public class DeleteBusinessCardCommand : IAsyncRequest<CommandResponse>
    {
        public int? PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public int AgentId { get; set; }
        public int BusinessCardId { get; set; }
        /// <summary>
        /// Nullable, so a request can name no replacement default card.
        /// </summary>
        public int? NewDefaultBusinessCardId { get; set; }        
        public string ConnectionId { get; set; }        
    }
}

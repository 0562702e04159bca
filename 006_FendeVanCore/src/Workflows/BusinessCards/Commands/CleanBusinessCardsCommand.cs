/*
 * A business-card time-to-live in minutes, sent through the synchronous IRequest contract and
 * answered with a plain CommandResponse.
 */
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using Common.Logging;

namespace FendeVan.Core.Workflows.BusinessCards.Commands
{
    public class CleanBusinessCardsCommand : IRequest<CommandResponse>
    {
        public int BusinessCardTimeToLiveInMinutes { get; set; }
    }
}

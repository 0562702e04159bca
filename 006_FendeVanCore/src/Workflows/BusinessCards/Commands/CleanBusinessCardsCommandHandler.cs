/*
 * Removes business cards from guest agents older than the time-to-live given in the command.
 * Handle runs two set-based database statements through Entity Framework Plus, both using the same
 * expiry test. The first clears the card link on those agents' portfolios, and the second deletes
 * the agents' cards. HandleAsync just runs Handle on a worker thread. Failures are logged and
 * swallowed, so callers always get an empty CommandResponse.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.BusinessCards.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.BusinessCards.Commands
{
    [Bind]
    public class CleanBusinessCardsCommandHandler : IAsyncRequestHandler<CleanBusinessCardsCommand, CommandResponse>, IRequestHandler<CleanBusinessCardsCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CleanBusinessCardsCommandHandler(IFendeVanDbContextFactory dbContextFactory, IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(CleanBusinessCardsCommand command)
        {
            // The response from Handle is discarded and a fresh empty one is returned, so any
            // messages Handle might add would not reach an async caller.
            await Task.Run(() => Handle(command));

            return new CommandResponse();
        }

        [Logging]
        public CommandResponse Handle(CleanBusinessCardsCommand command)
        {
            _log.Debug($"Start of business cards cleanup job for guest agents at {_dateTimeHelper.GetNow()}");

            var dbContext = _dbContextFactory.Get();

            // Taken once so both statements share the same cutoff. Example: with a time-to-live of
            // 60 and an agent created at 10:00, DateAdd gives 11:00, which is before a now of
            // 11:05, so that agent's portfolios and cards match.
            var now = _dateTimeHelper.GetNow().ToUniversalTime();
            var businessCardTimeToLiveInMinutes = command.BusinessCardTimeToLiveInMinutes;

            try
            {
                // Update runs as one UPDATE in the database without loading entities, so it
                // bypasses change tracking and needs no SaveChanges. Portfolios are cleared before
                // the delete so none is left referencing a removed card.
                dbContext.Portfolios
                    .Where(@case =>
                        @case.Agent.IsGuest != null &&
                        @case.Agent.IsGuest.Value &&
                        SqlFunctions.DateAdd("minute", businessCardTimeToLiveInMinutes, @case.Agent.CreatedDate) < now
                    )
                    .Update(u => new Models.Portfolio
                    {
                        BusinessCardId = null
                    });

                dbContext.BusinessCards
                    .Where(businessCard =>
                        businessCard.Agent.IsGuest != null &&
                        businessCard.Agent.IsGuest.Value &&
                        SqlFunctions.DateAdd("minute", businessCardTimeToLiveInMinutes, businessCard.Agent.CreatedDate) < now
                    ).Delete();
            }
            catch (Exception e)
            {
                // Errors are only logged, and the two statements run separately, so if the update
                // succeeded and the delete failed, the cleared portfolios stay cleared.
                _log.Error("Error deleting business cards.", e);
            }

            _log.Debug($"End of business cards cleanup job for guest agents at {_dateTimeHelper.GetNow()}");

            return new CommandResponse();
        }
    }
}

/*
 * Sweeps case authorities whose timeout ran out in the last 70 seconds. It publishes an expiry
 * notification for each portfolio, batch-deletes those rows, and then, only when warnings are
 * switched on, publishes an inactivity warning for each authority inside its warning window that
 * did not just expire. The async and sync handlers run the same steps in the same order and differ
 * only in awaiting. Both time windows come from the query extensions, so an authority is caught
 * only by a run that falls within 70 seconds after its deadline.
 */
using System;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseAuthority.Extensions;
using FendeVan.Core.Workflows.CaseAuthority.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using Common.Logging;
using EntityFramework.Extensions;
using ShortBus;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CaseAuthority.Commands
{
    /// <summary>
    /// Carries no data; the handler works out what to sweep from the table and from configuration
    /// alone.
    /// </summary>
    public class AffirmCaseAuthoritiesCommand : IAsyncRequest<CommandResponse>
    {
    }

    public class AffirmCaseAuthoritiesCommandHandler : IAsyncRequestHandler<AffirmCaseAuthoritiesCommand, CommandResponse>, IRequestHandler<AffirmCaseAuthoritiesCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        /// <summary>
        /// Read once in the constructor, so a change to the setting only takes effect for a newly
        /// built handler.
        /// </summary>
        private readonly bool caseAuthorityWarningsEnabled;
        private readonly IMediator mediator;
        private readonly ILog log = LogManager.GetCurrentClassLogger();

        public AffirmCaseAuthoritiesCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            this.mediator = mediator;
            this.dbContextFactory = dbContextFactory;
            // A missing or unparsable InactivityWarningsEnabled leaves the flag false, so warnings
            // stay off unless the setting parses as true (bool.TryParse ignores case).
            bool.TryParse(ConfigurationManager.AppSettings["InactivityWarningsEnabled"], out caseAuthorityWarningsEnabled);
        }

        private const int TIMEOUTBUFFER_SECONDS = 70;

        [Logging]
        public async virtual Task<CommandResponse> HandleAsync(AffirmCaseAuthoritiesCommand command)
        {
            var commandResponse = new CommandResponse();
            var dbContext = dbContextFactory.Get(SchemaName.Common);

            log.Debug("Fetching expired case authorities");
            // Materialised before anything is deleted, so the list is still available to the
            // notification loop and to the warning filter after the rows are gone.
            var expiredCaseAuthorities = await dbContext.CaseAuthorities.GetExpiredCaseAuthorities().ToListAsync();

            log.Debug("Sending expired case authorities notifications");
            var expiredCaseAuthorityIds = expiredCaseAuthorities.Select(authority => authority.PortfolioId).ToList();

            // Notifications go out before the delete; if one of them throws, the method exits
            // before reaching the delete and the expired rows are kept.
            foreach(var expiredCaseAuthority in expiredCaseAuthorities) {
                await mediator.NotifyAsync(new CaseAuthorityExpiredNotification
                {
                    PortfolioId = expiredCaseAuthority.PortfolioId
                });
            }

            // Skipped when nothing expired, saving a round trip. Otherwise the id list turns into
            // one batch delete of every row for those portfolios, run directly against the
            // database rather than through SaveChanges.
            if (expiredCaseAuthorityIds.Any())
            {
                await dbContext.CaseAuthorities.Where(authority => expiredCaseAuthorityIds.Any(i => i == authority.PortfolioId)).DeleteAsync();
            }

            if (!caseAuthorityWarningsEnabled) return commandResponse;

            log.Debug("Fetching expiring case authorities");
            var expiringCaseAuthorities = await dbContext.CaseAuthorities.GetInactiveCaseAuthorities().ToListAsync();
            log.Debug("Sending inactivity warning notifications");
            foreach (var expiringCaseAuthority in expiringCaseAuthorities)
            {
                // Skips portfolios that were sent an expiry notice earlier in this run, so one
                // sweep never sends a portfolio both notices.
                if(!expiredCaseAuthorities.Any(c => c.PortfolioId == expiringCaseAuthority.PortfolioId)) { 
                    await mediator.NotifyAsync(new InactivityWarningNotification
                    {
                        PortfolioId = expiringCaseAuthority.PortfolioId
                    });
                }
            }

            return commandResponse;
        }

        /// <summary>
        /// Synchronous twin of HandleAsync with the same steps and order; a change to either path
        /// needs the same change in the other.
        /// </summary>
        [Logging]
        public virtual CommandResponse Handle(AffirmCaseAuthoritiesCommand command)
        {
            var commandResponse = new CommandResponse();
            var dbContext = dbContextFactory.Get(SchemaName.Common);

            log.Debug("Fetching expired case authorities");
            var expiredCaseAuthorities = dbContext.CaseAuthorities.GetExpiredCaseAuthorities().ToList();

            log.Debug("Sending expired case authorities notifications");
            var expiredCaseAuthorityIds = expiredCaseAuthorities.Select(authority => authority.PortfolioId).ToList();

            foreach (var ct in expiredCaseAuthorities)
            {
                mediator.Notify(new CaseAuthorityExpiredNotification
                {
                    PortfolioId = ct.PortfolioId
                });
            }

            if (expiredCaseAuthorityIds.Any())
            {
                dbContext.CaseAuthorities.Where(authority => expiredCaseAuthorityIds.Any(i => i == authority.PortfolioId)).Delete();
            }

            if (!caseAuthorityWarningsEnabled) return commandResponse;

            log.Debug("Fetching expiring case authorities");
            var expiringCaseAuthorities = dbContext.CaseAuthorities.GetInactiveCaseAuthorities().ToList();
            log.Debug("Sending inactivity warning notifications");
            foreach (var expiringCaseAuthority in expiringCaseAuthorities)
            {
                if (!expiredCaseAuthorities.Any(c => c.PortfolioId == expiringCaseAuthority.PortfolioId))
                {
                    mediator.Notify(new InactivityWarningNotification
                    {
                        PortfolioId = expiringCaseAuthority.PortfolioId
                    });
                }
            }

            return commandResponse;
        }
    }
}

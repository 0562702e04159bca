/*
 * Finds case authority rows that are past their timeout, or within 70 seconds of it, and for each
 * portfolio publishes a CaseAuthorityExpiredNotification and then deletes that portfolio's rows.
 * When inactivity warnings are switched on in config, it then publishes an
 * InactivityWarningNotification for each portfolio whose warning period has just passed. Both
 * queries come from CaseAuthorityExtension, which reads its timeouts from app settings on every
 * call. The expired step runs first so that its id list can suppress warnings for the same
 * portfolios.
 */
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;
using log4net;
using ShortBus;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.CaseAuthorities.Extensions;
using FendeVan.Core.Workflows.CaseAuthorities.Notifications;

namespace FendeVan.Core.Workflows.CaseAuthorities.Commands
{
	[Bind]
	public class AffirmCaseAuthoritiesCommandHandler : IAsyncRequestHandler<AffirmCaseAuthoritiesCommand, CommandResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private readonly bool _caseAuthorityWarningsEnabled;
		private readonly IMediator _mediator;

		public AffirmCaseAuthoritiesCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
		{
			_mediator = mediator;
			_dbContextFactory = dbContextFactory;
			// A missing or unparsable InactivityWarningsEnabled setting leaves the flag false, so
			// warnings are off unless configured. The setting is read once for each handler
			// instance.
			bool.TryParse(ConfigurationManager.AppSettings["InactivityWarningsEnabled"], out _caseAuthorityWarningsEnabled);
		}

		[Logging]
		public virtual async Task<CommandResponse> HandleAsync(AffirmCaseAuthoritiesCommand command)
		{
			var commandResponse = new CommandResponse();

			var dbContext = _dbContextFactory.Get(SchemaName.StoredProcedureUser);
			_log.Debug("Sending expired case authorities notifications");

			// Notify observers that case is expired
			var expiredCaseAuthorityPortfolioIds = await dbContext.CaseAuthorities.GetExpiredCaseAuthorities().Select(x => x.PortfolioId).ToListAsync();
			foreach (var expiredCaseAuthorityPortfolioId in expiredCaseAuthorityPortfolioIds)
			{
				// The notification is awaited before the delete, so it goes out while the rows
				// still exist. The EF Plus batch delete runs at once against the database and
				// needs no SaveChanges.
				await _mediator.NotifyAsync(new CaseAuthorityExpiredNotification { PortfolioId = expiredCaseAuthorityPortfolioId });
				await dbContext.CaseAuthorities.Where(x => x.PortfolioId == expiredCaseAuthorityPortfolioId).DeleteAsync();
			}

			// Expired cleanup runs regardless of the setting; only the warning step is gated.
			if (!_caseAuthorityWarningsEnabled) { return commandResponse; }
			_log.Debug("Fetching expiring case authorities");

			// Only rows whose warning point fell within the last 70 seconds are returned.
			var expiringCaseAuthorityPortfolioIds = await dbContext.CaseAuthorities.GetInactiveCaseAuthorities().Select(x => x.PortfolioId).ToListAsync();
			_log.Debug("Sending inactivity warning notifications");

			// Notify observers that case will expire soon
			foreach (var expiringCaseAuthorityId in expiringCaseAuthorityPortfolioIds)
			{
				// Don't send an "expiring" event if it has already expired
				if (!expiredCaseAuthorityPortfolioIds.Any(portfolioId => portfolioId == expiringCaseAuthorityId))
				{
					await _mediator.NotifyAsync(new InactivityWarningNotification { PortfolioId = expiringCaseAuthorityId });
				}
			}

			return commandResponse;
		}
	}
}

/*
 * Handles the request for a portfolio that goes from client to server. HandleAsync awaits
 * ISyncSetPortfolioHelper.SetSyncPortfolio and returns its response unchanged, with Logging and
 * the SynchronizeCaseToServer usage metric attached.
 */
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Synchronization.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	[Bind]
	public class SyncSetPortfolioCommandHandler : IAsyncRequestHandler<SyncSetPortfolioCommand, SyncSetPortfolioCommandResponse>
	{
		private readonly ISyncSetPortfolioHelper _syncSetPortfolioHelper;
		public SyncSetPortfolioCommandHandler(ISyncSetPortfolioHelper syncSetPortfolioHelper)
		{
			_syncSetPortfolioHelper = syncSetPortfolioHelper;
		}

		[Logging]
		[UsageMetric(UsageMetricType.SynchronizeCaseToServer)]
		public async Task<SyncSetPortfolioCommandResponse> HandleAsync(SyncSetPortfolioCommand command)
		{
			return await _syncSetPortfolioHelper.SetSyncPortfolio(command);
		}
	}
}

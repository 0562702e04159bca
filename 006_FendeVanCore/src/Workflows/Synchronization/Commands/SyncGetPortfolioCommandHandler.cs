/*
 * Handles the request for a portfolio that goes from server to client. The class does no work of
 * its own: the injected ISyncGetPortfolioHelper builds the response, and HandleAsync awaits it and
 * returns it unchanged.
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
	public class SyncGetPortfolioCommandHandler : IAsyncRequestHandler<SyncGetPortfolioCommand, SyncGetPortfolioCommandResponse>
	{
		private readonly ISyncGetPortfolioHelper _syncGetPortfolioHelper;
		public SyncGetPortfolioCommandHandler(ISyncGetPortfolioHelper syncGetPortfolioHelper)
		{
			_syncGetPortfolioHelper = syncGetPortfolioHelper;
		}

		/// <summary>
		/// Both attributes come from the interceptors namespace and are attached to this method
		/// only.
		/// </summary>
		[UsageMetric(UsageMetricType.SynchronizeCaseToClient)]
		[Logging]
		public async Task<SyncGetPortfolioCommandResponse> HandleAsync(SyncGetPortfolioCommand command)
		{
			return await _syncGetPortfolioHelper.GetSyncPortfolio(command);
		}
	}
}

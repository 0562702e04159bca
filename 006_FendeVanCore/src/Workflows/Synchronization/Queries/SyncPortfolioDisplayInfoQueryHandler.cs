/*
 * Answers the display-information query by handing it to ISyncPortfolioDisplayInfoHelper and
 * returning that helper's response unchanged. The query and response types are declared beside
 * SyncPortfolioQueryHandler.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Synchronization.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Synchronization.Queries
{
	[Bind]
	public class SyncPortfolioDisplayInfoQueryHandler : IAsyncRequestHandler<SyncPortfolioDisplayInfoQuery, SyncPortfolioDisplayInfoQueryResponse>
	{
		private readonly ISyncPortfolioDisplayInfoHelper _syncPortfolioDisplayInfoHelper;
		public SyncPortfolioDisplayInfoQueryHandler(ISyncPortfolioDisplayInfoHelper syncPortfolioDisplayInfoHelper)
		{
			_syncPortfolioDisplayInfoHelper = syncPortfolioDisplayInfoHelper;
		}
		public async Task<SyncPortfolioDisplayInfoQueryResponse> HandleAsync(SyncPortfolioDisplayInfoQuery query)
		{
			return await _syncPortfolioDisplayInfoHelper.GetSyncPortfolioDisplayInformation(query);
		}
	}
}

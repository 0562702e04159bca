/*
 * Loads one portfolio by id from the snapshot database context for synchronization, and declares
 * the query and response types for both that lookup and the display-information lookup. The
 * handler gets an ISnapshotDbContext from the factory and reads the first portfolio whose
 * PortfolioId matches. When no portfolio matches, it adds an Error message with the DbCaseIsNull
 * resource key and leaves Portfolio null. Callers therefore need to check Messages before they use
 * Portfolio.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Synchronization;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Synchronization.Queries
{
	[Bind]
	public class SyncPortfolioQueryHandler : IAsyncRequestHandler<SyncPortfolioQuery, SyncPortfolioQueryResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		public SyncPortfolioQueryHandler(IFendeVanDbContextFactory dbContextFactory)
		{
			_dbContextFactory = dbContextFactory;
		}
		[Logging]
		public async Task<SyncPortfolioQueryResponse> HandleAsync(SyncPortfolioQuery query)
		{
			var db = _dbContextFactory.Get<ISnapshotDbContext>();
			var queryResponse = new SyncPortfolioQueryResponse();
			// Matches on PortfolioId only. FirstOrDefaultAsync returns null instead of throwing
			// when there is no match.
			var dbPortfolio = await db.Portfolios.FirstOrDefaultAsync(c => c.PortfolioId == query.PortfolioId);
			if (dbPortfolio == null)
			{
				// The message holds the resource key name, not resolved text.
				queryResponse.Messages.Add(new Message("ErrorOnSyncCaseQuery", MessageSeverity.Error, nameof(Synchronization_Resource.DbCaseIsNull)));
				return queryResponse;
			}
			queryResponse.Portfolio = dbPortfolio;
			return queryResponse;
		}
	}

	public class SyncPortfolioDisplayInfoQuery : IAsyncRequest<SyncPortfolioDisplayInfoQueryResponse>
	{
		public string AgentCode { get; set; }
		/// <summary>
		/// A filter flag read by ISyncPortfolioDisplayInfoHelper.
		/// </summary>
		public bool IsOwnerOnly { get; set; }
	}

	public class SyncPortfolioDisplayInfoQueryResponse : QueryResponse
	{
		public SyncPortfolioDisplayInfoQueryResponse()
		{
			// Starts as an empty list, so callers can add or enumerate without a null check.
			DisplayInformations = new List<SyncPortfolioDisplayInformation>();
		}

		public IList<SyncPortfolioDisplayInformation> DisplayInformations { get; set; }
	}

	public class SyncPortfolioQuery : IAsyncRequest<SyncPortfolioQueryResponse>
	{
		public int PortfolioId { get; set; }
	}

	public class SyncPortfolioQueryResponse : QueryResponse
	{
		public Portfolio Portfolio { get; set; }
	}
}

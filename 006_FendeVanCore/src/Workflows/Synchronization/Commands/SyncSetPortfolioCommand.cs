/*
 * Defines the request that saves a portfolio coming from the other side of a synchronization, and
 * the response that reports the saved ids. The request carries the same two forms of data as the
 * get response, so it can receive what a get returned.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Synchronization.Helpers;
using ShortBus;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	public class SyncSetPortfolioCommand : IAsyncRequest<SyncSetPortfolioCommandResponse>
	{

		[Obsolete("We should use the PortfolioEntities together with the new persistence engine")]
		public Portfolio Portfolio { get; set; }

		[Obsolete("We should use the PortfolioEntities together with the new persistence engine")]
		public object AdditionalEntities { get; set; }

		/// <summary>
		/// A flag passed on to the helper that handles this request.
		/// </summary>
		public bool SetPortfolioServerId { get; set; }

		public string AgentCode { get; set; }

		public List<object> PortfolioEntities { get; set; }
		public Dictionary<Type, Dictionary<int, Guid>> MappingIdentifiers { get; set; }
		public SynchronizationActionLocation SynchronizationActionLocation { get; set; }
	}

	public class SyncSetPortfolioCommandResponse : SynchronizationCommandResponse
	{
		public int PortfolioId { get; set; }
		/// <summary>
		/// Nullable, unlike PortfolioId, so a response can leave the server id empty.
		/// </summary>
		public int? PortfolioServerId { get; set; }
	}
}

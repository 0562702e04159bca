/*
 * Defines the request that asks for one portfolio's data for synchronization, and the response
 * that returns it. A response can carry the data in two forms: the single Portfolio with its
 * AdditionalEntities, or the loose PortfolioEntities list.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Synchronization.Helpers;
using ShortBus;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	/// <summary>
	/// SyncGetPortfolioCommandHandler handles this request and passes it whole to
	/// ISyncGetPortfolioHelper.
	/// </summary>
	public class SyncGetPortfolioCommand : IAsyncRequest<SyncGetPortfolioCommandResponse>
	{
		public int PortfolioId { get; set; }
		public string AgentCode { get; set; }
		public SynchronizationActionLocation SynchronizationActionLocation { get; set; }
	}

	public class SyncGetPortfolioCommandResponse : SynchronizationCommandResponse
	{
		[Obsolete("We should use the PortfolioEntities together with the new persistence engine")]
		public Portfolio Portfolio { get; set; }

		[Obsolete("We should use the PortfolioEntities together with the new persistence engine")]
		public object AdditionalEntities { get; set; }

		public string AgentCode { get; set; }

		public List<object> PortfolioEntities { get; set; }

		/// <summary>
		/// Outer key is an entity type; the inner map links an integer id to a Guid for that type.
		/// </summary>
		public Dictionary<Type, Dictionary<int, Guid>> MappingIdentifiers { get; set; }
	}
}

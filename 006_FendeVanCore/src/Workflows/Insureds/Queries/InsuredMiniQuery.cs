/*
 * Request carrying one insured's id, sent through the ShortBus mediator and answered with an
 * InsuredMiniQueryResponse; it is declared as both an async and a sync request.
 */
using System.Data.Entity;
using AutoMapper;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
	public class InsuredMiniQuery : IAsyncRequest<InsuredMiniQueryResponse>, IRequest<InsuredMiniQueryResponse>
	{
		public int InsuredId { get; set; }
	}
}

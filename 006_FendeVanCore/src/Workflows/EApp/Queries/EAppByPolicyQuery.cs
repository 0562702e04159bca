/*
 * Finds the eApp id linked to a policy, with both an async and a sync entry point. Both paths
 * query the common context for the first PortfolioEApp whose PolicyId matches. If one is found
 * they return its id; if not, they return a response whose EAppId is null.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;

namespace FendeVan.Core.Workflows.EApp.Queries
{
	public class EAppByPolicyQuery : IAsyncRequest<EAppByPolicyQueryResponse>, IRequest<EAppByPolicyQueryResponse>
	{
		public int PolicyId { get; set; }
	}

	public class EAppByPolicyQueryHandler : IAsyncRequestHandler<EAppByPolicyQuery, EAppByPolicyQueryResponse>, IRequestHandler<EAppByPolicyQuery, EAppByPolicyQueryResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		public EAppByPolicyQueryHandler(IFendeVanDbContextFactory dbContextFactory)
		{
			this._dbContextFactory = dbContextFactory;
		}

		public async Task<EAppByPolicyQueryResponse> HandleAsync(EAppByPolicyQuery request)
		{
			var commonDbContext = _dbContextFactory.Get<ICommonDbContext>();
			// FirstOrDefaultAsync has no ordering, so if several eApps share the policy it is not
			// fixed which one is returned.
			var eApp = await commonDbContext
				.PortfolioEApps
				.FirstOrDefaultAsync(po => po.PolicyId == request.PolicyId);

			if (eApp == null)
			{
				// EAppId is left null here, which is how callers can tell that no eApp exists for
				// the policy.
				return new EAppByPolicyQueryResponse();
			}

			return new EAppByPolicyQueryResponse()
			{
				EAppId = eApp.EAppId
			};

		}

		/// <summary>
		/// This is the synchronous twin of HandleAsync and runs the same lookup, so the two must be
		/// changed together.
		/// </summary>
		public EAppByPolicyQueryResponse Handle(EAppByPolicyQuery request)
		{
			var commonDbContext = _dbContextFactory.Get<ICommonDbContext>();
			var eApp = commonDbContext.PortfolioEApps.FirstOrDefault(po => po.PolicyId == request.PolicyId);


			if (eApp == null)
			{
				return new EAppByPolicyQueryResponse();
			}
			

			return new EAppByPolicyQueryResponse()
			{
				EAppId = eApp.EAppId
			};


		}
	}

	public class EAppByPolicyQueryResponse
	{
		/// <summary>
		/// The nullable type lets "no eApp" differ from a real id, including zero.
		/// </summary>
		public int? EAppId { get; set; }
	}

}

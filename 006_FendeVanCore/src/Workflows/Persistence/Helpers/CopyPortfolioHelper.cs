/*
 * Copies one portfolio from a source schema into a destination schema under a given agent, then
 * copies its policies and its generic metadata. Copy loads the source portfolio untracked, with
 * status histories, reports, report options and metadata. It maps it to a new Portfolio with the
 * request's mapper, sets agent, name and business card, and saves it so the new id exists.
 * CopyPolicies passes that id to a product-specific ICopyPolicyHelper for each policy before the
 * portfolio metadata is copied.
 */
using AutoMapper;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Persistence.Helpers
{
	[Bind]
	public class CopyPortfolioHelper : ICopyPortfolioHelper
	{
		#region Private Properties

		private readonly IPersistenceHelper _persistenceHelper;
		private readonly IPortfolioNameHelper _portfolioNameHelper;
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IFendeVanKernel _fendeVanKernel;
		private readonly IGenericMetadataHelper _genericMetadataHelper;
		/// <summary>
		/// Per-portfolio and per-policy copy timings go to this logger at debug level.
		/// </summary>
		private readonly ILog _log = LogManager.GetLogger("PortfolioPersistence");

		#endregion Private Properties

		#region Ctors

		public CopyPortfolioHelper(IPersistenceHelper persistenceHelper, IPortfolioNameHelper portfolioNameHelper, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, IGenericMetadataHelper genericMetadataHelper)
		{
			_persistenceHelper = persistenceHelper;
			_portfolioNameHelper = portfolioNameHelper;
			_dbContextFactory = dbContextFactory;
			_fendeVanKernel = fendeVanKernel;
			_genericMetadataHelper = genericMetadataHelper;
		}

		#endregion Ctors

		/// <summary>
		/// Copies the portfolio and its policies to the desired portfolio_* schema
		/// </summary>
		public async Task<CopyPortfolioResult> Copy(CopyPortfolioInformation request)
		{
			var portfolioPersistenceStopwatch = new Stopwatch();
			portfolioPersistenceStopwatch.Start();
			var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(request.SourceSchema);
			// With proxy creation off, the loaded entities are plain instances rather than EF
			// dynamic proxies when the mapper reads them.
			sourceDbContext.Configuration.ProxyCreationEnabled = false;
			var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(request.DestinationSchema);
			//Eager load portfolio entities for mapping
			var sourcePortfolioEntity = await sourceDbContext.Portfolios.AsNoTracking().Where(c => c.PortfolioId == request.PortfolioId).Include(c => c.PortfolioStatusHistories).Include(c => c.Reports)
				.Include(c => c.Reports.Select(r => r.ReportOptions)).Include(c => c.Reports.Select(r => r.Metadata))
				.Include(p => p.Metadata)
				.FirstOrDefaultAsync();

			var destinationPortfolioEntity = request.MappingEngine.Map<Portfolio>(sourcePortfolioEntity);

			destinationPortfolioEntity.AgentId = request.AgentId;
			// Only a null PortfolioName falls back to the helper's default name; an empty string
			// is kept as given.
			destinationPortfolioEntity.Name = request.PortfolioName ?? _portfolioNameHelper.GetDefaultName();
			await CopyBusinessCards(sourcePortfolioEntity, destinationPortfolioEntity, request.AgentId);

			destinationDbContext.Portfolios.Add(destinationPortfolioEntity);
			// This save comes before CopyPolicies because the policies read
			// destinationPortfolioEntity.PortfolioId afterwards as their parent id. The false
			// argument is the flag that policy copies take from PreserveDates.
			await destinationDbContext.SaveChangesAsync(false);
			await CopyPolicies(request, sourceDbContext, destinationPortfolioEntity.PortfolioId);

			// Metadata is looked up by the source portfolio id only; the destination id is not
			// passed.
			await _genericMetadataHelper.CopyGenericMetadataFromPortfolio(sourceDbContext, destinationDbContext, sourcePortfolioEntity.PortfolioId);
			portfolioPersistenceStopwatch.Stop();
			_log.DebugFormat("NewPortfolioFromExisting for sourcePortfolioId : {0} execution time : {1}ms", sourcePortfolioEntity.PortfolioId, portfolioPersistenceStopwatch.ElapsedMilliseconds);
			return new CopyPortfolioResult()
			{
				PortfolioId = destinationPortfolioEntity.PortfolioId,
				Success = true
			};
		}

		/// <summary>
		/// Keeps the source card id whenever one is set, even if the new agent differs. Otherwise
		/// it takes the new agent's default card from the common context. FirstOrDefaultAsync over
		/// int ids yields 0 when no default card exists, and 0 is stored as null, while a found id
		/// such as 17 is stored as 17.
		/// </summary>
		private async Task CopyBusinessCards(Portfolio sourcePortfolio, Portfolio destinationPortfolio, int agentId)
		{

			if (sourcePortfolio.BusinessCardId.HasValue)
			{
				destinationPortfolio.BusinessCardId = sourcePortfolio.BusinessCardId;
			}
			else
			{
				var defaultCardId = await _dbContextFactory.Get<ICommonDbContext>()
					.BusinessCards.Where(bc => bc.AgentId == agentId && bc.DefaultCard).Select(bc => bc.BusinessCardId).FirstOrDefaultAsync();
				destinationPortfolio.BusinessCardId = defaultCardId > 0 ? (int?)defaultCardId : null;
			}
		}

		/// <summary>
		/// Only ids and product codes are read, and each policy copy is awaited before the next
		/// starts. The helper is resolved by the group code cast to int and the product code.
		/// Policy stays null and PreserveDates false, so each helper loads its source policy
		/// itself.
		/// </summary>
		private async Task CopyPolicies(CopyPortfolioInformation request, IFendeVanDbContext sourceDbContext, int destinationPortfolioId)
		{
			var policyList = await sourceDbContext.Policies.Where(p => p.PortfolioId == request.PortfolioId)
				.Select(policy => new
				{
					PolicyId = policy.PolicyId,
					PolicyProductCode = policy.PolicyProductCode,
					PolicyProductGroupCode = policy.PolicyProductGroupCode,
					PolicyProductType = policy.PolicyProductType
				}).ToListAsync();

			var policyPersistenceStopwatch = new Stopwatch();
			foreach (var policyFilter in policyList)
			{
				// Reset before Start makes each logged time cover one policy, not a running total.
				policyPersistenceStopwatch.Reset();
				policyPersistenceStopwatch.Start();
				await _fendeVanKernel.Get<ICopyPolicyHelper>((int)policyFilter.PolicyProductGroupCode, policyFilter.PolicyProductCode)
					.Copy(
						new CopyPolicyInformation
						{
							MappingEngine = request.MappingEngine,
							ParentPortfolioId = destinationPortfolioId,
							PolicyId = policyFilter.PolicyId,
							SourceSchema = request.SourceSchema,
							DestinationSchema = request.DestinationSchema
						});
				policyPersistenceStopwatch.Stop();
				_log.DebugFormat("NewPolicyFromExisting for sourcePolicyId : {0} execution time : {1}ms", policyFilter.PolicyId, policyPersistenceStopwatch.ElapsedMilliseconds);
			}
		}
	}
}

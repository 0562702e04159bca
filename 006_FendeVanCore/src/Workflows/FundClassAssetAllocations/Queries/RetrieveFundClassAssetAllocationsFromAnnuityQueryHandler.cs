/*
 * For one annuity, reports the first asset allocation in each of its investment, estate and income
 * fund classes. One query loads all of the annuity's fund classes together with their allocations.
 * The per-kind selection then runs in memory over that list, and a kind with no allocation is
 * returned as null.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Queries
{
    /// <summary>
    /// For each fund class kind of the annuity (investment, estate, income), the first asset
    /// allocation of its fund class; a kind the annuity has no fund class of stays null.
    /// </summary>
    [Bind]
    public class RetrieveFundClassAssetAllocationsFromAnnuityQueryHandler : IAsyncRequestHandler<RetrieveFundClassAssetAllocationsFromAnnuityQuery, RetrieveFundClassAssetAllocationsFromAnnuityQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public RetrieveFundClassAssetAllocationsFromAnnuityQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<RetrieveFundClassAssetAllocationsFromAnnuityQueryResponse> HandleAsync(RetrieveFundClassAssetAllocationsFromAnnuityQuery query)
        {
            // No schema name is passed, so the factory's default context is used.
            var dbContext = _dbContextFactory.Get();
            // Include loads the allocations in the same query, so GetFundClassInformation can
            // flatten them in memory without further reads.
            var fundClasses = await dbContext.FundClasses
                .Where(x => x.AnnuityId == query.AnnuityId)
                .Include(x => x.FundClassAssetAllocations)
                .ToListAsync();

            return new RetrieveFundClassAssetAllocationsFromAnnuityQueryResponse
            {
                InvestmentFundClassInformation = GetFundClassInformation(fundClasses, FundClassType.InvestmentClass),
                EstateFundClassInformation = GetFundClassInformation(fundClasses, FundClassType.EstateClass),
                IncomeFundClassInformation = GetFundClassInformation(fundClasses, FundClassType.IncomeClass)
            };
        }

        private static FundClassAssetAllocationInformation GetFundClassInformation(IEnumerable<FundClass> fundClasses, FundClassType fundClassType)
        {
            // When several fund classes share a kind, their allocations are flattened in list
            // order and the first is taken. A class with no allocations adds nothing, so a later
            // class of the same kind can supply the result. With no OrderBy, that list order is
            // whatever the database returns.
            var fundClassAssetAllocation = fundClasses
                .Where(x => x.FundClassType == fundClassType)
                .SelectMany(x => x.FundClassAssetAllocations)
                .FirstOrDefault();

            return fundClassAssetAllocation == null
                ? null
                : new FundClassAssetAllocationInformation
                {
                    FundClassId = fundClassAssetAllocation.FundClassId,
                    FundClassAssetAllocationId = fundClassAssetAllocation.FundClassAssetAllocationId,
                    FundClassAssetAllocationType = fundClassAssetAllocation.FundClassAssetAllocationType,
                    FundClassType = fundClassType
                };
        }
    }
}

/*
 * Lists the asset allocations of one fund class as flat information objects. The handler finds the
 * fund class directly by FundClassId. When FundClassId is null, it takes the first fund class of
 * the requested type on the annuity with AnnuityId. It then copies the id, type and fund class id
 * of each allocation into the response list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Annuities.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Queries
{
    public class FundClassAssetAllocationsQuery : IAsyncRequest<FundClassAssetAllocationsQueryResponse>
    {
        /// <summary>
        /// Read only when FundClassId is null.
        /// </summary>
        public int? AnnuityId { get; set; }
        public int? FundClassId { get; set; }
        /// <summary>
        /// Chooses which of the annuity's fund classes is used when FundClassId is null.
        /// </summary>
        public FundClassType FundClassType { get; set; }
    }
    [Bind(typeof(IAsyncRequestHandler<FundClassAssetAllocationsQuery, FundClassAssetAllocationsQueryResponse>))]
    public class FundClassAssetAllocationsQueryHandler : IAsyncRequestHandler<FundClassAssetAllocationsQuery, FundClassAssetAllocationsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public FundClassAssetAllocationsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }
        [Logging]
        public virtual async Task<FundClassAssetAllocationsQueryResponse> HandleAsync(FundClassAssetAllocationsQuery query)
        {
            var dbContext = _dbContextFactory.Get();
            var fundClassAssetAllocationInfoList = new List<FundClassAssetAllocationInformation>();
            // Each First here throws when nothing matches. So an unknown fund class id, an unknown
            // annuity id, or an annuity with no fund class of the requested type ends in an
            // exception, not an empty list.
            var fundClassAssetAllocationsList = ((query.FundClassId != null)
                ? dbContext.FundClasses.First(p => p.FundClassId == query.FundClassId)
                    .FundClassAssetAllocations
                : dbContext.Annuities.First(p => p.AnnuityId == query.AnnuityId)
                    .FundClasses.First(w => w.FundClassType == query.FundClassType)
                    .FundClassAssetAllocations).ToList();
            foreach (var fundClassAssetAllocation in fundClassAssetAllocationsList)
            {
                // FundClassType and FundClassAssetAllocationVisible keep their default values, so
                // callers cannot rely on them from this query.
                var fundClassAssetAllocationInformation = new FundClassAssetAllocationInformation
                {
                    FundClassAssetAllocationId = fundClassAssetAllocation.FundClassAssetAllocationId,
                    FundClassAssetAllocationType = fundClassAssetAllocation.FundClassAssetAllocationType,
                    FundClassId = fundClassAssetAllocation.FundClassId
                };
                fundClassAssetAllocationInfoList.Add(fundClassAssetAllocationInformation);
            }
            var response = new FundClassAssetAllocationsQueryResponse
            {
                FundClassAssetAllocations = fundClassAssetAllocationInfoList
            };
            return response;
        }
    }
}

/*
 * Stores a new allocation type for one fund class asset allocation row. It looks the row up by id
 * on the factory's context. It sets only FundClassAssetAllocationType through the change tracker
 * entry and then saves.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Queries;
using FendeVan.Core.Workflows.Graphs.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Helpers
{
    [Bind(typeof(IAssetAllocationHelper))]
    public class AssetAllocationHelper : IAssetAllocationHelper
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        public AssetAllocationHelper(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            this.dbContextFactory = dbContextFactory;
        }

        public async Task UpdateFundClassAssetAllocation(
            FundClassAssetAllocationInformation fundClassAssetAllocationInformation)
        {
            var dbContext = dbContextFactory.Get();
            var assetAllocation = await dbContext.FundClassAssetAllocations
                .Where(p => p.FundClassAssetAllocationId == fundClassAssetAllocationInformation.FundClassAssetAllocationId)
                .FirstOrDefaultAsync();
            // A missing row is not an error: nothing is changed or saved, and the task completes
            // normally.
            if (assetAllocation != null)
            {
                // The property is set by name through the entry, so this string must match the
                // entity's mapped property name or the call fails at run time.
                dbContext.Entry(assetAllocation).Property("FundClassAssetAllocationType").CurrentValue =
                    fundClassAssetAllocationInformation.FundClassAssetAllocationType;

                await dbContext.SaveChangesAsync();
            }
        }
    }
}

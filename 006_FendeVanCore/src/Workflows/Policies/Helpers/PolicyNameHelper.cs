/*
 * Builds a default name by joining a resource string with the next number taken from a
 * portfolio-level metadata counter. The counter is only read here, never written, so repeated
 * calls with unchanged metadata produce the same name.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    [Bind]
    public class PolicyNameHelper : IPolicyNameHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IResourceTool _resourceTool;

        public PolicyNameHelper(IFendeVanDbContextFactory dbContextFactory, IResourceTool resourceTool)
        {
            _dbContextFactory = dbContextFactory;
            _resourceTool = resourceTool;
        }

        /// <summary>
        /// For example, a stored counter of "2" gives the resource text followed by 3, and a
        /// portfolio with no counter row gets the suffix 1.
        /// </summary>
        public async Task<string> GetDefaultName(int portfolioId, IFendeVanDbContext dbcontext = null)
        {
            var productCounter = await GetProductCounter(portfolioId,dbcontext);

            return string.Format("{0}{1}",
                                 _resourceTool.GetString("DefaultIllustratonName"), 
                                 productCounter);
        }

        private async Task<int> GetProductCounter(int portfolioId
                                                          ,IFendeVanDbContext dbContext)
        {
            var productCounter = 0;

            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            // Finds the portfolio's row by Group rather than by Key, and takes its Value as the
            // current count. A non-numeric Value makes int.Parse throw.
            var metadata = await dbContext.PortfolioMetadata.FirstOrDefaultAsync(p => p.PortfolioId == portfolioId
                                                                                   && p.Group ==
                                                                                   "PolicyProductCounter");

            if (metadata != null)
            {
                productCounter = int.Parse(metadata.Value);
            }

            // Adding one gives the number shown in the name, so an absent row yields 1.
            return productCounter + 1;
        }

    }
}

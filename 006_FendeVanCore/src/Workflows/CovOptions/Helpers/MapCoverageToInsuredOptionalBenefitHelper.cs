/*
 * Builds an InsuredOptionalBenefit from a coverage. Product code, short name and rating are copied
 * from the coverage itself. Amount and insured id are queried from the database by coverage id. It
 * uses the caller's context when one is given, or otherwise makes one.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.CovOptions.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class MapCoverageToInsuredOptionalBenefitHelper: IMapCoverageToInsuredOptionalBenefitHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        
        public MapCoverageToInsuredOptionalBenefitHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// A caller already inside a unit of work can pass its context, so reads see its pending
        /// state. Without one, a context for the FendeVan schema is made here.
        /// </summary>
        public async Task<InsuredOptionalBenefit> Map(Coverage coverage, IFendeVanDbContext dbContext = null)
        {
            // A context made here is not disposed by this method.
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.FendeVan);
            
            // This takes the first transaction of any type for the coverage. If there is none, the
            // amount is 0.
            var amount = await dbContext.Transactions
                .Where(t => t.CoverageId == coverage.CoverageId)
                .Select(t => t.Amount)
                .FirstOrDefaultAsync();

            // If no insured is linked to the coverage, insuredId is 0.
            var insuredId = await dbContext.InsuredCoverages
                .Where(ic => ic.CoverageId == coverage.CoverageId)
                .Select(ic => ic.InsuredId)
                .FirstOrDefaultAsync();
                
            // The coverage's ShortName becomes the unique identifier, and PermTableRating becomes
            // the rating.
            return new InsuredOptionalBenefit
            {
                CoverageId = coverage.CoverageId,
                OptionalBenefitUniqueIdentifier = coverage.ShortName,
                ProductCode = coverage.ProductCode,
                InsuredId = insuredId,
                Amount = amount,
                Rating = coverage.PermTableRating
            };
        }
    }
}

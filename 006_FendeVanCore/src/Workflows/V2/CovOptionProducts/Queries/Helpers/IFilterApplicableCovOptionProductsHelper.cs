using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.V2.CovOptionProducts.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with filter applicable cov option product
    /// </summary>
    public interface IFilterApplicableCovOptionProductsHelper
    {
        /// <summary>
        /// Filters for insured eligible cov option products 
        /// </summary>   
        Task<List<CovOptionProduct>> FilterForInsuredEntity(Insured insuredEntity,
            List<CovOptionProduct> covOptionProducts, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Filters for insured eligible cov option products 
        /// </summary>   
        Task<List<CovOptionProduct>> FilterForInsuredId (int insuredId,
            List<CovOptionProduct> covOptionProducts, IFendeVanDbContext dbContext = null);
    }
}

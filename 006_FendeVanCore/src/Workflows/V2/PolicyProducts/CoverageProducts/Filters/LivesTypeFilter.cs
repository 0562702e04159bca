/*
 * Filters coverage products by CoverageLivesType by handing the work to the FilterByLivesType
 * query extension, registered under the "LivesType" binding key.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Filters
{
    [Bind("LivesType")]
    public class LivesTypeFilter : ICoverageProductFilter<CoverageLivesType>
    {
        public IList<CoverageProduct> Filter(IList<CoverageProduct> coverageProducts, CoverageLivesType entity)
        {
            // AsQueryable lets the IQueryable-based extension run over the in-memory list, and
            // ToList turns the result into a new list instead of returning the input.
            return coverageProducts.AsQueryable().FilterByLivesType(entity).ToList();
        }

        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}

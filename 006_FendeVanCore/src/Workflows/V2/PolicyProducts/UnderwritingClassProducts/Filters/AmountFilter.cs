/*
 * Filters underwriting class products by a decimal amount under the binding name Amount, with both
 * methods delegating to the FilterByAmount extension.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Filters
{
    [Bind("Amount")]
    public class AmountFilter : IUnderwritingClassProductFilter<decimal>
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// True when at least one product passes FilterByAmount; an empty input list gives false.
        /// </summary>
        public bool IsApplicable(IList<UnderwritingClassProduct> underwritingClassProducts, decimal entity)
        {
            return underwritingClassProducts
                .AsQueryable()
                .FilterByAmount(entity).Any();
        }

        /// <summary>
        /// Materializes the products that pass into a new list.
        /// </summary>
        public IList<UnderwritingClassProduct> Filter(IList<UnderwritingClassProduct> underwritingClassProducts, decimal entity)
        {
            return underwritingClassProducts
                .AsQueryable()
                .FilterByAmount(entity).ToList();
        }
    }
}

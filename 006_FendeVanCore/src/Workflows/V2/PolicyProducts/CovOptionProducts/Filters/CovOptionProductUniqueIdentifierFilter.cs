using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Filters
{
    /// <summary>
    /// Filters list of CovOptionProducts, based on UniqueIdentifier passed as parameter.
    /// </summary>
    [Bind("UniqueIdentifier")]
    public class CovOptionProductUniqueIdentifierFilter : ICovOptionProductFilter<string>
    {
        #region  Fields.

        /// <summary>
        /// The _log
        /// </summary>
        private readonly log4net.ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType); //Logging

        #endregion Fields

        #region  Methods

        /// <summary>
        /// Filters the specified CovOptionProducts.
        /// </summary>
        /// <param name="covOptionProducts">The CovOptionProducts.</param>
        /// <param name="covOptionUniqueIdentifier">The covOption UniqueIdentifier.</param>
        /// <returns>Returns the filtered list of CovOptionProducts.</returns>
        public IList<CovOptionProduct> Filter(IList<CovOptionProduct> covOptionProducts, string covOptionUniqueIdentifier)
        {
            // A null, empty or whitespace identifier applies no narrowing and hands back the same
            // list instance, not a copy, so callers that modify the result also modify the input.
            if (String.IsNullOrWhiteSpace(covOptionUniqueIdentifier)) { return covOptionProducts; } //No UniqueIdentifier sent in.
            // Matching is an exact, case-sensitive string comparison against the product's derived
            // identifier; when nothing matches, the result is a new empty list, not null.
            IList<CovOptionProduct> products = covOptionProducts.Where(cp => cp.CovOptionProductIdentifier() == covOptionUniqueIdentifier).ToList();
            return products;
        }

        #endregion  Methods
    }
}

using System;
using System.Linq.Expressions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    /// <summary>
    /// Provides access to portfolio database contexts.
    /// </summary>
    public interface IPortfolioHelper
    {
        /// <summary>
        /// Obsolete; new code should get contexts from IFendeVanDbContextFactory.Get
        /// instead of this method.
        /// </summary>
        [Obsolete("Use IFendeVanDbContextFactory.Get<>()")]
        IFendeVanDbContext GetFendeVanPortfolioDbContext(SchemaName schema);
    }
}

#region

using System.Data.Entity;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;

#endregion

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    ///     Provides the query to return Case Summary ID data
    /// </summary>
    public class CaseSummaryWithdrawalsAndLoansQuery : IAsyncRequest<CaseSummaryWithdrawalsAndLoansQueryResponse>
    {
        /// <summary>
        ///     Gets or sets the portfolio identifier
        /// </summary>
        public int PortfolioId { get; set; }

        /// <summary>
        ///     Gets or sets the policy identifier
        /// </summary>
        public int? PolicyId { get; set; }        
    }
}

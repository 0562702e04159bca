#region

using System.Threading.Tasks;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

#endregion

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    ///     Defines the <see cref="IsPortfolioOpeningQuery" />
    /// </summary>
    public class IsPortfolioOpeningQuery : IAsyncRequest<IsPortfolioOpeningQueryResponse>
    {
        /// <summary>
        ///     Gets or sets the PortfolioId
        /// </summary>
        public int? PortfolioId { get; set; }

        /// <summary>
        ///     Gets or sets the PolicyId
        /// </summary>
        public int? PolicyId { get; set; }
    }

    /// <summary>
    ///     Defines the <see cref="IsPortfolioOpeningQueryHandler" />
    /// </summary>
    [Bind]
    public class IsPortfolioOpeningQueryHandler : IAsyncRequestHandler<IsPortfolioOpeningQuery,
        IsPortfolioOpeningQueryResponse>
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="IsPortfolioOpeningQueryHandler" /> class.
        /// </summary>
        /// <param name="portfolioOpeningQueryHelper">The portfolioOpeningQueryHelper<see cref="IPortfolioOpeningQueryHelper" />.</param>
        public IsPortfolioOpeningQueryHandler(IPortfolioOpeningQueryHelper portfolioOpeningQueryHelper)
        {
            _portfolioOpeningQueryHelper = portfolioOpeningQueryHelper;
        }

        #region dependencies

        private readonly IPortfolioOpeningQueryHelper _portfolioOpeningQueryHelper;

        #endregion

        #region public implementation

        /// <summary>
        ///     The HandleAsync.
        /// </summary>
        /// <param name="query">The query<see cref="IsPortfolioOpeningQuery" />.</param>
        /// <returns>
        ///     The <see cref="Task{IsPortfolioOpeningQueryResponse}" />.
        /// </returns>
        public async Task<IsPortfolioOpeningQueryResponse> HandleAsync(IsPortfolioOpeningQuery query)
        {
            // The response is built before the call so IsOpening stays false unless the helper's
            // answer is assigned. An exception from the helper propagates and no response is
            // returned.
            var response = new IsPortfolioOpeningQueryResponse();

            // Both ids are passed through as given, either of which may be null, and the third
            // argument is always null here. How the helper picks between policy and portfolio, and
            // what it does when both are null, is decided inside the helper.
            response.IsOpening = await _portfolioOpeningQueryHelper.IsOpening(query.PolicyId, query.PortfolioId, null);

            return response;
        }

        #endregion        
    }

    /// <summary>
    ///     Defines the <see cref="IsPortfolioOpeningQueryResponse" />
    /// </summary>
    public class IsPortfolioOpeningQueryResponse
    {
        /// <summary>
        ///     Gets or sets a value indicating whether IsOpening
        /// </summary>
        public bool IsOpening { get; set; }
    }
}

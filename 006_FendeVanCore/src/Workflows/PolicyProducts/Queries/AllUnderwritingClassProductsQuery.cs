/*
 * Defines a mediator request for the underwriting class products of a policy product, optionally
 * narrowed by smoker status, together with its handler and response. The handler passes only the
 * product code and the smoker flag to the underwriting class helper and wraps the awaited list in
 * the response. The jurisdiction and version codes inherited from PolicyProductInfo are not
 * forwarded.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicyProducts.Queries
{
    public class AllUnderwritingClassProductsQuery : PolicyProductInfo, IAsyncRequest<AllUnderwritingClassProductsQueryResponse>
    {
        #region Public Properties

        /// <summary>
        /// Nullable so a caller can leave smoker status unset. The value reaches the helper
        /// unchanged, and the helper decides how null is treated.
        /// </summary>
        public bool? Smoker { get; set; }

        #endregion
    }

    [Bind]
    public class AllUnderwritingClassProductsQueryHandler : IAsyncRequestHandler<AllUnderwritingClassProductsQuery, AllUnderwritingClassProductsQueryResponse>
    {
        #region Private Fields

        private readonly IGetUnderwritingClassProductsHelper _getUnderwritingClassProductsHelper;

        #endregion

        #region Constructors

        public AllUnderwritingClassProductsQueryHandler(IGetUnderwritingClassProductsHelper getUnderwritingClassProductsHelper)
        {
            _getUnderwritingClassProductsHelper = getUnderwritingClassProductsHelper;
        }

        #endregion

        [Logging]
        public async Task<AllUnderwritingClassProductsQueryResponse> HandleAsync(AllUnderwritingClassProductsQuery query)
        {
            // The helper is awaited before the response is built, so any exception it throws
            // propagates out of the handler instead of producing a partial response.
            return new AllUnderwritingClassProductsQueryResponse
            {
                UnderwritingClassProducts = await _getUnderwritingClassProductsHelper.GetUnderwritingClassProducts(query.PolicyProductCode, query.Smoker)
            };
        }
    }

    public class AllUnderwritingClassProductsQueryResponse : QueryResponse
    {
        /// <summary>
        /// Holds exactly what the helper returned, which may be null or empty.
        /// </summary>
        public List<UnderwritingClassProductInfo> UnderwritingClassProducts { get; set; }
    }
}

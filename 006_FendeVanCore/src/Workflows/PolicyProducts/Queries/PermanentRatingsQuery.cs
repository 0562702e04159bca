/*
 * Defines a mediator request for permanent ratings, served by both the synchronous and the
 * asynchronous pipeline, and a response carrying the ratings as integers. Each handler path
 * resolves a permanent-ratings helper from the kernel per call. It asks that helper for the
 * ratings of the base coverage product, using a new, empty PermanentRatingsInformation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicyProducts.Queries
{
    public class PermanentRatingsQuery : IAsyncRequest<PermanentRatingsQueryResponse>, IRequest<PermanentRatingsQueryResponse>
    {
        #region Constructors

        /// <summary>
        /// IncludeUninsurable starts as true for every new query, so only an explicit assignment of
        /// false changes it.
        /// </summary>
        public PermanentRatingsQuery()
        {
            IncludeUninsurable = true;
        }

        #endregion

        #region Public Properties

        public bool IncludeUninsurable { get; set; }

        #endregion
    }

    [Bind]
    public class PermanentRatingsQueryHandler : IAsyncRequestHandler<PermanentRatingsQuery, PermanentRatingsQueryResponse>, IRequestHandler<PermanentRatingsQuery, PermanentRatingsQueryResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public PermanentRatingsQueryHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public async Task<PermanentRatingsQueryResponse> HandleAsync(PermanentRatingsQuery request)
        {
            // Each call builds a fresh PermanentRatingsInformation and fixes the coverage product
            // to Base. The request's own properties are not part of what the helper receives.
            return new PermanentRatingsQueryResponse
            {
                PermanentRatings = await _fendeVanKernel.Get<IGetPermanentRatingsHelper>().GetPermanentRatingsAsync(new PermanentRatingsInformation(), CoverageProductCode.Base)
            };
        }

        [Logging]
        public PermanentRatingsQueryResponse Handle(PermanentRatingsQuery request)
        {
            // Blocking counterpart of HandleAsync. It calls the helper's synchronous method with
            // the same two arguments, so both pipelines ask the same question.
            return new PermanentRatingsQueryResponse
            {
                PermanentRatings = _fendeVanKernel.Get<IGetPermanentRatingsHelper>().GetPermanentRatings(new PermanentRatingsInformation(), CoverageProductCode.Base)
            };
        }
    }

    public class PermanentRatingsQueryResponse : QueryResponse
    {
        /// <summary>
        /// The ratings come back as plain integers, in the order the helper produced them.
        /// </summary>
        public IEnumerable<int> PermanentRatings { get; set; }
    }
}

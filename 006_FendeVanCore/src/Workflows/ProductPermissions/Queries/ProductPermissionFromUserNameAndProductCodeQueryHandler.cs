/*
 * Tells whether the current agent holds a permission for a given product code. Both handlers read
 * the current agent and send a ProductPermissionFromUserNameQuery through the mediator with the
 * agent's Code as UserName. They then search the returned permissions for one whose ProductGuid
 * equals the requested code. A failed inner query and an empty permission list are both reported
 * as no permission rather than as an error.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.ProductPermissions.Queries;
using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries
{
    [Bind]
    public class ProductPermissionFromUserNameAndProductCodeQueryHandler
        : IAsyncRequestHandler<ProductPermissionFromUserNameAndProductCodeQuery,
                ProductPermissionFromUserNameAndProductCodeQueryResponse>
            , IRequestHandler<ProductPermissionFromUserNameAndProductCodeQuery,
                ProductPermissionFromUserNameAndProductCodeQueryResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMediator _mediator;

        public ProductPermissionFromUserNameAndProductCodeQueryHandler(ICurrentInformationService currentInformationService,
            IMediator mediator)
        {
            _currentInformationService = currentInformationService;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<ProductPermissionFromUserNameAndProductCodeQueryResponse> HandleAsync(
            ProductPermissionFromUserNameAndProductCodeQuery query)
        {
            var currentAgent = await _currentInformationService.GetCurrentAgent();
            var productPermissionQuery =
                await _mediator.RequestAsync(
                    new ProductPermissionFromUserNameQuery() {UserName = currentAgent.Code});

            // An inner failure is not passed on, so the caller only sees HasProductPermission
            // false with no message.
            if (productPermissionQuery.HasException() ||
                !productPermissionQuery.Data.ProductPermissions.Any())
            {
                return new ProductPermissionFromUserNameAndProductCodeQueryResponse() {HasProductPermission = false};
            }

            // Matching is exact string equality on ProductGuid: with permissions for codes A and
            // B, a query for B yields true and one for C yields false.
            var belsavexProductPermission = productPermissionQuery.Data.ProductPermissions
                .FirstOrDefault(pp => pp.ProductGuid == query.ProductCode);

            return new ProductPermissionFromUserNameAndProductCodeQueryResponse()
            {
                HasProductPermission = belsavexProductPermission != null
            };
        }

        /// <summary>
        /// Same flow as HandleAsync but blocking, using the synchronous agent lookup and mediator
        /// request. Unlike HandleAsync, it also forwards the query's ProductPermissionMode to the
        /// inner query.
        /// </summary>
        [Logging]
        public virtual ProductPermissionFromUserNameAndProductCodeQueryResponse Handle(
            ProductPermissionFromUserNameAndProductCodeQuery query)
        {
            var currentAgent = _currentInformationService.GetCurrentAgentSync();
            var productPermissionQuery =
                _mediator.Request(
                    new ProductPermissionFromUserNameQuery()
                    {
                        UserName = currentAgent.Code,
                        ProductPermissionMode = query.ProductPermissionMode
                    });

            // Same rule as the async path: an exception or no permissions means false.
            if (productPermissionQuery.HasException() ||
                !productPermissionQuery.Data.ProductPermissions.Any())
            {
                return new ProductPermissionFromUserNameAndProductCodeQueryResponse() {HasProductPermission = false};
            }

            var belsavexProductPermission = productPermissionQuery.Data.ProductPermissions
                .FirstOrDefault(pp => pp.ProductGuid == query.ProductCode);

            return new ProductPermissionFromUserNameAndProductCodeQueryResponse()
            {
                HasProductPermission = belsavexProductPermission != null
            };
        }
    }
}

/*
 * Answers a request for the asset allocation type ids configured on the current policy product.
 * The handler reads the configured types through the current-information service, converts each
 * entry's Value to an int, and returns them in the order the configuration enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.AssetAllocations.Queries
{
    public class AssetAllocationsQuery : IAsyncRequest<AssetAllocationsQueryResponse>
    {
    }

    [Bind]
    public class AssetAllocationsQueryHandler : IAsyncRequestHandler<AssetAllocationsQuery, AssetAllocationsQueryResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;

        public AssetAllocationsQueryHandler(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public async Task<AssetAllocationsQueryResponse> HandleAsync(AssetAllocationsQuery request)
        {
            // The response constructor already creates the list. The loop can add to it without a
            // null check, and an empty configuration yields an empty list.
            var response = new AssetAllocationsQueryResponse();
            foreach (var assetAllocationTypeList in _currentInformationService.GetPolicyProductConfiguration().AssetAllocationTypes)
            {
                // A Value that Convert.ToInt32 cannot turn into an int throws, which fails the
                // whole query rather than skipping that entry.
                response.AssetAllocationTypesId.Add(Convert.ToInt32(assetAllocationTypeList.Value));
            }

            return response;
        }
    }

    public class AssetAllocationsQueryResponse : QueryResponse
    {
        public AssetAllocationsQueryResponse()
        {
            AssetAllocationTypesId = new List<int>();
        }

        public List<int> AssetAllocationTypesId { get; set; }
    }
}

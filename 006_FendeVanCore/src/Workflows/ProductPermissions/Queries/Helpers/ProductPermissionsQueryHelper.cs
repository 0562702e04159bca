/*
 * Reads product permissions from a caching helper and narrows them to those matching the current
 * agent's permissions. GetProductPermissionsInformationByPriority gathers the agent's distinct
 * permission ids across all roles. It keeps entries whose mode equals the requested one or is
 * unset, then reduces them to one entry per product and mode, choosing the lowest priority number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.ProductPermissions.Common;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers
{
    [Bind]
    public class ProductPermissionsQueryHelper : IProductPermissionsQueryHelper
    {
        private readonly IProductPermissionsCachingHelper _productPermissionsCachingHelper;
        private readonly ICurrentInformationService _currentInformationService;

        public ProductPermissionsQueryHelper(IProductPermissionsCachingHelper productPermissionsCachingHelper, ICurrentInformationService currentInformationService)
        {
            _productPermissionsCachingHelper = productPermissionsCachingHelper;
            _currentInformationService = currentInformationService;
        }

        public List<ProductPermissionInformation> GetAllByPermissionIds(List<int> permissionIds)
        {
            // Entries without a Permission are skipped, and an empty id list yields an empty list.
            return (_productPermissionsCachingHelper.GetProductPermissionsInformation()).Where(x => x.Permission != null && permissionIds.Contains(x.Permission.PermissionId)).ToList();
        }

        public List<ProductPermissionInformation> GetAll()
        {
            return (_productPermissionsCachingHelper.GetProductPermissionsInformation()).ToList();
        }

        public List<ProductPermissionInformation> GetProductPermissionsInformationByPriority(int? productPermissionMode = null)
        {
            List<int> agentPermissionIds = _currentInformationService.GetCurrentAgentSync().Roles.SelectMany(ri => ri.Permissions).Select(pi => pi.PermissionId).Distinct().ToList();
            var productPermissionsFromAgentPermissionIds = GetAllByPermissionIds(agentPermissionIds);

            if (productPermissionsFromAgentPermissionIds == null)
            {
                throw new QueryException("Error reading ProductsPermissionsFromAgentPermissionIds");
            }

            //filter by mode (or no mode), filter using agent's permissions, then gather by Guid and pick priority based on Guid and Mode
            var productPermissionInformations = new Dictionary<string, ProductPermissionInformation>();
            // When productPermissionMode is null, both conditions reduce to Mode == null, so only
            // mode-less entries pass.
            foreach (var productPermission in productPermissionsFromAgentPermissionIds.Where(productPermission => productPermission.Mode == productPermissionMode || productPermission.Mode == null))
            {
                var productPermissionsPriority = productPermission.Priority;
                // The key is the product guid alone for mode-less entries and guid, underscore and
                // mode otherwise. With a mode requested, a mode-less entry and a matching-mode
                // entry for the same product are therefore both kept: guid G with mode 2 gives key
                // G_2, and with no mode gives G.
                var key = productPermission.ProductGuid + (productPermission.Mode != null ? $"_{productPermission.Mode}" : null);
                if (!productPermissionInformations.ContainsKey(key))
                {
                    productPermissionInformations.Add(key, productPermission);
                }
                else
                {
                    // The comparison is strict: a lower Priority replaces the stored entry, and on
                    // a tie the first one seen stays. For key G, priorities 3 then 1 keep the 1;
                    // priorities 1 then 1 keep the first.
                    if (productPermissionInformations[key].Priority > productPermissionsPriority)
                    {
                        productPermissionInformations[key] = productPermission;
                    }
                }
            }
            return productPermissionInformations.Values.ToList();
        }
    }
}

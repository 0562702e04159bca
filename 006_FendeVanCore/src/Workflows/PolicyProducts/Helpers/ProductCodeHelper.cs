/*
 * Builds product code lists and maps between product codes and their display text. Product codes
 * come from a PolicyProductCodesQuery sent through the mediator, filtered only by the permission
 * mode that the permission helper reports. Display text comes from the illustration resource tool,
 * which is called with a resource key and the product code as its second argument. Each lookup
 * that needs the code list runs the query again, so nothing is cached between calls.
 */
using FendeVan.Core.Helpers.PermissionModeHelper;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    [Bind]
    public class ProductCodeHelper : IProductCodeHelper
    {
        private readonly IMediator _mediator;
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly IPermissionModeHelper _permissionModeHelper;

        public ProductCodeHelper(IMediator mediator, IIllustrationResourceTool illustrationResourceTool, IPermissionModeHelper permissionModeHelper)
        {
            _mediator = mediator;
            _illustrationResourceTool = illustrationResourceTool;
            _permissionModeHelper = permissionModeHelper;
        }

        /// <summary>
        /// Returns a dictionary from product code to display name, with optional leading entries
        /// under the key "". For example, with allEntry true and a query result of "A" and "B", the
        /// result is "" → the "All" text, "A" → A's "_ProductName" text, and "B" → B's
        /// "_ProductName" text.
        /// </summary>
        public Dictionary<string, string> GetProductCodes(bool allEntry = false, bool emptyEntry = false)
        {
            var productCodes = new Dictionary<string, string>();

            // Both flags add the key "", and Dictionary.Add throws on a duplicate key, so callers
            // should set at most one of them.
            if (emptyEntry)
            {
                productCodes.Add("", "");
            }
            if (allEntry)
            {
                productCodes.Add("", _illustrationResourceTool.GetString("All", null));

            }
            var query = new PolicyProductCodesQuery { JurisdictionCode = null, ProductVersionCode = null, ProductPermissionMode = _permissionModeHelper.GetPermissionMode() };
            var result = _mediator.RequestThrow(query);
            // A code returned twice by the query, or an empty code returned when a flag was set,
            // would also make Add throw.
            foreach (var productCode in result)
            {
                var productValue = _illustrationResourceTool.GetString("_ProductName", productCode);
                productCodes.Add(productCode, productValue);
            }

            return productCodes;

        }

        public string GetProductValue(string productCode)
        {
            return _illustrationResourceTool.GetString("_ProductName", productCode);
        }

        /// <summary>
        /// Reverse lookup: walks every permitted code and compares each code's "_ProductName" text
        /// with the given name. On the first match it returns that code's "_ProductCode" resource
        /// text, not the raw query value.
        /// </summary>
        public string GetProductCode(string productName)
        {
            var query = new PolicyProductCodesQuery { JurisdictionCode = null, ProductVersionCode = null, ProductPermissionMode = _permissionModeHelper.GetPermissionMode() };
            var result = _mediator.RequestThrow(query);
            foreach (var productCode in result)
            {
                var retrieveProductName = _illustrationResourceTool.GetString("_ProductName", productCode);

                // The comparison is ordinal and case-sensitive, so the name must match the
                // resource text exactly.
                if (productName == retrieveProductName)
                {
                    return _illustrationResourceTool.GetString("_ProductCode", productCode);
                }
            }
            // Returned when no product name matches, including when the query yields no codes.
            return string.Empty;
        }

        public string GetTermName(string productCode, string termCode)
        {
            // A null or empty code returns null without a resource call, so callers must handle
            // null.
            if (string.IsNullOrEmpty(termCode))
            {
                return null;
            }

            // The term code itself is the resource key, looked up for the given product.
            return _illustrationResourceTool.GetString(termCode, productCode);
        }

        public string GetUnderwritingClassName(string productCode, string uwClassCode)
        {
            // Same rule as GetTermName: a missing class code gives null instead of a lookup.
            if (string.IsNullOrEmpty(uwClassCode))
            {
                return null;
            }

            return _illustrationResourceTool.GetString(uwClassCode, productCode);
        }
    }
}

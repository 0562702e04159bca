using System.Collections.Generic;
using FendeVan.Core.Workflows.Permissions.Common;

namespace FendeVan.Shared.Workflows.Products.Common
{
    /// <summary>
    /// A product the application offers under one permission, with the modules it is shown in.
    /// </summary>
    public class ProductInformation
    {
        public string ProductGuid { get; set; }

        /// <summary>
        /// Among the entries of one ProductGuid, the lowest value wins.
        /// </summary>
        public int Priority { get; set; }

        public PermissionInformation Permission { get; set; }

        public List<ProductModuleInformation> ProductModuleInformations { get; set; }
    }

    /// <summary>
    /// A module a product is shown in, and where it is available.
    /// </summary>
    public class ProductModuleInformation
    {
        public string Code { get; set; }

        public bool AvailableInProductSelector { get; set; }

        public bool AvailableInDesktop { get; set; }
    }
}

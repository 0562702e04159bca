namespace FendeVan.Clients.Quanedor.Core.Constants
{
    /// <summary>
    /// Client product codes named by the report services, as values of the core CoverageProductCode enum.
    /// </summary>
    public static class Products
    {
        // No data gives its code: value chosen, after the 1037499101 on of CoverageProductCode.
        public const FendeVan.Core.Models.Constants.CoverageProductCode ProtectionCI = (FendeVan.Core.Models.Constants.CoverageProductCode)1037499108;
    }
}

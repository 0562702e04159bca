namespace FendeVan.Core.Models
{
    /// <summary>
    /// A module of a product, and where the product is available in it.
    /// </summary>
    public class ProductModule
    {
        public int ProductModuleId { get; set; }
        public int ProductId { get; set; }
        public string Code { get; set; }
        public bool AvailableInProductSelector { get; set; }
        public bool AvailableInDesktop { get; set; }
    }
}

namespace FendeVan.Core.Models
{
    /// <summary>
    /// A module of a product.
    /// </summary>
    public class ProductModule
    {
        public int ProductModuleId { get; set; }
        public int ProductId { get; set; }
        public string Name { get; set; }
    }
}

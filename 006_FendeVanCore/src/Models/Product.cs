namespace FendeVan.Core.Models
{
    /// <summary>
    /// A product version offered by the application.
    /// </summary>
    public class Product
    {
        public int ProductId { get; set; }
        public string ProductGuid { get; set; }
        public string ProductVersionCode { get; set; }
        public bool HasStrategy { get; set; }
    }
}

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Links a product selector link to a product it is shown for.
    /// </summary>
    public class LinkProduct
    {
        public int LinkProductId { get; set; }
        public int LinkId { get; set; }
        public string ProductGuid { get; set; }
    }
}

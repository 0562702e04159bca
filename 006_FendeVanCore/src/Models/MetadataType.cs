namespace FendeVan.Core.Models
{
    /// <summary>
    /// Who a metadata entry is for: kept by the application (Internal) or by the system.
    /// </summary>
    public enum MetadataType
    {
        Internal,
        System
    }
}

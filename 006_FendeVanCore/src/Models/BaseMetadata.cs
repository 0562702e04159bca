namespace FendeVan.Core.Models
{
    /// <summary>
    /// A key and value attached to an entity (policy, portfolio, report or any entity by type),
    /// filed under a group and a type.
    /// </summary>
    public class BaseMetadata
    {
        public MetadataType Type { get; set; }
        public string Group { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public bool Nullable { get; set; }
    }
}

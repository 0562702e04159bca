namespace FendeVan.Core.Models
{
    /// <summary>
    /// Implicit values from 0 in declaration order.
    /// </summary>
    public enum SchemaName
    {
        Common,
        Snapshot,
        CaseTemplate
    }
}

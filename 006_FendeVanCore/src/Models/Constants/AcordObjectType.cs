namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Values are according to ACORD standard for object type
    /// </summary>
    public enum AcordObjectType
    {
        /// <summary>
        /// These numbers are ACORD codes, so keep them as they are.
        /// </summary>
        FormInstance = 101,

        CoverageProduct = 117,

        CovOptionProduct = 154
    }
}

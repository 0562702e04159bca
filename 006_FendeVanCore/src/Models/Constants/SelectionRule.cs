namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Only value 6 is used.
    /// </summary>
    public enum SelectionRule
    {
        /// <summary>
        /// A declaration that the final illustration determines its own paramArrangement.
        /// </summary>
        ElectionIsAutomatic = 6
    }
}

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Models
{
    /// <summary>
    /// Client rating information
    /// </summary>
    public class ClientRatingInformation
    {
        /// <summary>
        /// Gets or sets the permanent table rating.
        /// </summary>
        /// <value>The permanent table rating.</value>
        public int? PermTableRating { get; set; }
    }
}

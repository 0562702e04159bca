/*
 * Attaches BaseMetadata fields to one portfolio through PortfolioId; Portfolio.Metadata holds
 * these rows.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Models
{
    public class PortfolioMetadata : BaseMetadata
    {
        public int PortfolioMetadataId { get; set; }
        public int PortfolioId { get; set; }

        #region Navigation Properties
        public virtual Portfolio Portfolio { get; set; }
        #endregion
    }
}

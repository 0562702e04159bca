/*
 * Attaches BaseMetadata fields to one policy through PolicyId and the Policy reference.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Models
{
    public class PolicyMetadata : BaseMetadata
    {
        public int PolicyMetadataId { get; set; }
        public int PolicyId { get; set; }

        #region Navigation Properties
        public virtual Policy Policy { get; set; }
        #endregion
    }
}

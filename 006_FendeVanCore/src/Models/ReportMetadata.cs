/*
 * Attaches BaseMetadata fields to one report through ReportId and the Report reference.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Models
{
    public class ReportMetadata : BaseMetadata
    {
        public int ReportMetadataId { get; set; }
        public int ReportId { get; set; }

        #region Navigation Properties
        public virtual Report Report { get; set; }
        #endregion
    }
}

/*
 * Data holder for one policy's premium offset settings: an optional offset type and year, display
 * and enable flags, and the policy id.
 */
using FendeVan.Core.Models.Constants;


namespace FendeVan.Core.Workflows.PremiumOffset.Common
{
    public class PremiumOffsetInformation
    {
        public TransactionSubType? PremiumOffsetType { get; set; }
        public int? OffsetYear { get; set; }
        public bool DisplayPremiumOffset { get; set; }
        public bool EnablePremiumOffset { get; set; }
        public int PolicyId { get; set; }
    }
}

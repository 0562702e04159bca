/*
 * Carries optional portfolio id, policy id, product code and EAppMode values, each of which stays
 * null until set.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Context
{
    public class CurrentInformationInitParameter
    {
        
        public int? PortfolioId { get; set; }
        
        public int? PolicyId { get; set; }
        
        public string ProductCode { get; set; }

        public int? EAppMode { get; set; }
    }
}

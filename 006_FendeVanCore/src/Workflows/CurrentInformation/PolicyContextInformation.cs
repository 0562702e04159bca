/*
 * Carries one policy's context: its ids, product code, product type and optional product group,
 * under a fixed Name of "Illustration" that cannot be reassigned.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Workflows.CurrentInformation.Common;

namespace FendeVan.Core.Workflows.CurrentInformation
{
    public class PolicyContextInformation : IContextInformation
    {
        public string Name { get; } = "Illustration";
        
        public int PolicyId { get; set; }
        public int? PortfolioId { get; set; }
        public string PolicyProductCode { get; set; }
        public PolicyProductType PolicyProductType { get; set; }
        public PolicyProductGroupCode? PolicyProductGroupCode { get; set; }
    }
}

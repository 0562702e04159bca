/*
 * Describes one optional benefit by its product code, identifier, enabled and applicable flags and
 * option record; the handler fills it at policy level and per insured.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.CovOptions.Common;

namespace FendeVan.Core.Workflows.V2.Policies.Common
{
    public class PolicyOptionBenefitInformation
    {
        public CoverageProductCode ProductCode { get; set; }
        public string UniqueIdentifier { get; set; }
        public bool Enabled { get; set; }
        public bool IsApplicable { get; set; }
        public CovOptionInformation CovOptionInformation { get; set; }
    }
}

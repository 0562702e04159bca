/*
 * Bundles a policy id and entity, a benefit identifier, an optional product code, two lists of
 * product codes and a database context into one settable object that travels as a single argument;
 * no property is checked or defaulted here, so the lists and the context stay null until set.
 */
using System.Collections.Generic; 
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.CovOptions.Helpers.Information
{
    public class GetApplicableOptionalBenefitsInformation
    {
        public int PolicyId { get; set; }
        public Policy PolicyEntity { get; set; }
        public string OptionalBenefitUniqueIdentifier { get; set; }
        /// <summary>
        /// Nullable, so a caller can leave the product code unset.
        /// </summary>
        public CoverageProductCode? CoverageProductCode { get; set; }
        public List<CoverageProductCode> ExcludedAvailableProductCodes { get; set; }
        public List<CoverageProductCode> IncludedAvailableProductCodes { get; set; }
        public IFendeVanDbContext DbContext { get; set; }
    }
}

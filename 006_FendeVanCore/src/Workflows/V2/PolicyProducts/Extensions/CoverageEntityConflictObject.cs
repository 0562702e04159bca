/*
 * Holds a coverage product code together with a coverage type as one mutable pair of settable
 * properties.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Extensions
{
    public class CoverageEntityConflictObject
    {
        public CoverageProductCode ProductCode { get; set; }
        public CoverageType CoverageType { get; set; }
    }

}

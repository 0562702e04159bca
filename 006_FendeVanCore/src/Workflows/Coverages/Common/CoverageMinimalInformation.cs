/*
 * Small coverage summary holding the id, the product code and an Index that CoverageMinimalQuery
 * fills with a one-based position.
 */
using FendeVan.Core.Workflows.PolicyProducts.Common;
using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Coverages.Common
{
    public class CoverageMinimalInformation
    {
        public int Index { get; set; }
        public int CoverageId { get; set; }
        public CoverageProductCode ProductCode { get; set; }
    }
}

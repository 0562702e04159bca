/*
 * Compact view of one coverage for display: its position, id, optional cost and solved amount,
 * product info and code, lives type, the insureds it covers, the amount type and a list of
 * applicable amounts. No property is initialised, so every reference property starts as null.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common
{
    public class CoverageMiniInformation
    {
        public int Index { get; set; }
        public int CoverageId { get; set; }
        public decimal? Cost { get; set; }
        public decimal? SolvedAmount { get; set; }
        public CoverageProductInfo Coverage { get; set; }
        public CoverageProductCode ProductCode { get; set; }
        public CoverageLivesType CoverageLivesType { get; set; }
        public List<InsuredMiniInformation> Clients { get; set; }
        public TypeDetail TypeMontantGarantie { get; set; }
        public List<int> MontantsApplicables { get; set; }
    }
}

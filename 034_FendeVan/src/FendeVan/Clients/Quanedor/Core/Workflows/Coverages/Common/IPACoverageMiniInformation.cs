/*
 * Summarises one coverage: its index and identifiers, cost and solved amount, product and lives
 * type, and the insured clients on it. It also holds its renewal, early-termination and
 * premium-option terms.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common
{
    public class IPACoverageMiniInformation
    {
        public int Index { get; set; }

        public int CoverageId { get; set; }

        /// <summary>
        /// Cost and SolvedAmount are nullable and keep null apart from 0, so an absent value is not
        /// read as a zero amount.
        /// </summary>
        public decimal? Cost { get; set; }

        public decimal? SolvedAmount { get; set; }

        public CoverageProductInfo Coverage { get; set; }

        public CoverageProductCode ProductCode { get; set; }

        public CoverageLivesType CoverageLivesType { get; set; }

        public List<IPAInsuredMiniInformation> Clients { get; set; }

        public bool RenewalProtectionBenefit { get; set; }

        public bool EarlyCoverageTermination { get; set; }

        public int? CoverageDuration { get; set; }

        public int? PremiumOptionDuration { get; set; }

        public int? PremiumOptionToAge { get; set; }

        public string CodeProtection { get; set; }
    }
}

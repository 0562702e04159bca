/*
 * Data holder for a summarised coverage, with its product information, insured clients, cost,
 * solved amount and premium option settings. The nullable numbers and the Clients list stay null
 * until a caller sets them.
 */
using FendeVan.Core.Workflows.PolicyProducts.Common;
using System;
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Coverages.Common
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
        public string ShortName { get; set; }
        /// <summary>
        /// Not initialised here, so consumers must allow for a null list.
        /// </summary>
        public List<InsuredMiniInformation> Clients { get; set; }
        public bool RenewalProtectionBenefit { get; set; }
        public bool EarlyCoverageTermination { get; set; }
        public int? CoverageDuration { get; set; }
        public int? PremiumOptionDuration { get; set; }
        public int? PremiumOptionToAge { get; set; }

    }
}

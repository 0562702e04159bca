using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common
{
    /// <summary>
    /// Summary line for a base coverage or optional benefit. No constructor is defined, so
    /// CoverageInfo and MontantsApplicables stay null until set, and Famille is null when the
    /// product family is unknown.
    /// </summary>
    public class CoverageSummaryInformation
    {
        /// <summary>
        ///     Information de la garantie (informationnel)
        /// </summary>
        public IPACoverageMiniInformation CoverageInfo { get; set; }

        /// <summary>
        /// Prime annuelle
        /// </summary>
        public decimal PrimeAnnuelle { get; set; }

        /// <summary>
        /// Prime modale
        /// </summary>
        public decimal PrimeModale { get; set; }

        /// <summary>
        /// Type du montant de la garanties
        /// </summary>
        public TypeDetail TypeMontantGarantie { get; set; }

        /// <summary>
        /// Montants applicables
        /// </summary>
        public List<int> MontantsApplicables { get; set; }

        /// <summary>
        /// Type du produit
        /// (A (Protection Base) ou B (Protection Optional Benefit))
        /// </summary>
        public CoverageType TypeProduit { get; set; }
        
        /// <summary>
        /// Indique la famille du produit
        /// </summary>
        public PolicyProductType? Famille { get; set; }
    }
}

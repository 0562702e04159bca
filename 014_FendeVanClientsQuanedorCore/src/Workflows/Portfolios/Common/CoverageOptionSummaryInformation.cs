using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common
{
    /// <summary>
    /// Summary line for a coverage option. It mirrors CoverageSummaryInformation but adds Sequence
    /// and carries options information in place of the coverage mini information.
    /// </summary>
    public class CoverageOptionSummaryInformation
    {
        /// <summary>
        /// CoverageInfo starts non-null. MontantsApplicables is not initialised and stays null
        /// until it is set.
        /// </summary>
        public CoverageOptionSummaryInformation()
        {
            CoverageInfo = new CovOptionsInfo();
        }

        /// <summary>
        ///     Information de la garantie (informationnel)
        /// </summary>
        public CovOptionsInfo CoverageInfo { get; set; }

        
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
        /// Obtient la séquence.
        /// </summary>
        /// <value>
        /// La séquence.
        /// </value>
        public int Sequence { get; set; }
    }
}

/*
 * Carries the result of a coverage-option query: one option's product codes and identifiers, the
 * insureds it applies to, a per-insured entry for each (InsuredCovOption), the amounts that may be
 * chosen and its co-benefits. Each per-insured entry can hold a nested CovOptionsInfo, so options
 * form a tree of parent and child coverages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries
{
    public class CovOptionsInfo : QueryResponse
    {
        public CovOptionsInfo()
        {
            // Only CoBenefits starts as an empty sequence. The lists below stay null until a
            // caller assigns them, so readers must check those for null.
            CoBenefits = Enumerable.Empty<CoBenefitInfo>();
        }

        public CoverageProductCode ProductCode { get; set; }

        public String CovOptionUniqueIdentifier { get; set; }

        public Nullable<int> CoverageId { get; set; }

        public Nullable<int> ParentCoverageId { get; set; }

        public Boolean IsApplicable { get; set; }

        public List<IPAInsuredMiniInformation> Insureds { get; set; }

        public List<InsuredCovOption> InsuredCovOptions { get; set; }

        /// <summary>
        /// Defaults to 0, which names no TypeDetail member (they run from Aucun = 1 to Constant =
        /// 14), so an unset instance does not read as Aucun.
        /// </summary>
        public TypeDetail TypeMontantGarantie { get; set; }

        public List<IPAInsuredMiniInformation> AllChildInsuredsOnPolicy { get; set; }

        public List<int> MontantsApplicables { get; set; }

        public CoverageType TypeCovOption { get; set; }

        public int Sequence { get; set; }

        public IEnumerable<CoBenefitInfo> CoBenefits { get; set; }

        public String CodeProtection { get; set; }

        public String Categorie { get; set; }

        public Int32 IPACPP { get; set; }

        public Decimal? MontantCouvertureParent { get; set; }

        public Boolean EstObligatoire { get; set; }

        public String PeriodeProlongation { get; set; }

        public IPADefinitionCIA ChoixApplicables { get; set; }
        public String PlanName { get; set; }

        public CoverageProductCode? CodeProduitSupplementaire { get; set; }

        public List<CodeProduitSupplementaire> ListeProduitsSupplementaire { get; set; }
    }
}

/*
 * One existing per-insured cov option coverage: its short name, code, coverage id, linked insured
 * (0 when none is of type Other), first transaction amount and table rating.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class InsuredCovOption
    {
        public string CovOptionUniqueIdentifier { get; set; }
        public CoverageProductCode ProductCode { get; set; }
        public int InsuredId { get; set; }
        public int CoverageId { get; set; }
        public decimal? Amount { get; set; }
        public int? Rating { get; set; }
    }
}

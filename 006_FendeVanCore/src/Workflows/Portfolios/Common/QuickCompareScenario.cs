/*
 * One product scenario in a quick comparison. It holds the coverage product and its codes, the
 * premium option term given as a duration or a to-age, and monthly and yearly premiums. It also
 * holds return-of-premium premiums, display names, and flags that control the header, the
 * return-of-premium display, anchoring and applicability.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Portfolios.Common
{
    public class QuickCompareScenario
    {
        public CoverageProduct CoverageProduct { get; set; }
        public string PolicyProductCode { get; set; }

        public string CoverageProductName { get; set; }

        public bool IsAnchor { get; set; }

        public int? PremiumOptionDuration { get; set; }

        public int? PremiumOptionToAge { get; set; }

        public decimal? MonthlyValue { get; set; }

        public decimal? YearlyValue { get; set; }

        public decimal? ROPMonthlyValue { get; set; }

        public decimal? ROPYearlyValue { get; set; }

        public string ROPName { get; set; }
        public string PaymentPeriodName { get; set; }

        public bool HideHeader { get; set; }

        public bool ShowROP { get; set; }

        public bool isApplicable { get; set; }
    }
}

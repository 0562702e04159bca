/*
 * Carries a case's deposit summary: the overall deposit total, investment, income and estate
 * subtotals with matching presence flags for transactions and deposits, the annuity details,
 * per-fund-class asset allocations, and a flag for showing the class section.
 */
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class CaseSummaryDepositSummaryQueryResponse : QueryResponse
    {
        public decimal TotalDepositTransactionsAmount { get; set; }
        public List<CaseSummaryAnnuityInformation> Annuities { get; set; }
        /// <summary>
        /// Keyed by fund class, so each class maps to exactly one allocation type.
        /// </summary>
        public Dictionary<FundClassType, FundClassAssetAllocationType> AssetAllocations { get; set; }
        public decimal DepositInvestmentTransactionsAmount { get; set; }
        public decimal DepositIncomeTransactionsAmount { get; set; }
        public decimal DepositEstateTransactionsAmount { get; set; }
        public bool HasInvestmentTransaction { get; set; }
        public bool HasIncomeTransaction { get; set; }
        public bool HasEstateTransaction { get; set; }
        public bool HasInvestmentDeposit { get; set; }
        public bool HasIncomeDeposit { get; set; }
        public bool HasEstateDeposit { get; set; }
        public bool DisplayDepositTransactionClassSection { get; set; }
    }
}

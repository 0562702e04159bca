/*
 * Declares the request and response shapes for a case summary of one policy. The response carries
 * guaranteed income figures, deposit amounts and rates of return split into investment, income and
 * estate classes. It also holds calculation status flags, display switches, annuity details, asset
 * allocations and validation messages.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Portfolios.Queries.TalbeRio
{
    public class CaseSummaryQuery : ShortBus.IAsyncRequest<CaseSummaryQueryResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public bool ForceRunCalc { get; set; }
        public bool TriggerRefresh { get; set; }
    }

    public class CaseSummaryQueryResponse : QueryResponse
    {
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public decimal YearlyGuaranteedIncome { get; set; }
        public decimal MonthlyGuaranteedIncome { get; set; }
        public decimal TotalDepositTransactionsAmount { get; set; }
        /// <summary>
        /// Nullable, so it stays null unless a start age is assigned.
        /// </summary>
        public int? GuaranteedIncomeStartAge { get; set; }

        public decimal DepositInvestmentTransactionsAmount { get; set; }
        public decimal DepositIncomeTransactionsAmount { get; set; }
        public decimal DepositEstateTransactionsAmount { get; set; }

        public decimal RateOfReturnInvestment { get; set; }
        public decimal RateOfReturnIncome { get; set; }
        public decimal RateOfReturnEstate { get; set; }

        /// <summary>
        /// Three independent flags, so a consumer has to read each one; none is derived from
        /// another here.
        /// </summary>
        public bool CalcFailed { get; set; }
        public bool CalcResultsAreAvailable { get; set; }
        public bool CalcResultsAreUpToDate { get; set; }

        public bool HasInvestmentTransaction { get; set; }
        public bool HasIncomeTransaction { get; set; }
        public bool HasEstateTransaction { get; set; }

        public bool HasInvestmentDeposit { get; set; }
        public bool HasIncomeDeposit { get; set; }
        public bool HasEstateDeposit { get; set; }

        /// <summary>
        /// Plain booleans with no logic in this type; whoever fills the response decides each
        /// section's visibility.
        /// </summary>
        public bool DisplayPlanSummaryAssetAllocationSection { get; set; }
        public bool DisplayDepositTransactionClassSection { get; set; }
        public bool DisplayHasNoIncomeDepositMessage { get; set; }
        public bool DisplayHasToLockGuaranteedIncome { get; set; }
        public bool DisplayHasElectedAtAge { get; set; }

        /// <summary>
        /// The list and dictionary properties have no initializer, so they are null until a handler
        /// assigns them.
        /// </summary>
        public List<AnnuityMiniInformation> Annuities { get; set; }
        /// <summary>
        /// Keyed by fund class, so each class can hold at most one allocation type.
        /// </summary>
        public Dictionary<FundClassType,FundClassAssetAllocationType> AssetAllocations { get; set; }

        public List<ValidationMessage> ValidationMessages { get; set; }
    }
}
